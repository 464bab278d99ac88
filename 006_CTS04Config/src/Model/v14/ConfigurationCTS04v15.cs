/*
 * Builds the full set of editing controls for one device configuration model and wires up when
 * each control is shown. The constructor creates three device detectors, keeps the model, and then
 * fills one list of device-wide controls and three lists of per-profile controls, each control
 * bound to a config item taken from the model. Those lists are flattened once, in
 * device-then-profile order, into a cached list of wrappers exposed as Configuration. Finally,
 * reflection over the model's configuration parts finds every bool property starting with
 * "CanShow" and binds it to the IsChecked and Visible properties of the control whose config item
 * has the matching name.
 */
namespace CTS04Config.Model.v14
{
    using EvmeLix;
    using CTS04Config;
    using CTS04Config.Configuration.ConfigControls.Base;
    using CTS04Config.Configuration.ConfigControls.Special;
    using CTS04Config.Model;
    using CTS04Config.Properties;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Every control list is built from the ConfigurationCTS04Modelv15 passed to the constructor.
    /// The object then exposes that model, the three detectors and the flattened control list.
    /// </summary>
    public class ConfigurationCTS04v15 : IConfigurationCTS04V
    {
        /// <summary>
        /// Cache filled on first read of Configuration and never rebuilt, so controls added to
        /// DeviceConfig or ProfileConfig afterwards would not appear in it.
        /// </summary>
        private List<IConfigItemVM> wholeConfiguration;
        /// <summary>
        /// Controls for device-wide settings, built by InitDeviceCfg. They must be set before
        /// Configuration is first read, because AddRange throws on a null list.
        /// </summary>
        private List<IConfigItemView> DeviceConfig;
        /// <summary>
        /// Three control lists; index 0 holds profile 1, index 1 profile 2 and index 2 profile 3,
        /// matching the numbers passed to GetProfileConfig.
        /// </summary>
        private List<IConfigItemView>[] ProfileConfig;

        #region Statics
        /// <summary>
        /// A new array is built on every read, so callers never share an instance. The uint values
        /// are the rates themselves, e.g. 115200, and this list feeds the optical port baud combo.
        /// </summary>
        private ValueName<uint>[] Bauds
        {
            get
            {
                return
                    new List<ValueName<uint>>
                    {
                        new ValueName<uint>("9600", 9600, ""),
                        new ValueName<uint>("19200", 19200, ""),
                        new ValueName<uint>("38400", 38400, ""),
                        new ValueName<uint>("57600", 57600, ""),
                        new ValueName<uint>("115200", 115200, ""),
                    }
                        .ToArray();
            }
        }
        /// <summary>
        /// The same five rates as Bauds, carried as BaudRates enum members instead of raw numbers
        /// and labelled with a " bps" suffix.
        /// </summary>
        private ValueName<BaudRates>[] BaudRate
        {
            get
            {
                return new List<ValueName<BaudRates>>
                {
                    new ValueName<BaudRates>("9600 bps", BaudRates.b9600, ""),
                    new ValueName<BaudRates>("19200 bps", BaudRates.b19200, ""),
                    new ValueName<BaudRates>("38400 bps", BaudRates.b38400, ""),
                    new ValueName<BaudRates>("57600 bps", BaudRates.b57600, ""),
                    new ValueName<BaudRates>("115200 bps", BaudRates.b115200, ""),
                }
                .ToArray();
            }
        }
        /// <summary>
        /// Offers one or two stop bits; a fresh array is returned on each read.
        /// </summary>
        private ValueName<StopBits>[] StopBit
        {
            get
            {
                return new List<ValueName<StopBits>>
                {
                    new ValueName<StopBits>("1",StopBits.One, ""),
                    new ValueName<StopBits>("2",StopBits.Two, ""),
                }
                .ToArray();
            }
        }
        /// <summary>
        /// The labels come from Resources, so they follow the current resource culture, while the
        /// values stay fixed enum members.
        /// </summary>
        private ValueName<Parities>[] Parity
        {
            get
            {
                return new List<ValueName<Parities>>()
                {
                    new ValueName<Parities>(
                        Resources.ParzystośćBrak,
                        Parities.NONE, ""
                        ),
                    new ValueName<Parities>(
                        Resources.ParzystośćParzyste,
                        Parities.Even, ""
                        ),
                    new ValueName<Parities>(
                        Resources.ParzystośćNieparzyste,
                        Parities.Odd, ""
                        ),
                }
                .ToArray();
            }
        }
        /// <summary>
        /// Offers seven or eight data bits; a fresh array is returned on each read.
        /// </summary>
        private ValueName<DataBits>[] DataBit
        {
            get
            {
                return new List<ValueName<DataBits>>
                {
                    new ValueName<DataBits>("7", DataBits.d7, ""),
                    new ValueName<DataBits>("8", DataBits.d8, ""),
                }
                .ToArray();
            }
        }
        /// <summary>
        /// Four structure modes, ending with AfterSync. GetProfileConfig uses them for the DP and
        /// ZD structure combos of each profile.
        /// </summary>
        private ValueName<StructOptions2>[] GetStructOptions()
        {
            return new ValueName<StructOptions2>[]
            {
                new ValueName<StructOptions2>(Resources.Wyłączone, StructOptions2.Off, ""),
                new ValueName<StructOptions2>(Resources.Jednorazowo, StructOptions2.Once, ""),
                new ValueName<StructOptions2>(Resources.Zawsze, StructOptions2.Always, ""),
                new ValueName<StructOptions2>(Resources.PoSynchronizacji, StructOptions2.AfterSync, ""),
            };
        }
        /// <summary>
        /// The first four entries mirror GetStructOptions. The last three OR PlumMode into a base
        /// mode, so picking the "Always" PLUM entry stores Always | PlumMode in the
        /// momentary-structure item. Only these three carry a description resource.
        /// </summary>
        private ValueName<StructOptionsWithPlum>[] GetStructOptionsPlum()
        {
            return new ValueName<StructOptionsWithPlum>[]
            {
                new ValueName<StructOptionsWithPlum>(Resources.Wyłączone, StructOptionsWithPlum.Off, ""),
                new ValueName<StructOptionsWithPlum>(Resources.Jednorazowo, StructOptionsWithPlum.Once, ""),
                new ValueName<StructOptionsWithPlum>(Resources.Zawsze, StructOptionsWithPlum.Always, ""),
                new ValueName<StructOptionsWithPlum>(Resources.PoSynchronizacji, StructOptionsWithPlum.AfterSync, ""),
                new ValueName<StructOptionsWithPlum>(Resources.JednorazowoUrządzeniaPLUM, StructOptionsWithPlum.Once | StructOptionsWithPlum.PlumMode, Resources.OpisOpcjiJednorazowoUrządzeniaPLUM),
                new ValueName<StructOptionsWithPlum>(Resources.ZawszeUrządzeniaPLUM, StructOptionsWithPlum.Always | StructOptionsWithPlum.PlumMode, Resources.OpisOpcjiZawszeUrządzeniaPLUM),
                new ValueName<StructOptionsWithPlum>(Resources.PoSynchronizacjiUrządzeniaPLUM, StructOptionsWithPlum.AfterSync | StructOptionsWithPlum.PlumMode, Resources.OpisOpcjiPoSynchronizacjiUrządzeniaPLUM),
            };
        }
        /// <summary>
        /// Three modes, without AfterSync, used only for the time-structure combo of each profile.
        /// </summary>
        private ValueName<StructOptions>[] GetStructOptions2()
        {
            return new ValueName<StructOptions>[]
            {
                new ValueName<StructOptions>(Resources.Wyłączone, StructOptions.Off, ""),
                new ValueName<StructOptions>(Resources.Jednorazowo, StructOptions.Once, ""),
                new ValueName<StructOptions>(Resources.Zawsze, StructOptions.Always, ""),
            };
        }
        /// <summary>
        /// Set once in the constructor to the model whose items every control edits.
        /// </summary>
        public IConfigurationCTS04 Model { get; private set; }
        #endregion

