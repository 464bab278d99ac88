/*
 * Turns a ConfigurationCTS04Modelv16 into the list of configuration controls shown by a WinForms
 * editor, and ties the visibility of those controls to flags on the model's configuration groups.
 * The constructor first creates three device detectors, one per profile. InitalizeConfiguration
 * then fills DeviceConfig with the device-wide controls and ProfileConfig with one control list
 * per profile, and each profile list reaches its own detector through GetDetector. The
 * Configuration property lazily joins these lists (device items first, then profiles 1 to 3),
 * wraps each view in ConfigItemWrapper and caches the result. AddVisibilityBindings runs last: it
 * uses reflection to pair each bool CanShow* group property with the item of the same name and
 * binds the control's IsChecked and Visible to it, and because it reads Configuration the lists
 * must already be filled.
 */
using EvmeLix;
using EvmeLix.SerialPort.Gm.DataDefinition;
using CTS04Config.Configuration.ConfigControls.Base;
using CTS04Config.Configuration.ConfigControls.Special;
using CTS04Config.Model;
using CTS04Config.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CTS04Config.Model.v14
{
    /// <summary>
    /// Zeby uniknac obslugi zdarzen i zachowac stanow, kod powinien odwolywac sie bezposrednio do obiektow wynikowych, tzn IConfigItemVM
    /// Wtedy obiekty IConfigItemVM przekazywane sa do Ufki i obsluga jest natywna (bindingi, zdarzenia)
    /// </summary>
    public class ConfigurationCTS04v16 : IConfigurationCTS04V
    {
        /// <summary>
        /// Cache filled on the first read of Configuration and null until then; it is never
        /// rebuilt, so controls added to DeviceConfig or ProfileConfig after that first read do not
        /// appear in it.
        /// </summary>
        List<IConfigItemVM> wholeConfiguration;
        /// <summary>
        /// Device-wide controls built by InitDeviceCfg, kept in the order they are added there;
        /// this order is also the order of the first entries of Configuration.
        /// </summary>
        List<IConfigItemView> DeviceConfig;
        /// <summary>
        /// Three lists, where index 0 to 2 holds the controls of profiles 1 to 3; Configuration
        /// reads exactly these three indexes.
        /// </summary>
        List<IConfigItemView>[] ProfileConfig;

        #region USTAWIENIA ENUMERACJI
        /// <summary>
        /// Bit rates for the optical port combo; every get builds a new array, so callers never
        /// share one instance. The stored value is the plain rate, e.g. the "115200" entry maps to
        /// 115200.
        /// </summary>
        ValueName<uint>[] Bauds
        {
            get
            {
                return new List<ValueName<uint>>
                {
                  new ValueName<uint>("9600", 9600, ""), new ValueName<uint>("19200", 19200, ""), new ValueName<uint>("38400", 38400, ""),new ValueName<uint>("57600", 57600, ""),new ValueName<uint>("115200", 115200, ""),
                }.ToArray();
            }
        }
        /// <summary>
        /// The same five rates as Bauds, cast to the BaudRates enum and labelled with "bps"; a new
        /// array is built on every get.
        /// </summary>
        ValueName<BaudRates>[] BaudRate
        {
            get
            {
                return new List<ValueName<BaudRates>>
                {
                  new ValueName<BaudRates>("9600 bps", (BaudRates)9600, ""), new ValueName<BaudRates>("19200 bps", (BaudRates)19200, ""), new ValueName<BaudRates>("38400 bps", (BaudRates)38400, ""),new ValueName<BaudRates>("57600 bps", (BaudRates)57600, ""),new ValueName<BaudRates>("115200 bps", (BaudRates)115200, ""),
                }.ToArray();
            }
        }

        /// <summary>
        /// Stop bit choices (one or two) for a combo, rebuilt on every get.
        /// </summary>
        ValueName<StopBits>[] StopBit
        {
            get
            {
                return new List<ValueName<StopBits>>
                {
                    new ValueName<StopBits>("1", StopBits.One, ""),
                    new ValueName<StopBits>("2", StopBits.Two, ""),
                }.ToArray();
            }
        }
        /// <summary>
        /// Parity choices with localised labels from Resources, rebuilt on every get.
        /// </summary>
        ValueName<Parities>[] Parity
        {
            get
            {
                return new List<ValueName<Parities>>
                {
                   new ValueName<Parities>(Resources.ParzystośćBrak, Parities.NONE, ""),
                   new ValueName<Parities>(Resources.ParzystośćParzyste, Parities.Even, ""),
                   new ValueName<Parities>(Resources.ParzystośćNieparzyste, Parities.Odd, ""),
                }.ToArray();
            }
        }
        /// <summary>
        /// Data bit choices (seven or eight), rebuilt on every get.
        /// </summary>
        ValueName<DataBits>[] DataBit
        {
            get
            {
                return new List<ValueName<DataBits>>
                {
                  new ValueName<DataBits>("7", DataBits.d7, ""),new ValueName<DataBits>("8", DataBits.d8, ""),
                }.ToArray();
            }
        }
        /// <summary>
        /// Four structure-read modes, used for the DP and ZD structure combos of every profile.
        /// </summary>
        ValueName<StructOptions2>[] GetStructOptions()
        {
            return new ValueName<StructOptions2>[]
            {
                    new ValueName<StructOptions2>( Resources.Wyłączone,StructOptions2.Off, ""),
                    new ValueName<StructOptions2>(Resources.Jednorazowo,StructOptions2.Once, ""),
                    new ValueName<StructOptions2>(Resources.Zawsze,StructOptions2.Always, ""),
                    new ValueName<StructOptions2>(Resources.PoSynchronizacji,StructOptions2.AfterSync, ""),
            };
        }
        /// <summary>
        /// Adds to the four structure modes three entries whose value ORs PlumMode onto Once,
        /// Always or AfterSync, so a single combo entry sets two flags; only these combined entries
        /// carry a description. Used for the momentary structure combo.
        /// </summary>
        ValueName<StructOptionsWithPlum>[] GetStructOptionsPlum()
        {
            return new ValueName<StructOptionsWithPlum>[]
            {
                    new ValueName<StructOptionsWithPlum>(Resources.Wyłączone,StructOptionsWithPlum.Off, ""),
                    new ValueName<StructOptionsWithPlum>(Resources.Jednorazowo,StructOptionsWithPlum.Once, ""),
                    new ValueName<StructOptionsWithPlum>(Resources.Zawsze,StructOptionsWithPlum.Always, ""),
                    new ValueName<StructOptionsWithPlum>(Resources.PoSynchronizacji,StructOptionsWithPlum.AfterSync, ""),
                    new ValueName<StructOptionsWithPlum>(Resources.JednorazowoUrządzeniaPLUM,StructOptionsWithPlum.Once | StructOptionsWithPlum.PlumMode, Resources.OpisOpcjiJednorazowoUrządzeniaPLUM),
                    new ValueName<StructOptionsWithPlum>(Resources.ZawszeUrządzeniaPLUM, StructOptionsWithPlum.Always | StructOptionsWithPlum.PlumMode, Resources.OpisOpcjiZawszeUrządzeniaPLUM),
                    new ValueName<StructOptionsWithPlum>(Resources.PoSynchronizacjiUrządzeniaPLUM, StructOptionsWithPlum.AfterSync | StructOptionsWithPlum.PlumMode, Resources.OpisOpcjiPoSynchronizacjiUrządzeniaPLUM),
            };
        }
        /// <summary>
        /// Three entries without the after-sync option, used for the time structure combo.
        /// </summary>
        ValueName<StructOptions>[] GetStructOptions2()
        {
            return new ValueName<StructOptions>[]
            {
                new ValueName<StructOptions>( Resources.Wyłączone, StructOptions.Off, ""),
                new ValueName<StructOptions>(Resources.Jednorazowo,StructOptions.Once, ""),
                new ValueName<StructOptions>(Resources.Zawsze,StructOptions.Always, ""),
            };
        }
        #endregion
        #region KONSTRUKTORY I INICJALIZACJA
        /// <summary>
        /// The model passed to the constructor, exposed through the IConfigurationCTS04 interface;
        /// it is set only there.
        /// </summary>
        public IConfigurationCTS04 Model { get; private set; }
        /// <summary>
        /// Order matters here: GetProfileConfig asks GetDetector for each profile's detector, so
        /// all three detectors must exist before InitalizeConfiguration runs, or the profile
        /// controls would receive null.
        /// </summary>
        public ConfigurationCTS04v16(ConfigurationCTS04Modelv16 cfg)
        {
            // Each detector gets the shared stop event and invoker from AppConstants.
            Detector1 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
            Detector2 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
            Detector3 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
            Model = cfg;
            InitalizeConfiguration(cfg);
        }
        /// <summary>
        /// Maps profile numbers 1, 2 and 3 to Detector1, Detector2 and Detector3, and any other
        /// number to null; GetProfileConfig is only called with 1 to 3.
        /// </summary>
        IDeviceDetector GetDetector(byte prof)
        {
            if (prof == 1) return Detector1;
            if (prof == 2) return Detector2;
            if (prof == 3) return Detector3;
            return null;
        }
        /// <summary>
        /// Set only in the constructor; the profile controls and definition callbacks reach these
        /// detectors through GetDetector.
        /// </summary>
        public IDeviceDetector Detector1 { get; private set; }
        public IDeviceDetector Detector2 { get; private set; }
        public IDeviceDetector Detector3 { get; private set; }

        /// <summary>
        /// Zewnętrzna struktura konfiguracji
        /// </summary>
        public List<IConfigItemVM> Configuration
        {
            get
            {
                // The first read joins DeviceConfig and the three profile lists in that order, and
                // later reads return the same cached list. ProfileConfig is indexed 0 to 2
                // directly, so InitalizeConfiguration must have run first. Example: with 100
                // device items and 30 per profile, the cache holds 190 wrappers and the first
                // profile-1 item sits at index 100.
                if (wholeConfiguration == null)
                {
                    List<IConfigItemView> intCfg = new List<IConfigItemView>();
                    intCfg.AddRange(DeviceConfig);
                    intCfg.AddRange(ProfileConfig[0]);
                    intCfg.AddRange(ProfileConfig[1]);
                    intCfg.AddRange(ProfileConfig[2]);

                    List<IConfigItemVM> cfg = new List<IConfigItemVM>();
                    // Each view gets its own wrapper; HandleGroup later finds wrappers by
                    // comparing their ControlView.Config with a group's item.
                    foreach (var item in intCfg)
                        cfg.Add(new ConfigItemWrapper(item));

                    wholeConfiguration = cfg;
                }

                return wholeConfiguration;
            }
        }
        /// <summary>
        /// Builds the device and profile control lists from the same model instance; the profile
        /// lists also read general items from cfg, such as APN names, SMS numbers and SCADA
        /// addresses.
        /// </summary>
        void InitalizeConfiguration(ConfigurationCTS04Modelv16 cfg)
        {
            DeviceConfig = new List<IConfigItemView>(InitDeviceCfg(cfg));

            // The profile lists are filled before the visibility step at the end of this method.
            // AddVisibilityBindings reads Configuration, which fills its cache from DeviceConfig
            // and ProfileConfig, and List.AddRange throws on a null list, so both must be set
            // first.
            ProfileConfig = new List<IConfigItemView>[]
            {
                new List<IConfigItemView>(GetProfileConfig(cfg.Profile1, 1,cfg)),
                new List<IConfigItemView>(GetProfileConfig(cfg.Profile2,2,cfg)),
                new List<IConfigItemView>(GetProfileConfig(cfg.Profile3,3,cfg)),
            };

            //ustaw widocznosc grup
            AddVisibilityBindings(cfg.ConfigurationParts);

        }
        #endregion
        #region ENUM
        /// <summary>
        /// Task flags for the schedule controls, each pairing a label with a ScheduleTask value and
        /// a description. A new array is built per call, so each of the ten schedules gets its own
        /// list.
        /// </summary>
        ValueName<ScheduleTask>[] GetScheduleTasks()
        {
            return new ValueName<ScheduleTask>[]
            {
                    new ValueName<ScheduleTask>("SMS", ScheduleTask.SMS, Resources.WysłanieSMSOAktywacjiHarmonogramu),
                    new ValueName<ScheduleTask>(Resources.Profil1, ScheduleTask.Profile1, Resources.WykonanieProfiluNr1),
                    new ValueName<ScheduleTask>(Resources.Profil2,  ScheduleTask.Profile2, Resources.WykonanieProfiluNr2),
                    new ValueName<ScheduleTask>(Resources.Profil3,  ScheduleTask.Profile3, Resources.WykonanieProfiluNr3),
                    new ValueName<ScheduleTask>(Resources.KonfiguracjaFirmware,  ScheduleTask.CfgFirmwareUpdate, Resources.OpisOpcjiKonfiguracjaFirmware),
                    new ValueName<ScheduleTask>("ONLINE",  ScheduleTask.Online, Resources.OpisOpcjiONLINE),
                    new ValueName<ScheduleTask>("NTP",  ScheduleTask.NTP, Resources.OpisOpcjiNTP),
            };
        }
        /// <summary>
        /// Recipient choices 1 to 3 for the SMS flag controls, in the same order as the three
        /// number items returned by GetSMSNumbers.
        /// </summary>
        ValueName<SMSActive>[] GetSMSActives()
        {
            return new ValueName<SMSActive>[]
            {
                new ValueName<SMSActive>(Resources.Numer1, SMSActive.Num1, ""),
                new ValueName<SMSActive>(Resources.Numer2, SMSActive.Num2, ""),
                new ValueName<SMSActive>(Resources.Numer3, SMSActive.Num3, ""),
            };
        }
        /// <summary>
        /// APN choices with fixed labels from Resources.
        /// </summary>
        ValueName<APNSelection>[] GetAPNs()
        {
            return new ValueName<APNSelection>[]
            {
                new ValueName<APNSelection>(Resources.APNPodstawowy, APNSelection.APNPrimary, ""),
                new ValueName<APNSelection>(Resources.APNAlternatywny, APNSelection.APNSecondary, ""),
            };
        }
        /// <summary>
        /// APN choices built from the model's APN1 and APN2 items instead of fixed labels, together
        /// with the texts "APN 1" and "APN 2". Every APN combo calls this, so each combo gets its
        /// own array.
        /// </summary>
        ValueNameAPNCfg[] GetAPNs2(ConfigurationCTS04Modelv16 cfg)
        {
            return new ValueNameAPNCfg[]
            {
                new ValueNameAPNCfg(cfg.General.GSM.APN1,APNSelection.APNPrimary, "APN 1"),
                new ValueNameAPNCfg(cfg.General.GSM.APN2,APNSelection.APNSecondary, "APN 2"),
            };
        }
        /// <summary>
        /// The model's three SMS number items, numbers 1 to 3 in order, passed to each SMS flag
        /// control together with GetSMSActives.
        /// </summary>
        BytesValueConfigItem<string>[] GetSMSNumbers(ConfigurationCTS04Modelv16 cfg)
        {
            return new BytesValueConfigItem<string>[]
            {
                        cfg.General.CommunicationChannels.SMS.SMSNumber1,
                        cfg.General.CommunicationChannels.SMS.SMSNumber2,
                        cfg.General.CommunicationChannels.SMS.SMSNumber3,
            };
        }
        #endregion
        #region WYPELNIANIE KONFIG
        /// <summary>
        /// Builds the device-wide controls in a fixed order: GSM, RS port, Gaz-Modem and Modbus
        /// settings, channels, time sync, inputs, general options, schedules and mail. Each control
        /// receives the model item it edits. Numeric controls also get a unit text and an inclusive
        /// minimum and maximum given as decimal.
        /// </summary>
        IConfigItemView[] InitDeviceCfg(ConfigurationCTS04Modelv16 cfg)
        {
            List<IConfigItemView> res = new List<IConfigItemView>();
            // In this method the last argument is true only for password items: Password1,
            // Password2, the FTP and mail passwords and GMPass.
            res.Add(new StringConfigItemV(cfg.General.GSM.APN1, 180, false));
            res.Add(new StringConfigItemV(cfg.General.GSM.User1, 180, false));
            res.Add(new StringConfigItemV(cfg.General.GSM.Password1, 180, true));
            res.Add(new StringConfigItemV(cfg.General.GSM.APN2, 180, false));
            res.Add(new StringConfigItemV(cfg.General.GSM.User2, 180, false));
            res.Add(new StringConfigItemV(cfg.General.GSM.Password2, 180, true));
            // PIN control, created with the length argument 4.
            res.Add(new PinConfigItemV(cfg.General.GSM.Pin, 4));

            // RS port block: serial settings control, power-up mode, power delay 0 to 60 s,
            // timeout 1 to 60 s, sleep 0 to 10000 ms and 0 to 5 retries.
            res.Add(new COMCfgUC(cfg.General.RSGAZ2.PortCfg.COMPort));
            res.Add(new CmbConfigItemView<PowerUpModes>(cfg.General.RSGAZ2.PortPower.PowerUpMode,new ValueName<PowerUpModes>[]{new ValueName<PowerUpModes>(Resources.Wyłączony,PowerUpModes.Off,""),new ValueName<PowerUpModes>(Resources.NaCzasTrwaniaKomunikacji,PowerUpModes.DuringCommunication,"")},"", 196));
            // The power delay accepts 0, while the timeout below starts at 1 s.
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortPower.PowerDelay, "s", new decimal(0), new decimal(60), ""));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.Timeout, "s", new decimal(1), new decimal(60),""));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.GMSleep, "ms", new decimal(0), new decimal(10000),""));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.Retries, "", new decimal(0), new decimal(5),""));

            // Each of the four step values is limited to 1 through 255.
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.KWDBStep, "", new decimal(1), new decimal(255), ""));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.DPStep, "", new decimal(1), new decimal(255), ""));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.ZDStep, "", new decimal(1), new decimal(255), ""));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.DROStep, "", new decimal(1), new decimal(255), ""));
            // GasHour is limited to 0 to 23, one value per hour of the day.
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.GasHour, "", new decimal(0), new decimal(23),""));
            // Only the Modbus function codes 0x03 (Read Holding Registers) and 0x04 (Read Input
            // Registers) can be chosen, and the stored value is the code itself, 3 or 4.
            res.Add(new CmbConfigItemView<ushort>(
                cfg.General.DataProtocols.Modbus.ModbusReadFunc,
                new ValueName<ushort>[]{
                    new ValueName<ushort>("(0x03)", 3, "ReadHoldingRegisters"),
                    new ValueName<ushort>("(0x04)",4, "ReadInputRegisters")
                },
                "",196));

            #region KONFIGURACJA KANALOW
            // Online server block: APN choice from GetAPNs2, TCP/UDP/CSD transport flags, separate
            // TCP and UDP ports, active time 5 to 90 min and silent time 30 to 120 s.
            res.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ServerOnline.APNSelection,
                GetAPNs2(cfg), "", 196));
            res.Add(new Flags2UC<ServerMode>(cfg.General.CommunicationChannels.ServerOnline.Mode,
                new ValueName<ServerMode>[]{
                        new ValueName<ServerMode>("TCP",ServerMode.TCP,""),
                        new ValueName<ServerMode>("UDP",ServerMode.UDP,""),
                        new ValueName<ServerMode>("CSD",ServerMode.CSD,"")}));
            // 0 to 65535 is the full ushort range, so every value the port item can hold lies
            // inside the limits.
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.Port, "", new decimal(0), new decimal(65535),""));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.PortUDP, "", new decimal(0), new decimal(65535),""));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.ActiveTime, "min", new decimal(5), new decimal(90), ""));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.SilentTime, "s", new decimal(30), new decimal(120), ""));


            //FTP
            res.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.FTP.APNSelection, GetAPNs2(cfg), "", 196));
            // FTP block: address, port, user, password, path and passive mode, after the same kind
            // of APN chooser the other channels use.
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Address, 250, false));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.FTP.Port, "", new decimal(0), new decimal(65535),""));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.User, 200, false));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Password, 200, true));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Path, 300, false));
            res.Add(new BoolConfigItemV(cfg.General.CommunicationChannels.FTP.PassiveMode, Resources.Włączony));

            //SCADA TCP/UDP
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.SilentTimeConnection, "s", new decimal(0), new decimal(600), ""));
            // SCADA has three address sets, each with its own APN, IP and port; the profile
            // channel controls read the same IP and port model properties.
            res.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection1, GetAPNs2(cfg), "", 196));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress1, 180, false));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port1, "", new decimal(0), new decimal(65535),""));
            res.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection2, GetAPNs2(cfg), "", 196));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress2, 180, false));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port2, "", new decimal(0), new decimal(65535),""));
            res.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection3, GetAPNs2(cfg), "", 196));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress3, 180, false));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port3, "", new decimal(0), new decimal(65535),""));
            #endregion
            #region SYNCHRONIZACJA DATY
            // Time block: sync direction, the GMUser and GMPass credentials and the summer time
            // mode; the NTP settings follow later in the general block.
            res.Add(new CmbConfigItemView<TimeSyncMode>(cfg.General.Time.General.TimeSyncMode, new ValueName<TimeSyncMode>[]
            {
                new ValueName<TimeSyncMode>(Resources.TrybSynchroBrak,TimeSyncMode.NONE,""),
                    new ValueName<TimeSyncMode>(Resources.TrybSynchroZCTS04DoRSGAZ2,TimeSyncMode.CTS04ToRSGAZ2,""),
                    new ValueName<TimeSyncMode>(Resources.TrybSynchroZRSGAZ2DoCTS04,TimeSyncMode.RSGAZ2ToCTS04,"")
            },"", 196));
            res.Add(new StringConfigItemV(cfg.General.Time.General.GMUser, 180, false));
            res.Add(new StringConfigItemV(cfg.General.Time.General.GMPass, 180, true));
            // Only the automatic change and winter time entries carry description texts.
            res.Add(new CmbConfigItemView<TimeOptions>(cfg.General.Time.General.SummerTimeMode, new ValueName<TimeOptions>[]
            {
                new ValueName<TimeOptions>(Resources.SynchroCzasuWyłączona, TimeOptions.Off, ""),
                    new ValueName<TimeOptions>(Resources.SynchroCzasuAutomatycznaZmiana, TimeOptions.AutoChange,Resources.OpisOpcjiSynchroCzasuAutomatycznaZmiana),
                    new ValueName<TimeOptions>(Resources.SynchroCzasuCzasZimowy, TimeOptions.WinterTime,Resources.OpisOpcjiSynchroCzasuCzasZimowy)
            },"", 196));
            #endregion
            #region INPUTS
            // Each input has alarm mode, SMS recipients, SMS text and a debounce time of 0 to 99
            // min; Input2 repeats the same four controls.
            res.Add(new InputAlarmConfigItem2V(cfg.General.Inputs.Input1.AlarmMode));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Inputs.Input1.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
            res.Add(new StringConfigItemV(cfg.General.Inputs.Input1.SMSText, 250, false));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.Inputs.Input1.DebounceTime, "min", new decimal(0), new decimal(99),""));
            res.Add(new InputAlarmConfigItem2V(cfg.General.Inputs.Input2.AlarmMode));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Inputs.Input2.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
            res.Add(new StringConfigItemV(cfg.General.Inputs.Input2.SMSText, 250, false));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.Inputs.Input2.DebounceTime, "min", new decimal(0), new decimal(99),""));
            #endregion
            #region GENERAL
            // The opto baud combo uses Bauds, so its stored value is the raw bit rate.
            res.Add(new CmbConfigItemView<uint>(cfg.General.General.Opto.OptoBaud, Bauds, Resources.BitówNaSekundę, 80));
            // The stored value is the sleep time in minutes, as the entries show: 180 for 3 hours
            // (3 × 60), 1440 for 24 hours and 4320 for 3 days (3 × 24 × 60), with 0 as the "never"
            // entry.
            res.Add(new CmbConfigItemView<ushort>(cfg.General.General.Opto.OptoGazSleepTime, new ValueName<ushort>[] { new ValueName<ushort>(Resources.UśpienieNigdy, 0, ""),
                new ValueName<ushort>(Resources.UśpieniePo1Minucie, 1, ""),
                new ValueName<ushort>(Resources.UśpieniePo5Minutach, 5, ""), new ValueName<ushort>(Resources.UśpieniePo15Minutach, 15, ""), new ValueName<ushort>(Resources.UśpieniePo30Minutach, 30, ""),new ValueName<ushort>(Resources.UśpieniePo60Minutach, 60, ""),new ValueName<ushort>(Resources.UśpieniePo3Godzinach, 180, ""),new ValueName<ushort>(Resources.UśpieniePo12Godzinach, 720, ""),new ValueName<ushort>(Resources.UśpieniePo24Godzinach, 1440, ""),new ValueName<ushort>(Resources.UśpieniePo3Dniach, 4320, ""),
            },"", 196));
            // Alarms mode and events mode each use their own dedicated control.
            res.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.AlarmsMode));
            res.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.EventsMode));
            res.Add(new CmbConfigItemView<DeviceStateMode>(cfg.General.General.Synchronization.DeviceMode, new ValueName<DeviceStateMode>[] { new ValueName<DeviceStateMode>(Resources.StanWyłączone, DeviceStateMode.Off,  Resources.OpisOpcjiStanWyłączone), new ValueName<DeviceStateMode>(Resources.StanWłączone,  DeviceStateMode.OnAlways,  Resources.OpisOpcjiUrządzenieWłączone),new ValueName<DeviceStateMode>(Resources.StanWłączonePoSynchronizacji,DeviceStateMode.OnAfterSync,Resources.OpisOpcjiStanWłączonePoSynchronizacji)
            },"", 196));
            // Read start mode; the Last_X_GasDays entry goes with ReadLastDays, added next and
            // limited to 0 to 31 days.
            res.Add(new CmbConfigItemView<ReadMode>(cfg.General.General.Synchronization.ReadStartMode, new ValueName<ReadMode>[] {
                new ValueName<ReadMode>(Resources.TrybOdczytuMomentSynchronizacji,ReadMode.NOW,Resources.OpisOpcjiTrybOdczytuMomentSynchronizacji),
                    new ValueName<ReadMode>(Resources.TrybOdczytuOstatniaGodzina, ReadMode.LastHour,Resources.OpisOpcjiTrybOdczytuOstatniaGodzina),
                    new ValueName<ReadMode>(Resources.TrybOdczytuOstatniaDobaGazownicza,ReadMode.LastGasDay,Resources.OpisOpcjiTrybOdczytuOstatniaDobaGazownicza),
                    new ValueName<ReadMode>(Resources.TrybOdczytuOstatniMiesiącGazowniczy, ReadMode.MonthBegin,Resources.OpisOpcjiTrybOdczytuOstatniMiesiącGazowniczy),
                    new ValueName<ReadMode>(Resources.TrybOdczytuOkreślonaLiczbaDniWstecz, ReadMode.Last_X_GasDays,Resources.OpisOpcjiTrybOdczytuOkreślonaLiczbaDniWstecz)
            },"", 196));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.General.Synchronization.ReadLastDays,Resources.Dni, new decimal(0), new decimal(31), ""));
            // Pair mode, with normal work, pair again and stop entries, each with a description
            // from Resources.
            res.Add(new CmbConfigItemView<SynchReaction>(cfg.General.General.Synchronization.PairMode, new ValueName<SynchReaction>[] {
                new ValueName<SynchReaction>(Resources.ReakcjaSynchroNormalnaPraca, SynchReaction.NormalWork,  Resources.OpisOpcjiReakcjaSynchroNormalnaPraca),
                    new ValueName<SynchReaction>(Resources.ReakcjaSynchroPonowneParowanieUrządzenia, SynchReaction.PairAgain,  Resources.OpisOpcjiReakcjaSynchroPonowneParowanieUrządzenia),
                    new ValueName<SynchReaction>(Resources.ReakcjaSynchroPrzerwaniePracy,  SynchReaction.Stop,Resources.OpisOpcjiReakcjaSynchroPrzerwaniePracy)
            },"", 196));
            res.Add(new BoolConfigItemV(cfg.General.General.Diagnostics.EconomyModeActive, Resources.Włączony));
            res.Add(new BoolConfigItemV(cfg.General.General.Configuration.SendConfigToFtp, Resources.Włączony));
            res.Add(new ConfigItemROV<ushort>(cfg.General.General.Configuration.CfgVer, 80));
            // Unlike most combos in this method, the labels and descriptions here are literal
            // Polish strings, not Resources entries.
            res.Add(new CmbConfigItemView<eeUnsentDataMode>(cfg.General.General.Configuration.UnsentDataMode, new ValueName<eeUnsentDataMode>[] {
                new ValueName<eeUnsentDataMode>("Zachowaj wszystko",eeUnsentDataMode.eUnsentDataMode_StoreAll,"Zachowaj niewysłane dane w całości"),
                    new ValueName<eeUnsentDataMode>("Zachowaj tylko niewysłane", eeUnsentDataMode.eUnsentDataMode_StoreOnlyUnsent, "Zachowaj tylko dane, które nie zostały wysłane mimo niedokończonej sesji wysyłania"),
                    new ValueName<eeUnsentDataMode>("Usuń", eeUnsentDataMode.eUnsentDataMode_Delete, "Usuń dane")
            },"", 196));
            // Only these counts of failed network logins can be chosen: 0, 1, 2, 3, 6, 7 and 9.
            // The stored value is the count itself, e.g. "Szóste nieudane" stores 6.
            res.Add(new CmbConfigItemView<ushort>(cfg.General.General.Configuration.BTSConfiguration, new ValueName<ushort>[] {
                 new ValueName<ushort>("Wyłączona", 0, "Urządzenie nie będzie podejmowało próby znaleznienie innego BTS-a"),
                    new ValueName<ushort>("Pierwsze nieudane", 1, "Po 1 nieudanej próbie logowania do sieci GSM urządzenie zacznie szukać innego BTS-a"),
                    new ValueName<ushort>("Drugie nieudane", 2, "Po 2 nieudanych próbach logowania do sieci GSM urządzenie zacznie szukać innego BTS-a"),
                    new ValueName<ushort>("Trzecie nieudane", 3, "Po 3 nieudanych próbach logowania do sieci GSM urządzenie zacznie szukać innego BTS-a"),
                    new ValueName<ushort>("Szóste nieudane", 6, "Po 6 nieudanych próbach logowania do sieci GSM urządzenie zacznie szukać innego BTS-a"),
                    new ValueName<ushort>("Siódme nieudane", 7, "Po 7 nieudanych próbach logowania do sieci GSM urządzenie zacznie szukać innego BTS-a"),
                    new ValueName<ushort>("Dziewiąte nieudane", 9, "Po 9 nieudanych próbach logowania do sieci GSM urządzenie zacznie szukać innego BTS-a")
            },"", 196));
            // NTP block: APN, server address and a minimum time difference of 5 to 300 s.
            res.Add(new CmbConfigItemView<APNSelection>(cfg.General.Time.NTP.APNSelection, GetAPNs2(cfg), "", 196));
            res.Add(new StringConfigItemV(cfg.General.Time.NTP.NTPAddress, 180, false));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.Time.General.MinimumTimeDifference, "s", new decimal(5), new decimal(300), ""));

            // The three SMS number items get their own text controls here; GetSMSNumbers and the
            // profile channel controls read the same model properties.
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber1, 180, false));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber2, 180, false));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber3, 180, false));
            #endregion
            #region HARMONOGRAMY
            // Ten schedules follow, each with a schedule control, task flags from GetScheduleTasks
            // and SMS recipients; every helper call builds a new option array.
            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule1.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule1.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule1.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule2.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule2.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule2.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule3.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule3.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule3.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule4.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule4.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule4.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule5.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule5.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule5.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule6.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule6.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule6.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule7.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule7.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule7.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule8.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule8.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule8.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule9.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule9.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule9.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            res.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule10.Schedule));
            res.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule10.Task, GetScheduleTasks()));
            res.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule10.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
            #endregion
            // Mail block: APN, SMTP server, SSL switch, port 0 to 65535, user, password, sender
            // and receiver addresses.
            res.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.Mail.APNSelection, GetAPNs2(cfg), "", 196));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.SMTPAddress, 200, false));
            res.Add(new BoolConfigItemV(cfg.General.CommunicationChannels.Mail.SSL, "SSL"));
            res.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.Mail.SMTPPort, "", new decimal(0), new decimal(65535),""));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.User, 200, false));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.Password, 180, true));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.SenderAddress, 220, false));
            res.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.ReceiverAddress, 220, false));

            // Returned as an array, which InitalizeConfiguration copies into DeviceConfig.
            return res.ToArray();
        }
        /// <summary>
        /// Builds the controls for one profile: profCfg holds that profile's settings, profileNum
        /// (1 to 3) selects its detector, and cfg supplies the shared general items used by the
        /// channel control. It is called three times with the same cfg.
        /// </summary>
        IConfigItemView[] GetProfileConfig(ProfileConfiguration15 profCfg, byte profileNum, ConfigurationCTS04Modelv16 cfg)
        {
            List<IConfigItemView> res = new List<IConfigItemView>();
            // Structure modes for the DP, ZD, momentary and time structures, each taken from its
            // own option builder.
            res.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.DPMode, GetStructOptions(), "", 196));
            res.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.ZDMode, GetStructOptions(), "", 196));
            res.Add(new CmbConfigItemView<StructOptionsWithPlum>(profCfg.GazModem.Structures.MomentaryMode, GetStructOptionsPlum(), "", 196));

            res.Add(new CmbConfigItemView<StructOptions>(profCfg.GazModem.Structures.TimeMode, GetStructOptions2(), "", 196));

            // The entries labelled GM1 OR GazModem1Mode onto Once or Always, so the same Once or
            // Always value is stored either with or without that flag.
            res.Add(new CmbConfigItemView<CurrentGM2DataMode>(profCfg.GazModem.CurrentDataGM2.CurrentDataMode, new ValueName<CurrentGM2DataMode>[] { new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2Wyłączone,CurrentGM2DataMode.Off,""),
                    new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2JednorazowoGM1,CurrentGM2DataMode.Once | CurrentGM2DataMode.GazModem1Mode, ""), //konwersja z GM2 na GM1, nie podpinam pod GetGMStructOptions, bo tams zlaa numeracja
                    new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2JednorazowoGM2,CurrentGM2DataMode.Once, ""),
                    new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2ZawszeGM1,CurrentGM2DataMode.Always | CurrentGM2DataMode.GazModem1Mode, ""), //konwersja z GM2 na GM1, nie podpinam pod GetGMStructOptions, bo tams zlaa numeracja
                    new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2ZawszeGM2,CurrentGM2DataMode.Always, ""),
            },"", 196));

            // The last argument is a callback run only when called. At that moment it reads the
            // current CurrentDataMode value and the detector's Device: with bit 0x80 of the mode
            // value clear it returns DPDefinition, with it set an empty array. Example: a mode
            // value of 0x81 has the bit set, so the callback returns no definitions.
            res.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.CurrentDataGM2.CurrentDataDefinition,
                profCfg.GazModem.CurrentDataGM2.CurrentDataMode,
                GetDetector(profileNum), profileNum, Resources.IndeksPoczątkowy, Resources.Ilość, 10,
                () => { return (((int)profCfg.GazModem.CurrentDataGM2.CurrentDataMode.Value & 0x80) != 0x80) ? GetDetector(profileNum).Device.DPDefinition : new DPHelper[] { }; }));

             // DRO mode: off, from a chosen date with GazModem1Mode added, or from a chosen date
             // alone.
             res.Add(new CmbConfigItemView<DROGM2Mode>(profCfg.GazModem.DRODataGM2.DROMode, new ValueName<DROGM2Mode>[] { new ValueName<DROGM2Mode>(Resources.TrybDROGM2Wyłączone,DROGM2Mode.Off,""), new ValueName<DROGM2Mode>(Resources.TrybDROGM2OdWybranejDatyGM1,DROGM2Mode.FromTime | DROGM2Mode.GazModem1Mode, ""), new ValueName<DROGM2Mode>(Resources.TrybDROGM2OdWybranejDatyGM2,DROGM2Mode.FromTime,"")}, "", 196));
            // uint.MaxValue given as a decimal makes the range cover every uint sample index.
            res.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.DRODataGM2.SampleIdx, "", new decimal(0), new decimal(uint.MaxValue),""));
            // The date formats differ by field: DRO start time to the minute, DRD date to the day,
            // momentary time to the second.
            res.Add(new GMTimeConfigItemV(profCfg.GazModem.DRODataGM2.StartTime, "yyyy-MM-dd HH:mm"));
            // The DRO index table gets the profile number, that profile's detector and the DROMode
            // item.
            res.Add(new DROTableConfigItem2V(profCfg.GazModem.DRODataGM2.DROIndexesToRead, profileNum, GetDetector(profileNum), profCfg.GazModem.DRODataGM2.DROMode));
            res.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.DRODataGM2.MaxReadSamples, "", new decimal(1), new decimal(65535),""));

            // Rows0Columns1 is added only to the second GM1 entry, so the two GM1 entries differ
            // only in that flag.
            res.Add(new CmbConfigItemView<DDGM3Mode>(profCfg.GazModem.DRDDataGM3.DRDMode, new ValueName<DDGM3Mode>[] { new ValueName<DDGM3Mode>(Resources.TrybDDGM3Wyłączone,DDGM3Mode.Off,""), new ValueName<DDGM3Mode>(Resources.TrybDDGM3OdWybranejDatyGM1Wierszami,DDGM3Mode.FromTime | DDGM3Mode.GazModem1Mode,""), new ValueName<DDGM3Mode>(Resources.TrybDDGM3OdWybranejDatyGM1Kolumnami,DDGM3Mode.FromTime | DDGM3Mode.GazModem1Mode | DDGM3Mode.Rows0Columns1,""), new ValueName<DDGM3Mode>(Resources.TrybDDGM3OdWybranejDatyGM3,DDGM3Mode.FromTime,"") }, "", 196));
            res.Add(new GMTimeConfigItemV(profCfg.GazModem.DRDDataGM3.DRDTime, "yyyy-MM-dd"));
            res.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.DRDDataGM3.SampleIdx, "", new decimal(0), new decimal(uint.MaxValue), ""));
            // Like the current data callback, but it picks between two definitions: with bit 0x80
            // of DRDMode clear it returns DDGM3Oefinition, with it set DDGM1Oefinition. Example:
            // 0x80 gives DDGM1Oefinition, 0x01 gives DDGM3Oefinition.
            res.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.DRDDataGM3.ElementsToGet, profCfg.GazModem.DRDDataGM3.DRDMode,
                GetDetector(profileNum), profileNum, Resources.IndeksPoczątkowy, Resources.Ilość, 10,
                () => { return (((int)profCfg.GazModem.DRDDataGM3.DRDMode.Value & 0x80) != 0x80) ? GetDetector(profileNum).Device.DDGM3Oefinition : GetDetector(profileNum).Device.DDGM1Oefinition; }));

            // Events block: mode, count 0 to 65535, start index over the full uint range, and a
            // switch for open events labelled from Resources.Doczytuj.
            res.Add(new CmbConfigItemView<Ev3Mode>(profCfg.GazModem.EventsGM3.EventsMode, new ValueName<Ev3Mode>[] { new ValueName<Ev3Mode>(Resources.TrybGM3Wyłączone,Ev3Mode.Off,""), new ValueName<Ev3Mode>(Resources.TrybGM3OdUnikalnegoIndeksuGM3,Ev3Mode.FromIdxGM3,""), new ValueName<Ev3Mode>(Resources.TrybGM3OstatnichNZdarzeńGM2,Ev3Mode.Last_n_EventsGM2, ""), new ValueName<Ev3Mode>(Resources.TrybGM3OstatnichNZdarzeńGM1,Ev3Mode.Last_n_EventsGM1,"") }, "", 196));
            res.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.EventsGM3.EventsToRead, "", new decimal(0), new decimal(65535), ""));
            res.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.EventsGM3.StartIdx, "", new decimal(0), new decimal(uint.MaxValue),""));
            res.Add(new BoolConfigItemV(profCfg.GazModem.EventsGM3.ReadOpenEvents, Resources.Doczytuj));

            // Momentary GM3 block: mode, time, sample index, element definition and at most 1 to
            // 65535 samples.
            res.Add(new CmbConfigItemView<DRCDataGM3Mode>(profCfg.GazModem.MomentaryDataGM3.Mode, new ValueName<DRCDataGM3Mode>[] { new ValueName<DRCDataGM3Mode>(Resources.TrybGM3Wyłączone,DRCDataGM3Mode.Off,""), new ValueName<DRCDataGM3Mode>(Resources.TrybGM3OdIndeksu,DRCDataGM3Mode.FromIdx,""), new ValueName<DRCDataGM3Mode>(Resources.TrybGM3OdWybranejDaty,DRCDataGM3Mode.FromTime, "") }, "", 196));
            res.Add(new GMTimeConfigItemV(profCfg.GazModem.MomentaryDataGM3.Time, "yyyy-MM-dd HH:mm:ss"));
            res.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.MomentaryDataGM3.SampleIdx, "", new decimal(0), new decimal(uint.MaxValue), ""));

            // Unlike the two callbacks above, this one ignores the mode value and always returns
            // DCHWGM3Oefinition from the detector's current Device.
            res.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.MomentaryDataGM3.ElementsToGet, profCfg.GazModem.MomentaryDataGM3.Mode, GetDetector(profileNum), profileNum, Resources.IndeksPoczątkowy, Resources.Ilość, 10, () => { return GetDetector(profileNum).Device.DCHWGM3Oefinition; }));

            res.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.MomentaryDataGM3.MaxSamplesToRead, "", new decimal(1), new decimal(65535), ""));

            //modbus
            res.Add(new DataDefinitionConfigItemV2(profCfg.Modbus.ModbusDataDefinition, null, GetDetector(profileNum), profileNum, Resources.RejestrPoczątkowy, Resources.Ilość, 80, null));

            //channels
            res.Add(new Flags2UC<CommChannel>(profCfg.General.CommunicationChannel, new ValueName<CommChannel>[] { new ValueName<CommChannel>("CSD", CommChannel.CSD, ""), new ValueName<CommChannel>("TCP", CommChannel.TCP, ""), new ValueName<CommChannel>("UDP", CommChannel.UDP, ""), new ValueName<CommChannel>("FTP", CommChannel.FTP, ""), new ValueName<CommChannel>("Email", CommChannel.EMAIL, "") }));
             // Gets the profile's CommunicationChannel item, plus three-element arrays of SMS
             // numbers, SCADA IP addresses and SCADA ports from the general config. Each array is
             // ordered 1, 2, 3 like the CSD, TCP and UDP entries listed before it, and all three
             // profiles read these from the same model properties.
             res.Add(new ChannelsAddressesFlagsUC<ActiveChannels>(profCfg.General.ActiveChannels, new ValueName<ActiveChannels>[] { new ValueName<ActiveChannels>("CSD 1", ActiveChannels.CSD_1, ""), 
                 new ValueName<ActiveChannels>("CSD 2", ActiveChannels.CSD_2, ""),
                 new ValueName<ActiveChannels>("CSD 3", ActiveChannels.CSD_3, ""), 
                 new ValueName<ActiveChannels>("TCP 1", ActiveChannels.TCP_1, ""), 
                 new ValueName<ActiveChannels>("TCP 2", ActiveChannels.TCP_2, ""), 
                 new ValueName<ActiveChannels>("TCP 3", ActiveChannels.TCP_3, ""),
                    new ValueName<ActiveChannels>("UDP 1", ActiveChannels.UDP_1, ""), 
                    new ValueName<ActiveChannels>("UDP 2", ActiveChannels.UDP_2, ""), 
                    new ValueName<ActiveChannels>("UDP 3", ActiveChannels.UDP_3, "") },
                    profCfg.General.CommunicationChannel,
                new BytesValueConfigItem<string>[] {
                cfg.General.CommunicationChannels.SMS.SMSNumber1,
                cfg.General.CommunicationChannels.SMS.SMSNumber2,
                cfg.General.CommunicationChannels.SMS.SMSNumber3 },
                new BytesValueConfigItem<string>[] {
                cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress1,
                cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress2,
                cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress3 },
                new BytesValueConfigItem<ushort>[] {
                cfg.General.CommunicationChannels.ScadaTCPUDP.Port1,
                cfg.General.CommunicationChannels.ScadaTCPUDP.Port2,
                cfg.General.CommunicationChannels.ScadaTCPUDP.Port3 }));

            //modes
            res.Add(new CmbConfigItemView<ReadDataMode>(profCfg.General.ReadDataType, new ValueName<ReadDataMode>[] { new ValueName<ReadDataMode>(Resources.TrybOdczytuBrak, ReadDataMode.NONE, ""), new ValueName<ReadDataMode>(Resources.TrybOdczytuGazModem, ReadDataMode.GazModem, ""), new ValueName<ReadDataMode>(Resources.TrybOdczytuModbus, ReadDataMode.Modbus, "") }, "", 196));
            // The device address and a switch for question frames, labelled from
            // Resources.Wysyłaj, close the profile list.
            res.Add(new GMAddressConfigItemV(profCfg.General.DeviceAddress));
            res.Add(new BoolConfigItemV(profCfg.General.IncludeQuestionFrames, Resources.Wysyłaj));
            // The order of additions here is the order of items within this profile's block of
            // Configuration.
            return res.ToArray();
        }



        /// <summary>
        /// Walks only two levels: the groups of each part, and the subgroups of any group that is
        /// itself an ISubGroup; groups nested deeper get no bindings. Every part is handled as an
        /// ISubGroup.
        /// </summary>
        private void AddVisibilityBindings(IConfigurationPart[] parts)
        {
            foreach (var part in parts)
            {
                foreach (var gr in (part as ISubGroup).Groups)
                {
                    HandleGroup(gr);
                    if (gr is ISubGroup)
                    {
                        foreach (var sgr in (gr as ISubGroup).Groups)
                        {
                            HandleGroup(sgr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each bool CanShow* property of the group, finds the item named by the rest of the
        /// property name, then the Configuration wrapper whose control edits that item, and binds
        /// two control properties to the flag. Flags with no matching item or wrapper are skipped
        /// without notice.
        /// </summary>
        void HandleGroup(IConfigurationGroup group)
        {
            PropertyInfo[] pi = FindProperties(group);
            // Nothing to bind when the group has no CanShow* flags.
            if (pi == null || pi.Length == 0) return;

            foreach (var p in pi)
            {
                // "CanShow" is seven characters long, so Substring(7) keeps the rest, e.g.
                // CanShowAPN1 becomes APN1.
                var cfgItem = FindCfgItemByName(group, p.Name.Substring(7));//CanShow* -> *
                if (cfgItem != null)
                {
                    // Reading Configuration here builds the cache on the first call, which is why
                    // this step runs only after all lists are filled.
                    IConfigItemVM fndCfgUC = Configuration.Find(w => w.ControlView.Config == cfgItem);
                    if (fndCfgUC != null)
                    {
                        //nie pozwala na wybranie checkboxa
                        Binding blChk = new Binding("IsChecked", group, p.Name, true, DataSourceUpdateMode.OnPropertyChanged);
                        // Format turns the flag into the checkbox value. False stays false. True
                        // stays true unless the item has not changed and the wrapper is not
                        // checked, in which case it becomes false. Example: flag true, HasChanged
                        // false, IsChecked false gives unchecked; flag true with HasChanged true
                        // stays checked.
                        blChk.Format += (s, e) =>
                        {
                            if ((bool)e.Value == false)
                            {
                                e.Value = false;
                            }
                            else if (fndCfgUC.ControlView.Config.HasChanged == false && fndCfgUC.IsChecked == false)
                                e.Value = false;
                        };
                        (fndCfgUC.UC as Control).DataBindings.Add(blChk);


                        // A second binding on the same flag drives the control's Visible property.
                        Binding bl = new Binding("Visible", group, p.Name, true, DataSourceUpdateMode.OnPropertyChanged);
                        bl.Format += (s, e) =>
                        {
                            // Visible only when the flag is true and the item's FilterLevel is at
                            // or below the global ConfigFilterLevel. Example: FilterLevel 2 with
                            // ConfigFilterLevel 1 hides the control even with the flag set, while
                            // FilterLevel 1 with ConfigFilterLevel 2 shows it.
                            if ((bool)e.Value == true && fndCfgUC.ControlView.Config.FilterLevel <= AppConstants.Configuration.ConfigFilterLevel)
                                e.Value = true;
                            else
                                e.Value = false;
                        };
                        (fndCfgUC.UC as Control).DataBindings.Add(bl);
                    }
                }
            }
        }
        /// <summary>
        /// Selects the group's bool properties whose names start with CanShow; Array.FindAll
        /// returns an empty array when none match.
        /// </summary>
        PropertyInfo[] FindProperties(IConfigurationGroup group)
        {
            var pi = Array.FindAll(group.GetType().GetProperties(), w => {
                if (w.PropertyType == typeof(bool) && w.Name.StartsWith("CanShow")) return true;
                else return false;
            });
            return pi;
        }
        /// <summary>
        /// Looks up a property by exact, case-sensitive name. Returns null when no property has
        /// that name or when its value is not a ConfigItemBase, and HandleGroup then skips that
        /// flag.
        /// </summary>
        ConfigItemBase FindCfgItemByName(IConfigurationGroup group, string name)
        {
            var pi = Array.Find(group.GetType().GetProperties(), w => { if (w.Name == name) return true; return false; });
            if (pi != null)
            {
                return pi.GetValue(group, null) as ConfigItemBase;
            }
            return null;
        }
        #endregion
    }
}