        #region Debug
        /// <summary>
        /// The order here matters: detectors first, then Model, then the control build, which reads
        /// the detectors through GetDetector.
        /// </summary>
        public ConfigurationCTS04v15(ConfigurationCTS04Modelv15 cfg)
        {
            // Created before InitalizeConfiguration because GetProfileConfig passes
            // GetDetector(profileNum) straight into several controls. If these ran later, those
            // controls would receive null.
            Detector1 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
            Detector2 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
            Detector3 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
            Model = cfg;
            // Builds every control list and binding before the constructor returns, so the object
            // is fully wired once constructed.
            InitalizeConfiguration(cfg);
        }
        /// <summary>
        /// Maps profile number 1, 2 or 3 to its detector. Each profile's controls therefore share
        /// one detector, separate from the other profiles.
        /// </summary>
        private IDeviceDetector GetDetector(byte prof)
        {
            if (prof == 1) return Detector1;
            if (prof == 2) return Detector2;
            if (prof == 3) return Detector3;
            // Any other number, 0 or 4 for example, gives null; GetProfileConfig is only called
            // with 1, 2 and 3.
            return null;
        }

        /// <summary>
        /// One detector per profile, each sharing AppConstants.StopEvent and AppConstants.Invoker.
        /// The setter is private, so only the constructor assigns them.
        /// </summary>
        public IDeviceDetector Detector1 { get; private set; }
        public IDeviceDetector Detector2 { get; private set; }
        public IDeviceDetector Detector3 { get; private set; }
        #endregion

        /// <summary>
        /// Lazily builds and caches the flat list. HandleGroup first reads it while the constructor
        /// is still running, after every control list has been filled.
        /// </summary>
        public List<IConfigItemVM> Configuration
        {
            get
            {
                // The check on null means the list is built at most once per instance and the same
                // list object is returned on every read.
                if (wholeConfiguration == null)
                {
                    var all = new List<IConfigItemView>();
                    // Device controls come first, then profiles 1, 2 and 3. With 90 device items,
                    // for example, the first profile-1 wrapper would sit at index 90.
                    all.AddRange(DeviceConfig);
                    all.AddRange(ProfileConfig[0]);
                    all.AddRange(ProfileConfig[1]);
                    all.AddRange(ProfileConfig[2]);

                    var result = new List<IConfigItemVM>();
                    foreach (var item in all)
                        result.Add(new ConfigItemWrapper(item));
                    wholeConfiguration = result;
                }
                return wholeConfiguration;
            }
        }
        /// <summary>
        /// Fills DeviceConfig and ProfileConfig, then adds the visibility bindings. The bindings
        /// step reads Configuration, so it has to come last.
        /// </summary>
        private void InitalizeConfiguration(ConfigurationCTS04Modelv15 cfg)
        {
            // The array from InitDeviceCfg is copied into a List so the field is a
            // List<IConfigItemView>, as Configuration expects.
            DeviceConfig = new List<IConfigItemView>(InitDeviceCfg(cfg));

            // Each profile's model section is paired with its number. The number selects the
            // detector and is also handed to the data-definition and DRO table controls.
            ProfileConfig =
                new List<IConfigItemView>[] {
                    new List<IConfigItemView>( GetProfileConfig(cfg.Profile1, 1, cfg) ),
                    new List<IConfigItemView>( GetProfileConfig(cfg.Profile2, 2, cfg) ),
                    new List<IConfigItemView>( GetProfileConfig(cfg.Profile3, 3, cfg) ),
                };

            // Must follow both assignments above: HandleGroup reads Configuration, which would
            // throw on a null DeviceConfig or ProfileConfig or would cache an incomplete list.
            AddVisibilityBindings(cfg.ConfigurationParts);
        }
        /// <summary>
        /// Seven task entries for the schedule task controls. Every call returns a new array, so
        /// each of the ten schedules gets its own list.
        /// </summary>
        private ValueName<ScheduleTask>[] GetScheduleTasks()
        {
            return new ValueName<ScheduleTask>[]
            {
                new ValueName<ScheduleTask>("SMS", ScheduleTask.SMS, Resources.WysłanieSMSOAktywacjiHarmonogramu),
                new ValueName<ScheduleTask>(Resources.Profil1, ScheduleTask.Profile1, Resources.WykonanieProfiluNr1),
                new ValueName<ScheduleTask>(Resources.Profil2, ScheduleTask.Profile2, Resources.WykonanieProfiluNr2),
                new ValueName<ScheduleTask>(Resources.Profil3, ScheduleTask.Profile3, Resources.WykonanieProfiluNr3),
                new ValueName<ScheduleTask>(Resources.KonfiguracjaFirmware, ScheduleTask.CfgFirmwareUpdate, Resources.OpisOpcjiKonfiguracjaFirmware),
                new ValueName<ScheduleTask>("ONLINE", ScheduleTask.Online, Resources.OpisOpcjiONLINE),
                new ValueName<ScheduleTask>("NTP", ScheduleTask.NTP, Resources.OpisOpcjiNTP),
            };
        }
        /// <summary>
        /// Entries for the three SMS numbers. They are paired with the items from GetSMSNumbers
        /// when building each SMSNumFlagsUC.
        /// </summary>
        private ValueName<SMSActive>[] GetSMSActives()
        {
            return new ValueName<SMSActive>[]{
                new ValueName<SMSActive>(Resources.Numer1, SMSActive.Num1,""),
                new ValueName<SMSActive>(Resources.Numer2, SMSActive.Num2,""),
                new ValueName<SMSActive>(Resources.Numer3, SMSActive.Num3,""),
            };
        }
        /// <summary>
        /// APN choices labelled only with resource strings, without the config items that GetAPNs2
        /// attaches.
        /// </summary>
        private ValueName<APNSelection>[] GetAPNs()
        {
            return new ValueName<APNSelection>[]{
                new ValueName<APNSelection>(Resources.APNPodstawowy, APNSelection.APNPrimary,""),
                new ValueName<APNSelection>(Resources.APNAlternatywny, APNSelection.APNSecondary,""),
            };
        }
        /// <summary>
        /// Pairs each APN selection value with the model's APN1 or APN2 item and a fixed "APN
        /// 1"/"APN 2" text, so the combo entry is tied to the APN setting itself.
        /// </summary>
        private ValueNameAPNCfg[] GetAPNs2(ConfigurationCTS04Modelv15 cfg)
        {
            return new ValueNameAPNCfg[]{
                new ValueNameAPNCfg( cfg.General.GSM.APN1,APNSelection.APNPrimary, "APN 1"),
                new ValueNameAPNCfg( cfg.General.GSM.APN2,APNSelection.APNSecondary, "APN 2"),
            };
        }
        /// <summary>
        /// Hands the three SMS number items from the model to SMSNumFlagsUC next to the SMSActive
        /// flags, in the same 1, 2, 3 order as GetSMSActives.
        /// </summary>
        private BytesValueConfigItem<string>[] GetSMSNumbers(ConfigurationCTS04Modelv15 cfg)
        {
            return new BytesValueConfigItem<string>[]{
                    cfg.General.CommunicationChannels.SMS.SMSNumber1,
                    cfg.General.CommunicationChannels.SMS.SMSNumber2,
                    cfg.General.CommunicationChannels.SMS.SMSNumber3,
                };
        }

        /// <summary>
        /// Builds one control per device-wide model item. The order here sets the order of these
        /// items in Configuration; HandleGroup matches by item and not by position.
        /// </summary>
        private IConfigItemView[] InitDeviceCfg(ConfigurationCTS04Modelv15 cfg)
        {
            var result = new List<IConfigItemView>();

            // For string items the number is passed to the control alongside the item; it varies
            // per field, e.g. 180 here and 300 for the FTP path.
            result.Add(new StringConfigItemV(cfg.General.GSM.APN1, 180));
            result.Add(new StringConfigItemV(cfg.General.GSM.User1, 180));
            // The extra true argument is passed only for password items: the two GSM passwords,
            // FTP, time-sync and mail passwords.
            result.Add(new StringConfigItemV(cfg.General.GSM.Password1, 180, true));
            result.Add(new StringConfigItemV(cfg.General.GSM.APN2, 180));
            result.Add(new StringConfigItemV(cfg.General.GSM.User2, 180));
            result.Add(new StringConfigItemV(cfg.General.GSM.Password2, 180, true));
            // The PIN control receives 4 as its numeric argument.
            result.Add(new PinConfigItemV(cfg.General.GSM.Pin, 4));
            result.Add(new COMCfgUC(cfg.General.RSGAZ2.PortCfg.COMPort));
            // Only two power-up modes are offered, Off and DuringCommunication, so other
            // PowerUpModes values cannot be picked here.
            result.Add(new CmbConfigItemView<PowerUpModes>(cfg.General.RSGAZ2.PortPower.PowerUpMode,
                    new ValueName<PowerUpModes>[]
                    {
                    new ValueName<PowerUpModes>(Resources.Wyłączony,PowerUpModes.Off,""),
                    new ValueName<PowerUpModes>(Resources.NaCzasTrwaniaKomunikacji,PowerUpModes.DuringCommunication,""),
                    }));
            // For numeric items the string is the unit shown and the two numbers are the lower and
            // upper bounds, here 0 to 60 seconds of power delay.
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortPower.PowerDelay, "s", 0, 60));
            // The timeout range starts at 1, so a zero timeout cannot be entered, unlike the power
            // delay above, which allows 0.
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.Timeout, "s", 1, 60));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.GMSleep, "ms", 0, 10000));
            // Retries are limited to 0..5. The four GazModem step values below share 1..255, and
            // GasHour is 0..23, one value per hour of the day.
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.Retries, "", 0, 5));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.KWDBStep, "", 1, 255));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.DPStep, "", 1, 255));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.ZDStep, "", 1, 255));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.DROStep, "", 1, 255));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.GasHour, "", 0, 23));

            // The two values are the standard Modbus function codes 3 and 4. The hex label is the
            // text shown, and the register-type name goes in the description slot.
            result.Add(new CmbConfigItemView<ushort>(cfg.General.DataProtocols.Modbus.ModbusReadFunc, new ValueName<ushort>[]
                {
                    new ValueName<ushort>("(0x03)", 3, "ReadHoldingRegisters"),
                    new ValueName<ushort>("(0x04)", 4, "ReadInputRegisters"),
                }));
            // Each server channel gets its own GetAPNs2 array, so the online server, FTP, the
            // three SCADA links, NTP and mail each have a separate list.
            result.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ServerOnline.APNSelection, GetAPNs2(cfg)));
            // TCP, UDP and CSD are given to Flags2UC as options for the server mode item.
            result.Add(new Flags2UC<ServerMode>(cfg.General.CommunicationChannels.ServerOnline.Mode, new ValueName<ServerMode>[]
                {
                    new ValueName<ServerMode>("TCP",ServerMode.TCP,""),
                    new ValueName<ServerMode>("UDP",ServerMode.UDP,""),
                    new ValueName<ServerMode>("CSD",ServerMode.CSD,""),
                }));
            // Port fields use 0..65535, the whole ushort range, so the bounds only ever block
            // non-numeric input.
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.Port, "", 0, 65535));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.PortUDP, "", 0, 65535));
            // Online active time is limited to 5..90 minutes and the silent time below to 30..120
            // seconds.
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.ActiveTime, "min", 5, 90));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.SilentTime, "s", 30, 120));

            result.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.FTP.APNSelection, GetAPNs2(cfg)));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Address, 250));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.FTP.Port, "", 0, 65535));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.User, 200));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Password, 200, true));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Path, 300));
            result.Add(new BoolConfigItemV(cfg.General.CommunicationChannels.FTP.PassiveMode, Resources.Włączony));

            result.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection1, GetAPNs2(cfg)));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress1, 180));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port1, "", 0, 65535));
            result.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection2, GetAPNs2(cfg)));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress2, 180));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port2, "", 0, 65535));
            result.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection3, GetAPNs2(cfg)));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress3, 180));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port3, "", 0, 65535));

            // Three sync directions: none, CTS04 to RSGAZ2, and RSGAZ2 to CTS04. The GM user and
            // password items that follow are listed separately.
            result.Add(new CmbConfigItemView<TimeSyncMode>(cfg.General.Time.General.TimeSyncMode, new ValueName<TimeSyncMode>[]
                {
                    new ValueName<TimeSyncMode>(Resources.TrybSynchroBrak, TimeSyncMode.NONE,""),
                    new ValueName<TimeSyncMode>(Resources.TrybSynchroZCTS04DoRSGAZ2, TimeSyncMode.CTS04ToRSGAZ2,""),
                    new ValueName<TimeSyncMode>(Resources.TrybSynchroZRSGAZ2DoCTS04, TimeSyncMode.RSGAZ2ToCTS04,""),
                }));
            result.Add(new StringConfigItemV(cfg.General.Time.General.GMUser, 180));
            result.Add(new StringConfigItemV(cfg.General.Time.General.GMPass, 180, true));
            result.Add(new CmbConfigItemView<TimeOptions>(cfg.General.Time.General.SummerTimeMode, new ValueName<TimeOptions>[]
                {
                    new ValueName<TimeOptions>(Resources.SynchroCzasuWyłączona, TimeOptions.Off,""),
                    new ValueName<TimeOptions>(Resources.SynchroCzasuAutomatycznaZmiana, TimeOptions.AutoChange, Resources.OpisOpcjiSynchroCzasuAutomatycznaZmiana),
                    new ValueName<TimeOptions>(Resources.SynchroCzasuCzasZimowy, TimeOptions.WinterTime, Resources.OpisOpcjiSynchroCzasuCzasZimowy),
                }));

            // Each of the two inputs has the same four controls: alarm mode, SMS targets, SMS text
            // of up to 250, and debounce time of 0..99 min.
            result.Add(new InputAlarmConfigItem2V(cfg.General.Inputs.Input1.AlarmMode));
            // The SMSActive flags and the three SMS number items are passed together so the
            // control can show the numbers beside each flag.
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Inputs.Input1.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
            result.Add(new StringConfigItemV(cfg.General.Inputs.Input1.SMSText, 250));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.Inputs.Input1.DebounceTime, "min", 0, 99));

            result.Add(new InputAlarmConfigItem2V(cfg.General.Inputs.Input2.AlarmMode));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Inputs.Input2.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
            result.Add(new StringConfigItemV(cfg.General.Inputs.Input2.SMSText, 250));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.Inputs.Input2.DebounceTime, "min", 0, 99));

            // Reuses the Bauds list with raw uint rates. 80 is the control width noted in the
            // call.
            result.Add(new CmbConfigItemView<uint>(cfg.General.General.Opto.OptoBaud, Bauds, Resources.BitówNaSekundę, 80 /* Control width */));
            // The values are stored in the ushort item as they stand. The constant expressions
            // 24*60 and 3*24*60 evaluate to 1440 and 4320, both within ushort range, as the
            // compiler requires for this conversion.
            result.Add(new CmbConfigItemView<ushort>(cfg.General.General.Opto.OptoGazSleepTime, new ValueName<ushort>[]
                {
                    new ValueName<ushort>(Resources.UśpienieNigdy,0,""),
                    new ValueName<ushort>(Resources.UśpieniePo1Minucie,1,""),
                    new ValueName<ushort>(Resources.UśpieniePo5Minutach,5,""),
                    new ValueName<ushort>(Resources.UśpieniePo15Minutach,15,""),
                    new ValueName<ushort>(Resources.UśpieniePo30Minutach,30,""),
                    new ValueName<ushort>(Resources.UśpieniePo60Minutach,60,""),

                    new ValueName<ushort>(Resources.UśpieniePo3Godzinach,180,""),
                    new ValueName<ushort>(Resources.UśpieniePo12Godzinach,720,""),
                    new ValueName<ushort>(Resources.UśpieniePo24Godzinach,24*60,""),
                    new ValueName<ushort>(Resources.UśpieniePo3Dniach,3*24*60,""),
                }, "", 196 /* custom width */));
            // Alarms and events modes use the same control type, each bound to its own Diagnostics
            // item.
            result.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.AlarmsMode));
            result.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.EventsMode));

            // Device state choices: off, on, and on after synchronization, each with a description
            // resource.
            result.Add(new CmbConfigItemView<DeviceStateMode>(cfg.General.General.Synchronization.DeviceMode,
                new ValueName<DeviceStateMode>[]
                    {
                            new ValueName<DeviceStateMode>(Resources.StanWyłączone,DeviceStateMode.Off,Resources.OpisOpcjiStanWyłączone),
                            new ValueName<DeviceStateMode>(Resources.StanWłączone,DeviceStateMode.OnAlways,Resources.OpisOpcjiUrządzenieWłączone),
                            new ValueName<DeviceStateMode>(Resources.StanWłączonePoSynchronizacji,DeviceStateMode.OnAfterSync,Resources.OpisOpcjiStanWłączonePoSynchronizacji),
                    }));
            // Five read-start modes. Last_X_GasDays is the one that pairs with the ReadLastDays
            // count right after it.
            result.Add(new CmbConfigItemView<ReadMode>(cfg.General.General.Synchronization.ReadStartMode,
                new ValueName<ReadMode>[]
                    {
                            new ValueName<ReadMode>(Resources.TrybOdczytuMomentSynchronizacji, ReadMode.NOW,Resources.OpisOpcjiTrybOdczytuMomentSynchronizacji),
                            new ValueName<ReadMode>(Resources.TrybOdczytuOstatniaGodzina, ReadMode.LastHour,Resources.OpisOpcjiTrybOdczytuOstatniaGodzina),
                            new ValueName<ReadMode>(Resources.TrybOdczytuOstatniaDobaGazownicza, ReadMode.LastGasDay,Resources.OpisOpcjiTrybOdczytuOstatniaDobaGazownicza),
                            new ValueName<ReadMode>(Resources.TrybOdczytuOstatniMiesiącGazowniczy, ReadMode.MonthBegin,Resources.OpisOpcjiTrybOdczytuOstatniMiesiącGazowniczy),
                            new ValueName<ReadMode>(Resources.TrybOdczytuOkreślonaLiczbaDniWstecz, ReadMode.Last_X_GasDays,Resources.OpisOpcjiTrybOdczytuOkreślonaLiczbaDniWstecz),
                    }));
            // The days-back count is limited to 0..31, labelled with the Resources.Dni unit text.
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.General.Synchronization.ReadLastDays, Resources.Dni, 0, 31));
            result.Add(new CmbConfigItemView<SynchReaction>(cfg.General.General.Synchronization.PairMode,
                new ValueName<SynchReaction>[]
                    {
                            new ValueName<SynchReaction>(Resources.ReakcjaSynchroNormalnaPraca, SynchReaction.NormalWork,Resources.OpisOpcjiReakcjaSynchroNormalnaPraca),
                            new ValueName<SynchReaction>(Resources.ReakcjaSynchroPonowneParowanieUrządzenia, SynchReaction.PairAgain,Resources.OpisOpcjiReakcjaSynchroPonowneParowanieUrządzenia),
                            new ValueName<SynchReaction>(Resources.ReakcjaSynchroPrzerwaniePracy, SynchReaction.Stop,Resources.OpisOpcjiReakcjaSynchroPrzerwaniePracy),
                    }));
            result.Add(new BoolConfigItemV(cfg.General.General.Diagnostics.EconomyModeActive, Resources.Włączony));
            result.Add(new BoolConfigItemV(cfg.General.General.Configuration.SendConfigToFtp, Resources.Włączony));
            // CfgVer is shown through a read-only style control (ConfigItemROV) at width 80,
            // unlike the editable items around it.
            result.Add(new ConfigItemROV<ushort>(cfg.General.General.Configuration.CfgVer, 80 /* Control width */));

            result.Add(new CmbConfigItemView<APNSelection>(cfg.General.Time.NTP.APNSelection, GetAPNs2(cfg)));
            result.Add(new StringConfigItemV(cfg.General.Time.NTP.NTPAddress, 180));
            // Minimum time difference is limited to 5..300 seconds.
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.Time.General.MinimumTimeDifference, "s", 5, 300));

            // The SMS number items get their own text controls here, and the same items are also
            // passed to every SMSNumFlagsUC and ChannelsAddressesFlagsUC.
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber1, 180));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber2, 180));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber3, 180));

            // Schedules 1 to 10 each add the same three controls in the same order: schedule, task
            // flags and SMS targets.
            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule1.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule1.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule1.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule2.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule2.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule2.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule3.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule3.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule3.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule4.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule4.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule4.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule5.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule5.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule5.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule6.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule6.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule6.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule7.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule7.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule7.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule8.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule8.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule8.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule9.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule9.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule9.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            result.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule10.Schedule));
            result.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule10.Task, GetScheduleTasks()));
            result.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule10.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

            // Mail settings follow. SSL uses a literal "SSL" caption, while the other bool items
            // use resource captions.
            result.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.Mail.APNSelection, GetAPNs2(cfg)));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.SMTPAddress, 200));
            result.Add(new BoolConfigItemV(cfg.General.CommunicationChannels.Mail.SSL, "SSL"));
            result.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.Mail.SMTPPort, "", 0, 65535));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.User, 200));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.Password, 180, true));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.SenderAddress, 220));
            result.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.ReceiverAddress, 220));

            // Returns an array that InitalizeConfiguration copies into DeviceConfig.
            return result.ToArray();
        }
        /// <summary>
        /// Builds the controls for one profile. profCfg supplies the profile items, profileNum
        /// picks the detector, and cfg supplies the shared SMS numbers, SCADA addresses and ports.
        /// </summary>
        private IConfigItemView[] GetProfileConfig(ProfileConfiguration15 profCfg, byte profileNum, ConfigurationCTS04Modelv15 cfg)
        {
            var result = new List<IConfigItemView>();

            // 196 is the control width noted in the call; DP and ZD share GetStructOptions,
            // momentary uses the PLUM list and time uses the three-entry list.
            result.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.DPMode, GetStructOptions(), "", 196 /* Control width */));
            result.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.ZDMode, GetStructOptions(), "", 196 /* Control width */));
            result.Add(new CmbConfigItemView<StructOptionsWithPlum>(profCfg.GazModem.Structures.MomentaryMode, GetStructOptionsPlum(), "", 196 /* Control width */));
            result.Add(new CmbConfigItemView<StructOptions>(profCfg.GazModem.Structures.TimeMode, GetStructOptions2(), "", 196 /* Control width */));

            // GazModem1Mode is ORed into some entries, so "Always" plus GM1 stores Always |
            // GazModem1Mode while plain "Always" stores only Always.
            result.Add(new CmbConfigItemView<CurrentGM2DataMode>(profCfg.GazModem.CurrentDataGM2.CurrentDataMode,
                new ValueName<CurrentGM2DataMode>[]
            {
                    new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2Wyłączone,CurrentGM2DataMode.Off,""),
                    new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2JednorazowoGM1,CurrentGM2DataMode.Once | CurrentGM2DataMode.GazModem1Mode,""),
                    new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2JednorazowoGM2,CurrentGM2DataMode.Once,""),
                    new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2ZawszeGM1,CurrentGM2DataMode.Always | CurrentGM2DataMode.GazModem1Mode,""),
                    new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2ZawszeGM2,CurrentGM2DataMode.Always,""),
            }));
            // The lambda runs when called, not here, so it reads CurrentDataMode.Value and the
            // detector's Device at that moment. If bit 0x80 of the mode value is clear, the result
            // is the device's DPDefinition; if set, an empty DPHelper array.
            result.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.CurrentDataGM2.CurrentDataDefinition,
                profCfg.GazModem.CurrentDataGM2.CurrentDataMode, GetDetector(profileNum), profileNum,
                Resources.IndeksPoczątkowy, Resources.Ilość, 10,
                () => (((int)profCfg.GazModem.CurrentDataGM2.CurrentDataMode.Value & 0x80) != 0x80) ? GetDetector(profileNum).Device.DPDefinition : new DPHelper[] { }));

            // GM1 entries again OR GazModem1Mode into FromTime; Off stands alone.
            result.Add(new CmbConfigItemView<DROGM2Mode>(profCfg.GazModem.DRODataGM2.DROMode,
                new ValueName<DROGM2Mode>[]{
                    new ValueName<DROGM2Mode>(Resources.TrybDROGM2Wyłączone, DROGM2Mode.Off,""),
                    new ValueName<DROGM2Mode>(Resources.TrybDROGM2OdWybranejDatyGM1, DROGM2Mode.FromTime | DROGM2Mode.GazModem1Mode,""),
                    new ValueName<DROGM2Mode>(Resources.TrybDROGM2OdWybranejDatyGM2, DROGM2Mode.FromTime,""),
                }));
            // The sample index takes the whole uint range, 0 to uint.MaxValue.
            result.Add(new ValueNumConfigItemV<UInt32>(profCfg.GazModem.DRODataGM2.SampleIdx, "", 0, uint.MaxValue));
            // The format string differs per time item: minutes here, date only for DRD, and
            // seconds for momentary data.
            result.Add(new GMTimeConfigItemV(profCfg.GazModem.DRODataGM2.StartTime,"yyyy-MM-dd HH:mm"));
            // The DRO table control gets the profile number, its detector and the DROMode item, so
            // it can see the mode chosen in the combo above.
            result.Add(new DROTableConfigItem2V(profCfg.GazModem.DRODataGM2.DROIndexesToRead, profileNum, GetDetector(profileNum), profCfg.GazModem.DRODataGM2.DROMode));
            result.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.DRODataGM2.MaxReadSamples, "", 1, 65535));

            // Column layout is marked by also ORing in Rows0Columns1 alongside FromTime and
            // GazModem1Mode; the row variant omits it.
            result.Add(new CmbConfigItemView<DDGM3Mode>(profCfg.GazModem.DRDDataGM3.DRDMode,
            new ValueName<DDGM3Mode>[]{
                    new ValueName<DDGM3Mode>(Resources.TrybDDGM3Wyłączone, DDGM3Mode.Off,""),
                    new ValueName<DDGM3Mode>(Resources.TrybDDGM3OdWybranejDatyGM1Wierszami, DDGM3Mode.FromTime | DDGM3Mode.GazModem1Mode,""),
                    new ValueName<DDGM3Mode>(Resources.TrybDDGM3OdWybranejDatyGM1Kolumnami, DDGM3Mode.FromTime | DDGM3Mode.GazModem1Mode | DDGM3Mode.Rows0Columns1,""),
                    new ValueName<DDGM3Mode>(Resources.TrybDDGM3OdWybranejDatyGM3, DDGM3Mode.FromTime,""),
            }));
            result.Add(new GMTimeConfigItemV(profCfg.GazModem.DRDDataGM3.DRDTime, "yyyy-MM-dd"));
            result.Add(new ValueNumConfigItemV<UInt32>(profCfg.GazModem.DRDDataGM3.SampleIdx, "", 0, uint.MaxValue));
            // The lambda checks bit 0x80 of DRDMode.Value when called: clear gives the device's
            // DDGM3Oefinition, set gives DDGM1Oefinition, both read from the current detector's
            // Device.
            result.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.DRDDataGM3.ElementsToGet, profCfg.GazModem.DRDDataGM3.DRDMode,
                    GetDetector(profileNum), profileNum,
                    Resources.IndeksPoczątkowy, Resources.Ilość, 10,
                    () => (((int)profCfg.GazModem.DRDDataGM3.DRDMode.Value & 0x80) != 0x80) ? GetDetector(profileNum).Device.DDGM3Oefinition : GetDetector(profileNum).Device.DDGM1Oefinition));

            // Four event modes; the two "last n" modes are kept apart by GM2 or GM1 in their enum
            // names.
            result.Add(new CmbConfigItemView<Ev3Mode>(profCfg.GazModem.EventsGM3.EventsMode,
                new ValueName<Ev3Mode>[]{
                    new ValueName<Ev3Mode>(Resources.TrybGM3Wyłączone, Ev3Mode.Off,""),
                    new ValueName<Ev3Mode>(Resources.TrybGM3OdUnikalnegoIndeksuGM3, Ev3Mode.FromIdxGM3,""),
                    new ValueName<Ev3Mode>(Resources.TrybGM3OstatnichNZdarzeńGM2, Ev3Mode.Last_n_EventsGM2,""),
                    new ValueName<Ev3Mode>(Resources.TrybGM3OstatnichNZdarzeńGM1, Ev3Mode.Last_n_EventsGM1,""),
                }));
            // Event count spans the full ushort range, and StartIdx below spans the full uint
            // range.
            result.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.EventsGM3.EventsToRead, "", 0, ushort.MaxValue));
            result.Add(new ValueNumConfigItemV<UInt32>(profCfg.GazModem.EventsGM3.StartIdx, "", 0, uint.MaxValue));
            result.Add(new BoolConfigItemV(profCfg.GazModem.EventsGM3.ReadOpenEvents, Resources.Doczytuj));

            result.Add(new CmbConfigItemView<DRCDataGM3Mode>(profCfg.GazModem.MomentaryDataGM3.Mode,
            new ValueName<DRCDataGM3Mode>[]{
                    new ValueName<DRCDataGM3Mode>(Resources.TrybGM3Wyłączone, DRCDataGM3Mode.Off,""),
                    new ValueName<DRCDataGM3Mode>(Resources.TrybGM3OdIndeksu, DRCDataGM3Mode.FromIdx,""),
                    new ValueName<DRCDataGM3Mode>(Resources.TrybGM3OdWybranejDaty, DRCDataGM3Mode.FromTime,""),
            }));
            result.Add(new GMTimeConfigItemV(profCfg.GazModem.MomentaryDataGM3.Time, "yyyy-MM-dd HH:mm:ss"));
            result.Add(new ValueNumConfigItemV<UInt32>(profCfg.GazModem.MomentaryDataGM3.SampleIdx, "", 0, uint.MaxValue));
            // Unlike the other data-definition controls, this lambda does not look at the mode and
            // always returns the device's DCHWGM3Oefinition.
            result.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.MomentaryDataGM3.ElementsToGet,
                profCfg.GazModem.MomentaryDataGM3.Mode, GetDetector(profileNum), profileNum,
                Resources.IndeksPoczątkowy, Resources.Ilość, 10,
                () => GetDetector(profileNum).Device.DCHWGM3Oefinition));
            // The maximum sample count starts at 1, so zero cannot be entered.
            result.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.MomentaryDataGM3.MaxSamplesToRead, "", 1, ushort.MaxValue));

            // The Modbus definition gets null for the mode item and no definition lambda, and 80
            // is passed where the GazModem definitions pass 10.
            result.Add(new DataDefinitionConfigItemV2(profCfg.Modbus.ModbusDataDefinition, null, GetDetector(profileNum),
                         profileNum,
                         Resources.RejestrPoczątkowy, Resources.Ilość, 80 /* Control width */));

            // Five channels are offered as options for the profile's communication channel item.
            result.Add(new Flags2UC<CommChannel>(profCfg.General.CommunicationChannel, new ValueName<CommChannel>[]
                 {
                    new ValueName<CommChannel>("CSD",CommChannel.CSD,""),
                    new ValueName<CommChannel>("TCP",CommChannel.TCP,""),
                    new ValueName<CommChannel>("UDP",CommChannel.UDP,""),
                    new ValueName<CommChannel>("FTP",CommChannel.FTP,""),
                    new ValueName<CommChannel>("Email",CommChannel.EMAIL,""),
                 }));
            // Gets the ActiveChannels options, the CommunicationChannel item from the control
            // above, and three parallel arrays from cfg: SMS numbers, SCADA IP addresses and SCADA
            // ports, each ordered 1, 2, 3.
            result.Add(new ChannelsAddressesFlagsUC<ActiveChannels>(profCfg.General.ActiveChannels,
                 new ValueName<ActiveChannels>[]
                 {
                            new ValueName<ActiveChannels>("CSD 1",ActiveChannels.CSD_1,""),
                            new ValueName<ActiveChannels>("CSD 2",ActiveChannels.CSD_2,""),
                            new ValueName<ActiveChannels>("CSD 3",ActiveChannels.CSD_3,""),
                            new ValueName<ActiveChannels>("TCP 1",ActiveChannels.TCP_1,""),
                            new ValueName<ActiveChannels>("TCP 2",ActiveChannels.TCP_2,""),
                            new ValueName<ActiveChannels>("TCP 3",ActiveChannels.TCP_3,""),
                            new ValueName<ActiveChannels>("UDP 1",ActiveChannels.UDP_1,""),
                            new ValueName<ActiveChannels>("UDP 2",ActiveChannels.UDP_2,""),
                            new ValueName<ActiveChannels>("UDP 3",ActiveChannels.UDP_3,""),
                 },profCfg.General.CommunicationChannel,
                    new BytesValueConfigItem<string>[]{
                    cfg.General.CommunicationChannels.SMS.SMSNumber1,
                    cfg.General.CommunicationChannels.SMS.SMSNumber2,
                    cfg.General.CommunicationChannels.SMS.SMSNumber3,
                    },
                    new BytesValueConfigItem<string>[]{
                        cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress1,
                        cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress2,
                        cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress3,
                    },
                    new BytesValueConfigItem<ushort>[]{
                        cfg.General.CommunicationChannels.ScadaTCPUDP.Port1,
                        cfg.General.CommunicationChannels.ScadaTCPUDP.Port2,
                        cfg.General.CommunicationChannels.ScadaTCPUDP.Port3,
                    }));

            // Picks the profile's read protocol: none, GazModem or Modbus.
            result.Add(new CmbConfigItemView<ReadDataMode>(profCfg.General.ReadDataType,
                new ValueName<ReadDataMode>[]
                    {
                            new ValueName<ReadDataMode>(Resources.TrybOdczytuBrak, ReadDataMode.NONE,""),
                            new ValueName<ReadDataMode>(Resources.TrybOdczytuGazModem, ReadDataMode.GazModem,""),
                            new ValueName<ReadDataMode>(Resources.TrybOdczytuModbus, ReadDataMode.Modbus,""),
                    }));
            result.Add(new GMAddressConfigItemV(profCfg.General.DeviceAddress));
            result.Add(new BoolConfigItemV(profCfg.General.IncludeQuestionFrames, Resources.Wysyłaj));

            // Returns an array that InitalizeConfiguration copies into the matching ProfileConfig
            // slot.
            return result.ToArray();
        }
        /// <summary>
        /// Visits every group of every part, plus the groups inside ISubGroup groups. Nesting is
        /// followed one level deep only; groups inside those are not visited.
        /// </summary>
        private void AddVisibilityBindings(IConfigurationPart[] parts)
        {
            foreach (var part in parts)
                foreach (var group in part.Groups)
                {
                    HandleGroup(group);
                    // A subgroup's own CanShow properties are bound by the HandleGroup call above,
                    // and its child groups are then bound as well.
                    if (group is ISubGroup)
                    {
                        foreach (var subg in (group as ISubGroup).Groups)
                        {
                            HandleGroup(subg);
                        }
                    }
                }

        }
        /// <summary>
        /// For each CanShowX bool on the group, finds the group's X config item and its wrapper,
        /// then binds the wrapper's control so that IsChecked and Visible follow CanShowX.
        /// </summary>
        private void HandleGroup(IConfigurationGroup group)
        {
            // Every matching property name starts with "CanShow", so the Substring below always
            // has at least that prefix to remove.
            var fnd1 = FindProperties(group);
            if (fnd1 != null && fnd1.Length > 0)
                foreach (var fnd in fnd1)
                {
                    // Substring(7) drops the seven-character "CanShow" prefix, e.g.
                    // "CanShowTimeout" becomes "Timeout", which is then looked up on the same
                    // group.
                    var cfgItem = FindCfgItemByName(group, fnd.Name.Substring(7));
                    if (cfgItem != null)
                    {
                        // Matches the wrapper whose view holds this very item using ==. Only
                        // wrappers built from this instance's controls are searched, so items
                        // without a control are skipped.
                        var fndCfgUC = Configuration.Find((w) => w.ControlView.Config == cfgItem);
                        if (fndCfgUC != null)
                        {
                            // formattingEnabled is true so the Format handler below runs.
                            // OnPropertyChanged pushes changes of the control's IsChecked back
                            // into the CanShowX property as they happen.
                            var b = new Binding("IsChecked", group, fnd.Name, true, DataSourceUpdateMode.OnPropertyChanged);
                            b.Format +=
                                (s, e) =>
                                {
                                    // Format receives the group's bool. A false CanShowX always
                                    // gives an unchecked control.
                                    if ((bool)e.Value == false) { e.Value = false; return; }

                                    // A true CanShowX still shows unchecked when the item has not
                                    // changed and the wrapper is not checked; otherwise the value
                                    // stays true. fndCfgUC is declared inside the loop, so each
                                    // handler uses its own wrapper.
                                    if ((fndCfgUC.ControlView.Config.HasChanged == false) && fndCfgUC.IsChecked == false) { e.Value = false; return; }
                                };
                            (fndCfgUC.UC as Control).DataBindings.Add(b);

                            // A second binding on the same CanShowX property drives the control's
                            // Visible.
                            var b2 = new Binding("Visible", group, fnd.Name, true, DataSourceUpdateMode.OnPropertyChanged);
                            b2.Format +=
                                (s, e) =>
                                {
                                    // Visible only when CanShowX is true and the item's
                                    // FilterLevel is at most
                                    // AppConstants.Configuration.ConfigFilterLevel; with level 2
                                    // and a filter of 1 the control is hidden, with a filter of 3
                                    // it shows.
                                    if (((bool)e.Value == true) && fndCfgUC.ControlView.Config.FilterLevel <= AppConstants.Configuration.ConfigFilterLevel) { e.Value = true; return; }
                                    e.Value = false;
                                };
                            (fndCfgUC.UC as Control).DataBindings.Add(b2);
                        }
                    }
                }
        }
        /// <summary>
        /// Returns the group's public bool properties whose names start with "CanShow"; an empty
        /// array when there are none.
        /// </summary>
        private PropertyInfo[] FindProperties(IConfigurationGroup group)
        {
            return Array.FindAll(group.GetType().GetProperties(),
                (w) =>
                {
                    // Both the type and the prefix must match, so a non-bool CanShow property is
                    // ignored and the (bool) casts in HandleGroup hold.
                    if (w.PropertyType == typeof(bool) &&
                        w.Name.StartsWith("CanShow")) return true;
                    return false;
                });
        }
        /// <summary>
        /// Finds the group property named exactly as given and returns its value as ConfigItemBase,
        /// or null when no such property exists.
        /// </summary>
        private ConfigItemBase FindCfgItemByName(IConfigurationGroup group, string name)
        {
            // Array.Find gives the first property with an exactly equal, case-sensitive name.
            var fnd2 = Array.Find(group.GetType().GetProperties(),
                (w) =>
                {
                    if (w.Name == name) return true;
                    return false;
                });
            if (fnd2 != null)
            {
                // The explicit cast throws if the property holds something that is not a
                // ConfigItemBase. A null value comes back as null, and HandleGroup then skips it.
                return (ConfigItemBase)fnd2.GetValue(group, null);
            }
            return null;
        }
    }
}
