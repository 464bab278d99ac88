/*
 * Builds the editable view of a ConfigurationCTS04Modelv116 model. Each settings item of the model
 * is paired with a control item, such as a text field, a numeric range, a combo of label/value
 * choices, a flag set, a schedule or a data-definition table, and all of them are exposed as one
 * list. The constructor first creates three device detectors, one per profile.
 * InitalizeConfiguration then fills the device-wide list and one list per profile, and finally
 * wires visibility through reflection: each group's bool CanShowX property is bound to the Visible
 * and IsChecked properties of the control for that group's item X. The combined list is built
 * lazily, once, and that binding step itself triggers the build.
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
        /// Holds the control items for one model instance. The lists are assigned only by
        /// InitalizeConfiguration, which runs only from the constructor, so another model needs
        /// another instance of this class.
        /// </summary>
        public class ConfigurationCTS04v116 : IConfigurationCTS04V
        {
            #region IConfigurationCTS04V Members
            /// <summary>
            /// Cache for Configuration. It is null until the getter first runs; after that the same
            /// list instance is returned every time, so its wrappers stay the ones the visibility
            /// bindings were attached to.
            /// </summary>
            List<IConfigItemVM> wholeConfiguration;
            /// <summary>
            /// Device-wide control items from InitDeviceCfg, kept in the order they were added.
            /// That order is also the order of the first part of Configuration.
            /// </summary>
            List<IConfigItemView> DeviceConfig;
            /// <summary>
            /// Exactly three lists. Index 0 holds profile 1, index 1 profile 2 and index 2 profile
            /// 3, matching the profileNum passed to GetProfileConfig and GetDetector.
            /// </summary>
            List<IConfigItemView>[] ProfileConfig;

            #region Selections

            /// <summary>
            /// An expression-bodied property, so each read builds a fresh array and each control
            /// gets its own choices. The stored value equals the number in the label; for example,
            /// the label 9600 stores 9600u.
            /// </summary>
            private ValueName<uint>[] Bauds => new List<ValueName<uint>>(){
                new ValueName<uint>("9600", 9600, "", true),
                new ValueName<uint>("19200", 19200, "", true),
                new ValueName<uint>("38400", 38400, "", true),
                new ValueName<uint>("57600", 57600, "", true),
                new ValueName<uint>("115200", 115200, "", true)}.ToArray();

            private ValueName<BaudRates>[] BaudRate => new List<ValueName<BaudRates>>(){
                new ValueName<BaudRates>("9600 bps", BaudRates.b9600, "", true),
                new ValueName<BaudRates>("19200 bps", BaudRates.b19200, "", true),
                new ValueName<BaudRates>("38400 bps", BaudRates.b38400, "", true),
                new ValueName<BaudRates>("57600 bps", BaudRates.b57600, "", true),
                new ValueName<BaudRates>("115200 bps", BaudRates.b115200, "", true)}.ToArray();

            private ValueName<StopBits>[] StopBit => new List<ValueName<StopBits>>(){
                new ValueName<StopBits>("1", StopBits.One, "", true),
                new ValueName<StopBits>("2", StopBits.Two, "", true)}.ToArray();

            private ValueName<Parities>[] Parity => new List<ValueName<Parities>>(){
                new ValueName<Parities>(Resources.ParzystośćBrak,Parities.NONE, "", true),
                new ValueName<Parities>(Resources.ParzystośćParzyste, Parities.Even, "", true),
                new ValueName<Parities>(Resources.ParzystośćNieparzyste, Parities.Odd, "", true)}.ToArray();

            private ValueName<DataBits>[] DataBit => new List<ValueName<DataBits>>(){
                new ValueName<DataBits>("7", DataBits.d7, "", true),
                new ValueName<DataBits>("8", DataBits.d8, "", true)}.ToArray();

            /// <summary>
            /// Four choices used by the DP and ZD structure modes of every profile. Each call
            /// returns a new array, so no two combos share one.
            /// </summary>
            private ValueName<StructOptions2>[] GetStructOptions()
            {
                return new ValueName<StructOptions2>[]
                {
                    new ValueName<StructOptions2>(Resources.Wyłączone, StructOptions2.Off, "", true),
                    new ValueName<StructOptions2>(Resources.Jednorazowo, StructOptions2.Once, "", true),
                    new ValueName<StructOptions2>(Resources.Zawsze, StructOptions2.Always, "", true),
                    new ValueName<StructOptions2>(Resources.PoSynchronizacji, StructOptions2.AfterSync, "", true),
                };
            }
            /// <summary>
            /// The same four base choices as GetStructOptions, plus three entries that OR PlumMode
            /// into Once, Always or AfterSync. One stored value therefore carries both the timing
            /// choice and the PlumMode flag. These three added entries are the only ones here that
            /// carry description texts.
            /// </summary>
            private ValueName<StructOptionsWithPlum>[] GetStructOptionsPlum()
            {
                return new ValueName<StructOptionsWithPlum>[]
                {
                    new ValueName<StructOptionsWithPlum>(Resources.Wyłączone, StructOptionsWithPlum.Off, "", true),
                    new ValueName<StructOptionsWithPlum>(Resources.Jednorazowo, StructOptionsWithPlum.Once, "", true),
                    new ValueName<StructOptionsWithPlum>(Resources.Zawsze, StructOptionsWithPlum.Always, "", true),
                    new ValueName<StructOptionsWithPlum>(Resources.PoSynchronizacji, StructOptionsWithPlum.AfterSync, "", true),
                    new ValueName<StructOptionsWithPlum>(Resources.JednorazowoUrządzeniaPLUM, StructOptionsWithPlum.Once | StructOptionsWithPlum.PlumMode, Resources.OpisOpcjiJednorazowoUrządzeniaPLUM, true),
                    new ValueName<StructOptionsWithPlum>(Resources.ZawszeUrządzeniaPLUM, StructOptionsWithPlum.Always | StructOptionsWithPlum.PlumMode, Resources.OpisOpcjiZawszeUrządzeniaPLUM, true),
                    new ValueName<StructOptionsWithPlum>(Resources.PoSynchronizacjiUrządzeniaPLUM, StructOptionsWithPlum.AfterSync | StructOptionsWithPlum.PlumMode, Resources.OpisOpcjiPoSynchronizacjiUrządzeniaPLUM, true)
                };
            }

            /// <summary>
            /// A three-choice list without AfterSync, used for the profile TimeMode combo. The
            /// names cross over: GetStructOptions2 returns StructOptions values, while
            /// GetStructOptions returns StructOptions2 values.
            /// </summary>
            private ValueName<StructOptions>[] GetStructOptions2()
            {
                return new ValueName<StructOptions>[]
                {
                    new ValueName<StructOptions>(Resources.Wyłączone, StructOptions.Off, "", true),
                    new ValueName<StructOptions>(Resources.Jednorazowo, StructOptions.Once, "", true),
                    new ValueName<StructOptions>(Resources.Zawsze, StructOptions.Always, "", true)
                };
            }
            #endregion

            /// <summary>
            /// The model given to the constructor, exposed through its IConfigurationCTS04
            /// interface. It is set only in the constructor, before the lists are built.
            /// </summary>
            public IConfigurationCTS04 Model { get; private set; }

            /// <summary>
            /// The detectors must exist before InitalizeConfiguration runs. GetProfileConfig passes
            /// GetDetector(profileNum) to the data-definition and DRO table controls while building
            /// them, so detectors created afterwards would leave those controls holding null. All
            /// three detectors use the same AppConstants.StopEvent and AppConstants.Invoker.
            /// </summary>
            public ConfigurationCTS04v116(ConfigurationCTS04Modelv116 cfg)
            {
                this.Detector1 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
                this.Detector2 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
                this.Detector3 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
                this.Model = cfg;
                this.InitalizeConfiguration(cfg);
            }

            /// <summary>
            /// Maps a profile number to its detector: 1, 2 and 3 give Detector1, Detector2 and
            /// Detector3. Any other byte, including 0, gives null. The definition lambdas in
            /// GetProfileConfig would then fail when they read Device, so profile numbers must stay
            /// within 1 to 3.
            /// </summary>
            private IDeviceDetector GetDetector(byte prof)
            {
                if (prof == 1)
                    return Detector1;
                if (prof == 2)
                    return Detector2;
                if (prof == 3)
                    return Detector3;
                return null;
            }
            public IDeviceDetector Detector1 { get; private set; }
            public IDeviceDetector Detector2 { get; private set; }
            public IDeviceDetector Detector3 { get; private set; }

            /// <summary>
            /// Concatenates the device items and the three profile lists, in that order, and wraps
            /// each view in a ConfigItemWrapper. It needs DeviceConfig and ProfileConfig to be set
            /// already, because List.AddRange throws on a null argument. For example, with 90
            /// device items and 40 items per profile, the result holds 210 wrappers and index 90 is
            /// the first profile-1 item.
            /// </summary>
            public List<IConfigItemVM> Configuration
            {
                get
                {
                    if (this.wholeConfiguration == null)
                    {
                        List<IConfigItemView> list2 = new List<IConfigItemView>();
                        list2.AddRange(this.DeviceConfig);
                        list2.AddRange(this.ProfileConfig[0]);
                        list2.AddRange(this.ProfileConfig[1]);
                        list2.AddRange(this.ProfileConfig[2]);
                        List<IConfigItemVM> configItemVM = new List<IConfigItemVM>();
                        foreach (IConfigItemView item in list2)
                            configItemVM.Add(new ConfigItemWrapper(item));
                        // The cache is stored only after the whole list is built. If wrapping
                        // throws, the field stays null and the next read builds the list again
                        // from the start.
                        this.wholeConfiguration = configItemVM;
                    }
                    return this.wholeConfiguration;
                }
            }

            /// <summary>
            /// Order matters. The device and profile lists must be filled before
            /// AddVisibilityBindings, which reads Configuration and so builds and caches the
            /// wrapper list from them. Anything added to these lists later never reaches
            /// Configuration.
            /// </summary>
            private void InitalizeConfiguration(ConfigurationCTS04Modelv116 cfg)
            {
                this.DeviceConfig = new List<IConfigItemView>(InitDeviceCfg(cfg));
                // Each profile list is built from its own profile section of the model, with the
                // matching number 1, 2 or 3. The same cfg is passed each time so that the channel
                // controls can reach the device-wide addresses.
                this.ProfileConfig = new List<IConfigItemView>[3] {
                    new List<IConfigItemView>(GetProfileConfig(cfg.Profile1, 1, cfg)),
                    new List<IConfigItemView>(GetProfileConfig(cfg.Profile2, 2, cfg)),
                    new List<IConfigItemView>(GetProfileConfig(cfg.Profile3, 3, cfg))};

                this.AddVisibilityBindings(cfg.ConfigurationParts);
            }

            /// <summary>
            /// Seven task choices, passed to Flags2UC for each schedule's Task item. Every call
            /// returns a fresh array, so the ten schedules do not share one.
            /// </summary>
            private ValueName<ScheduleTask>[] GetScheduleTasks()
            {
                return new ValueName<ScheduleTask>[]
                {
                    new ValueName<ScheduleTask>("SMS", ScheduleTask.SMS, Resources.WysłanieSMSOAktywacjiHarmonogramu, true),
                    new ValueName<ScheduleTask>(Resources.Profil1, ScheduleTask.Profile1, Resources.WykonanieProfiluNr1, true),
                    new ValueName<ScheduleTask>(Resources.Profil2, ScheduleTask.Profile2, Resources.WykonanieProfiluNr2, true),
                    new ValueName<ScheduleTask>(Resources.Profil3, ScheduleTask.Profile3, Resources.WykonanieProfiluNr3, true),
                    new ValueName<ScheduleTask>(Resources.KonfiguracjaFirmware, ScheduleTask.CfgFirmwareUpdate, Resources.OpisOpcjiKonfiguracjaFirmware, true),
                    new ValueName<ScheduleTask>("ONLINE", ScheduleTask.Online, Resources.OpisOpcjiONLINE, true),
                    new ValueName<ScheduleTask>("NTP", ScheduleTask.NTP, Resources.OpisOpcjiNTP, true)
                };
            }
            /// <summary>
            /// Three number choices. SMSNumFlagsUC receives them together with GetSMSNumbers in the
            /// same order: Num1 alongside SMSNumber1, Num2 alongside SMSNumber2 and Num3 alongside
            /// SMSNumber3.
            /// </summary>
            private ValueName<SMSActive>[] GetSMSActives()
            {
                return new ValueName<SMSActive>[]
                {
                    new ValueName<SMSActive>(Resources.Numer1, SMSActive.Num1, "", true),
                    new ValueName<SMSActive>(Resources.Numer2, SMSActive.Num2, "", true),
                    new ValueName<SMSActive>(Resources.Numer3, SMSActive.Num3, "", true)
                };
            }


            private ValueName<APNSelection>[] GetAPNs()
            {
                return new ValueName<APNSelection>[]
                {
                    new ValueName<APNSelection>(Resources.APNPodstawowy, APNSelection.APNPrimary, "", true),
                    new ValueName<APNSelection>(Resources.APNAlternatywny, APNSelection.APNSecondary, "", true),
                };
            }
            /// <summary>
            /// Each entry carries the model's APN1 or APN2 item itself, together with the
            /// APNSelection value and a fixed label, "APN 1" or "APN 2". It is called once per APN
            /// combo (online server, FTP, three SCADA targets and NTP), so each combo gets its own
            /// array.
            /// </summary>
            private ValueNameAPNCfg[] GetAPNs2(ConfigurationCTS04Modelv116 cfg)
            {
                return new ValueNameAPNCfg[]
                {
                    new ValueNameAPNCfg(cfg.General.GSM.APN1, APNSelection.APNPrimary, "APN 1"),
                    new ValueNameAPNCfg(cfg.General.GSM.APN2, APNSelection.APNSecondary, "APN 2")
                };
            }
            /// <summary>
            /// Collects the model's three SMS number items in order 1, 2, 3. The input and schedule
            /// controls use them to show which numbers a message goes to.
            /// </summary>
            private BytesValueConfigItem<string>[] GetSMSNumbers(ConfigurationCTS04Modelv116 cfg)
            {
                return new BytesValueConfigItem<string>[]
                {
                    cfg.General.CommunicationChannels.SMS.SMSNumber1,
                    cfg.General.CommunicationChannels.SMS.SMSNumber2,
                    cfg.General.CommunicationChannels.SMS.SMSNumber3
                };
            }
            /// <summary>
            /// Builds the device-wide items in a fixed order: GSM, RS GAZ2 port, protocol steps,
            /// online server, FTP, SCADA targets, time sync, two inputs, optical port, diagnostics
            /// and synchronization, configuration options, NTP, SMS numbers, and then ten
            /// schedules. Numeric items take (item, unit, minimum, maximum, ...), so each allowed
            /// range is set here. The order of the result is also the order of the first part of
            /// Configuration.
            /// </summary>
            private IConfigItemView[] InitDeviceCfg(ConfigurationCTS04Modelv116 cfg)
            {
                List<IConfigItemView> cfgView = new List<IConfigItemView>();
                cfgView.Add(new StringConfigItemV(cfg.General.GSM.APN1, 180));
                cfgView.Add(new StringConfigItemV(cfg.General.GSM.User1, 180));
                // The extra true argument is passed only to password items: both GSM passwords,
                // the FTP password and GMPass.
                cfgView.Add(new StringConfigItemV(cfg.General.GSM.Password1, 180, true));
                cfgView.Add(new StringConfigItemV(cfg.General.GSM.APN2, 180));
                cfgView.Add(new StringConfigItemV(cfg.General.GSM.User2, 180));
                cfgView.Add(new StringConfigItemV(cfg.General.GSM.Password2, 180, true));
                // The PIN item is created with a length argument of 4.
                cfgView.Add(new PinConfigItemV(cfg.General.GSM.Pin, 4));
                // Combo entries hold a label, the stored enum value, a description and a flag.
                // Widths come from AppConstants.Configuration.Simple.CmbCfgWidth unless a literal
                // width is given, as with the APN combos at 196 and the optical baud combo at 80.
                cfgView.Add(new CmbConfigItemView<eeNetworkMode>(cfg.General.GSM.NetworkMode, new ValueName<eeNetworkMode>[]{
                        new ValueName<eeNetworkMode>("Auto", eeNetworkMode.eNetworkMode_Auto, "Wybór automatyczny", true),
                        new ValueName<eeNetworkMode>("GSM", eeNetworkMode.eNetworkMode_GSM, "GSM", true),
                        new ValueName<eeNetworkMode>("CatM1", eeNetworkMode.eNetworkMode_CatM1, "CATM1", true),
                        new ValueName<eeNetworkMode>("Narrow band", eeNetworkMode.eNetworkMode_NB, "Narrow band", true)
                    }, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                cfgView.Add(new StringConfigItemV(cfg.General.GSM.ModemFirmwareVersion, 280));
                // RS GAZ2 settings
                cfgView.Add(new COMCfgUC(cfg.General.RSGAZ2.PortCfg.COMPort));
                cfgView.Add(new CmbConfigItemView<PowerUpModes>(cfg.General.RSGAZ2.PortPower.PowerUpMode, new ValueName<PowerUpModes>[]{
                        new ValueName<PowerUpModes>(Resources.Wyłączony, PowerUpModes.Off, "", true),
                        new ValueName<PowerUpModes>(Resources.NaCzasTrwaniaKomunikacji, PowerUpModes.DuringCommunication, "", true)
                    }, "", AppConstants.Configuration.Simple.CmbCfgWidth));

                // The power delay is given the range 0 to 60 s. The protocol timeout on the next
                // line starts at 1 s instead, so its range excludes zero.
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortPower.PowerDelay, "s", 0, 60, ""));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.Timeout, "s", 1, 60, ""));
                // GMSleep is given the range 0 to 10000 in ms, and Retries the range 0 to 5 with
                // no unit.
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.GMSleep, "ms", 0, 10000, ""));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.Retries, "", 0, 5, ""));
                // Protocols settings
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.KWDBStep, "", 1, 255, ""));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.DPStep, "", 1, 255, ""));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.ZDStep, "", 1, 255, ""));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.DROStep, "", 1, 255, ""));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.GasHour, "", 0, 23, ""));
                // The combo stores the Modbus function code itself. As in the Modbus standard,
                // 0x03 reads holding registers and 0x04 reads input registers.
                cfgView.Add(new CmbConfigItemView<ushort>(cfg.General.DataProtocols.Modbus.ModbusReadFunc, new ValueName<ushort>[]{
                        new ValueName<ushort>("(0x03)", 0x03, "ReadHoldingRegisters", true),
                        new ValueName<ushort>("(0x04)", 0x04, "ReadInputRegisters", true)
                    }, "", AppConstants.Configuration.Simple.CmbCfgWidth));

                //----------
                cfgView.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ServerOnline.APNSelection, GetAPNs2(cfg), "", 196));
                // The online server mode is a flag item with TCP and UDP choices. Its APN combo,
                // added just above, lists the model's two APN items through GetAPNs2.
                cfgView.Add(new Flags2UC<ServerMode>(cfg.General.CommunicationChannels.ServerOnline.Mode, new ValueName<ServerMode>[]{
                        new ValueName<ServerMode>("TCP", ServerMode.TCP, "", true),
                        new ValueName<ServerMode>("UDP", ServerMode.UDP, "", true)
                    }));
                // Both server ports are given the full ushort range, 0 to 65535, so every 16-bit
                // port number fits.
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.Port, "", 0, 65535, ""));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.PortUDP, "", 0, 65535, ""));
                // ActiveTime is limited to 5 to 90 minutes and SilentTime to 30 to 120 seconds.
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.ActiveTime, "min", 5, 90, ""));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.SilentTime, "s", 30, 120, ""));
                //----------
                cfgView.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.FTP.APNSelection, GetAPNs2(cfg), "", 196));
                // The FTP target is described by an APN choice (added just above), address, port,
                // user, password, path and a passive-mode switch, in that order.
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Address, 250));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.FTP.Port, "", 0, 65535, ""));
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.User, 200));
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Password, 200, true));
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Path, 300));
                cfgView.Add(new BoolConfigItemV(cfg.General.CommunicationChannels.FTP.PassiveMode, Resources.Włączony));
                //----------
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.SilentTimeConnection, "s", 0, 600, ""));
                // There are three SCADA targets, each an APN choice, an IP address and a port.
                // GetProfileConfig later hands these same model IP and port items to
                // ChannelsAddressesFlagsUC in every profile. SilentTimeConnection, just above, is
                // given the range 0 to 600 s.
                cfgView.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection1, GetAPNs2(cfg), "", 196));
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress1, 180));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port1, "", 0, 65535, ""));
                cfgView.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection2, GetAPNs2(cfg), "", 196));
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress2, 180));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port2, "", 0, 65535, ""));
                cfgView.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection3, GetAPNs2(cfg), "", 196));
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress3, 180));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port3, "", 0, 65535, ""));
                //----------
                cfgView.Add(new CmbConfigItemView<TimeSyncMode>(cfg.General.Time.General.TimeSyncMode, new ValueName<TimeSyncMode>[]{
                        new ValueName<TimeSyncMode>(Resources.TrybSynchroBrak, TimeSyncMode.NONE, "", true),
                        new ValueName<TimeSyncMode>(Resources.TrybSynchroZCTS04DoRSGAZ2, TimeSyncMode.CTS04ToRSGAZ2, "", true),
                        new ValueName<TimeSyncMode>(Resources.TrybSynchroZRSGAZ2DoCTS04, TimeSyncMode.RSGAZ2ToCTS04, "", true)
                    }, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // GMUser and GMPass follow the time sync mode combo and precede the summer time
                // combo in the list.
                cfgView.Add(new StringConfigItemV(cfg.General.Time.General.GMUser, 180));
                cfgView.Add(new StringConfigItemV(cfg.General.Time.General.GMPass, 180, true));
                cfgView.Add(new CmbConfigItemView<TimeOptions>(cfg.General.Time.General.SummerTimeMode, new ValueName<TimeOptions>[]{
                        new ValueName<TimeOptions>(Resources.SynchroCzasuWyłączona, TimeOptions.Off, "", true),
                        new ValueName<TimeOptions>(Resources.SynchroCzasuAutomatycznaZmiana, TimeOptions.AutoChange, Resources.OpisOpcjiSynchroCzasuAutomatycznaZmiana, true),
                        new ValueName<TimeOptions>(Resources.SynchroCzasuCzasZimowy, TimeOptions.WinterTime, Resources.OpisOpcjiSynchroCzasuCzasZimowy, true)
                    }, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // Inputs 1 and 2 each add four items in the same order: alarm mode, SMS target
                // flags, SMS text and debounce time.
                cfgView.Add(new InputAlarmConfigItem2V(cfg.General.Inputs.Input1.AlarmMode));

                // Each input and each schedule gets new arrays from GetSMSActives and
                // GetSMSNumbers. The number items inside those arrays are read from the same model
                // properties every time.
                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Inputs.Input1.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new StringConfigItemV(cfg.General.Inputs.Input1.SMSText, 250));
                // Debounce time is given the range 0 to 99 with the unit "min".
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.Inputs.Input1.DebounceTime, "min", 0, 99, ""));
                cfgView.Add(new InputAlarmConfigItem2V(cfg.General.Inputs.Input2.AlarmMode));
                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Inputs.Input2.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new StringConfigItemV(cfg.General.Inputs.Input2.SMSText, 250));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.Inputs.Input2.DebounceTime, "min", 0, 99, ""));
                //----------
                cfgView.Add(new CmbConfigItemView<uint>(cfg.General.General.Opto.OptoBaud, this.Bauds, Resources.BitówNaSekundę, 80));
                // The stored value is the number paired with each label: 0 for the first entry,
                // then 1, 5, 15, 30, 60, 180, 720, 1440 and 4320.
                cfgView.Add(new CmbConfigItemView<ushort>(cfg.General.General.Opto.OptoGazSleepTime, new ValueName<ushort>[]{
                        new ValueName<ushort>(Resources.UśpienieNigdy, 0, "", true),
                        new ValueName<ushort>(Resources.UśpieniePo1Minucie, 1, "", true),
                        new ValueName<ushort>(Resources.UśpieniePo5Minutach, 5, "", true),
                        new ValueName<ushort>(Resources.UśpieniePo15Minutach, 15, "", true),
                        new ValueName<ushort>(Resources.UśpieniePo30Minutach, 30, "", true),
                        new ValueName<ushort>(Resources.UśpieniePo60Minutach, 60, "", true),
                        new ValueName<ushort>(Resources.UśpieniePo3Godzinach, 180, "", true),
                        new ValueName<ushort>(Resources.UśpieniePo12Godzinach, 720, "", true),
                        new ValueName<ushort>(Resources.UśpieniePo24Godzinach, 1440, "", true),
                        new ValueName<ushort>(Resources.UśpieniePo3Dniach, 4320, "", true)}, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // Alarms and events use the same control type, each bound to its own diagnostics
                // item.
                cfgView.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.AlarmsMode));
                cfgView.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.EventsMode));
                // The device state, the read start mode and the pair reaction combos each give
                // every choice a resource description alongside its label.
                cfgView.Add(new CmbConfigItemView<DeviceStateMode>(cfg.General.General.Synchronization.DeviceMode, new ValueName<DeviceStateMode>[]{
                        new ValueName<DeviceStateMode>(Resources.StanWyłączone, DeviceStateMode.Off, Resources.OpisOpcjiStanWyłączone, true),
                        new ValueName<DeviceStateMode>(Resources.StanWłączone, DeviceStateMode.OnAlways, Resources.OpisOpcjiUrządzenieWłączone, true),
                        new ValueName<DeviceStateMode>(Resources.StanWłączonePoSynchronizacji, DeviceStateMode.OnAfterSync, Resources.OpisOpcjiStanWłączonePoSynchronizacji, true)
                    }, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                cfgView.Add(new CmbConfigItemView<ReadMode>(cfg.General.General.Synchronization.ReadStartMode, new ValueName<ReadMode>[]{
                        new ValueName<ReadMode>(Resources.TrybOdczytuMomentSynchronizacji, ReadMode.NOW, Resources.OpisOpcjiTrybOdczytuMomentSynchronizacji, true),
                        new ValueName<ReadMode>(Resources.TrybOdczytuOstatniaGodzina, ReadMode.LastHour, Resources.OpisOpcjiTrybOdczytuOstatniaGodzina, true),
                        new ValueName<ReadMode>(Resources.TrybOdczytuOstatniaDobaGazownicza, ReadMode.LastGasDay, Resources.OpisOpcjiTrybOdczytuOstatniaDobaGazownicza, true),
                        new ValueName<ReadMode>(Resources.TrybOdczytuOstatniMiesiącGazowniczy, ReadMode.MonthBegin, Resources.OpisOpcjiTrybOdczytuOstatniMiesiącGazowniczy, true),
                        new ValueName<ReadMode>(Resources.TrybOdczytuOkreślonaLiczbaDniWstecz, ReadMode.Last_X_GasDays, Resources.OpisOpcjiTrybOdczytuOkreślonaLiczbaDniWstecz, true)
                    }, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // ReadLastDays is given the range 0 to 31, with the resource Dni as its unit.
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.General.Synchronization.ReadLastDays, Resources.Dni, 0, 31, ""));
                cfgView.Add(new CmbConfigItemView<SynchReaction>(cfg.General.General.Synchronization.PairMode, new ValueName<SynchReaction>[]{
                        new ValueName<SynchReaction>(Resources.ReakcjaSynchroNormalnaPraca, SynchReaction.NormalWork, Resources.OpisOpcjiReakcjaSynchroNormalnaPraca, true),
                        new ValueName<SynchReaction>(Resources.ReakcjaSynchroPonowneParowanieUrządzenia, SynchReaction.PairAgain, Resources.OpisOpcjiReakcjaSynchroPonowneParowanieUrządzenia, true),
                        new ValueName<SynchReaction>(Resources.ReakcjaSynchroPrzerwaniePracy, SynchReaction.Stop, Resources.OpisOpcjiReakcjaSynchroPrzerwaniePracy, true)
                    }, "", AppConstants.Configuration.Simple.CmbCfgWidth));

                // EconomyModeActive and SendConfigToFtp are boolean switches that share the same
                // Włączony resource text.
                cfgView.Add(new BoolConfigItemV(cfg.General.General.Diagnostics.EconomyModeActive, Resources.Włączony));

                cfgView.Add(new BoolConfigItemV(cfg.General.General.Configuration.SendConfigToFtp, Resources.Włączony));

                // CfgVer is shown through ConfigItemROV with a width of 80. It is the only item of
                // that control type in this file.
                cfgView.Add(new ConfigItemROV<ushort>(cfg.General.General.Configuration.CfgVer, 80));
                // The labels and descriptions of this combo are inline string literals rather than
                // resources, unlike most other combos here.
                cfgView.Add(new CmbConfigItemView<eeUnsentDataMode>(cfg.General.General.Configuration.UnsentDataMode, new ValueName<eeUnsentDataMode>[]{
                        new ValueName<eeUnsentDataMode>("Zachowaj wszystko", eeUnsentDataMode.eUnsentDataMode_StoreAll, "Zachowaj niewysłane dane w całości", true) ,
                        new ValueName<eeUnsentDataMode>("Zachowaj tylko niewysłane", eeUnsentDataMode.eUnsentDataMode_StoreOnlyUnsent, "Zachowaj tylko dane, które nie zostały wysłane mimo niedokończonej sesji wysyłania", true) ,
                        new ValueName<eeUnsentDataMode>("Usuń", eeUnsentDataMode.eUnsentDataMode_Delete, "Usuń dane", true)
                    }, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // NTP uses its own APN choice and address. MinimumTimeDifference is given the
                // range 5 to 300 s.
                cfgView.Add(new CmbConfigItemView<APNSelection>(cfg.General.Time.NTP.APNSelection, GetAPNs2(cfg), "", 196));
                cfgView.Add(new StringConfigItemV(cfg.General.Time.NTP.NTPAddress, 180));
                cfgView.Add(new ValueNumConfigItemV<ushort>(cfg.General.Time.General.MinimumTimeDifference, "s", 5, 300, ""));

                // The three SMS number items that GetSMSNumbers returns are also editable here as
                // plain text fields, 180 wide.
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber1, 180));
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber2, 180));
                cfgView.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber3, 180));

                // Each of the ten schedules adds three items in the same order: schedule, task
                // flags and SMS number flags. Schedule n's items therefore directly follow
                // schedule n−1's.
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule1.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule1.Task, GetScheduleTasks()));
                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule1.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule2.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule2.Task, GetScheduleTasks()));
                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule2.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule3.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule3.Task, GetScheduleTasks()));

                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule3.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule4.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule4.Task, GetScheduleTasks()));

                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule4.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule5.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule5.Task, GetScheduleTasks()));

                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule5.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule6.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule6.Task, GetScheduleTasks()));

                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule6.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule7.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule7.Task, GetScheduleTasks()));

                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule7.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule8.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule8.Task, GetScheduleTasks()));

                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule8.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule9.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule9.Task, GetScheduleTasks()));

                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule9.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                cfgView.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule10.Schedule));
                cfgView.Add(new Flags2UC<ScheduleTask>(cfg.General.Schedules.Schedule10.Task, GetScheduleTasks()));

                cfgView.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule10.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
                // The array is copied into DeviceConfig by InitalizeConfiguration.
                return cfgView.ToArray();
            }

            /// <summary>
            /// Builds the items of one profile from profCfg. profileNum (1 to 3) selects the
            /// detector and is passed on to the table controls. cfg supplies the device-wide SMS
            /// numbers, SCADA addresses and ports used by the channel control. It is called three
            /// times with the same cfg, once per profile.
            /// </summary>
            private IConfigItemView[] GetProfileConfig(ProfileConfiguration15 profCfg, byte profileNum, ConfigurationCTS04Modelv116 cfg)
            {
                List<IConfigItemView> cfgView = new List<IConfigItemView>();
                // DP and ZD use the four-choice list, MomentaryMode the list with PlumMode
                // entries, and TimeMode the three-choice list.
                cfgView.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.DPMode, GetStructOptions()));
                cfgView.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.ZDMode, GetStructOptions()));
                cfgView.Add(new CmbConfigItemView<StructOptionsWithPlum>(profCfg.GazModem.Structures.MomentaryMode, GetStructOptionsPlum()));
                cfgView.Add(new CmbConfigItemView<StructOptions>(profCfg.GazModem.Structures.TimeMode, GetStructOptions2()));
                //M1 or M2
                cfgView.Add(new CmbConfigItemView<CurrentGM2DataMode>(profCfg.GazModem.CurrentDataGM2.CurrentDataMode, new ValueName<CurrentGM2DataMode>[]{
                        new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2Wyłączone, CurrentGM2DataMode.Off, "", true),
                        new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2JednorazowoGM1, CurrentGM2DataMode.Once | CurrentGM2DataMode.GazModem1Mode, "", true),
                        new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2JednorazowoGM2, CurrentGM2DataMode.Once, "", true),
                        new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2ZawszeGM1, CurrentGM2DataMode.Always | CurrentGM2DataMode.GazModem1Mode, "", true),
                        new ValueName<CurrentGM2DataMode>(Resources.TrybDanychGM2ZawszeGM2, CurrentGM2DataMode.Always, "", true)}, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // The last argument is a lambda, so the definition source is looked up each time
                // the control calls it, using the mode's value at that moment. When bit 0x80 of
                // CurrentDataMode is clear, it returns the detector device's DPDefinition; when
                // the bit is set, it returns an empty DPHelper array. For example, a value of 0x81
                // has bit 0x80 set and yields no definitions.
                cfgView.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.CurrentDataGM2.CurrentDataDefinition, profCfg.GazModem.CurrentDataGM2.CurrentDataMode, GetDetector(profileNum), profileNum, Resources.IndeksPoczątkowy, Resources.Ilość, 10,
                    () => ((int)profCfg.GazModem.CurrentDataGM2.CurrentDataMode.Value & 0x80) != 0x80 ? GetDetector(profileNum).Device.DPDefinition : new DPHelper[0]));

                // There are three DRO choices. Two of them share FromTime, and one of those also
                // ORs in GazModem1Mode.
                cfgView.Add(new CmbConfigItemView<DROGM2Mode>(profCfg.GazModem.DRODataGM2.DROMode, new ValueName<DROGM2Mode>[]{
                        new ValueName<DROGM2Mode>(Resources.TrybDROGM2Wyłączone, DROGM2Mode.Off, "", true),
                        new ValueName<DROGM2Mode>(Resources.TrybDROGM2OdWybranejDatyGM1, DROGM2Mode.FromTime | DROGM2Mode.GazModem1Mode, "", true),
                        new ValueName<DROGM2Mode>(Resources.TrybDROGM2OdWybranejDatyGM2, DROGM2Mode.FromTime, "", true)}, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // SampleIdx is given the full uint range, 0 to uint.MaxValue.
                cfgView.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.DRODataGM2.SampleIdx, "", 0, uint.MaxValue, ""));
                // The start time uses the .NET custom format "yyyy-MM-dd HH:mm", which shows the
                // date and time to the minute.
                cfgView.Add(new GMTimeConfigItemV(profCfg.GazModem.DRODataGM2.StartTime, "yyyy-MM-dd HH:mm"));
                // The DRO table receives the profile number, that profile's detector and the
                // DROMode item, alongside the index list it edits.
                cfgView.Add(new DROTableConfigItem2V(profCfg.GazModem.DRODataGM2.DROIndexesToRead, profileNum, GetDetector(profileNum), profCfg.GazModem.DRODataGM2.DROMode));
                cfgView.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.DRODataGM2.MaxReadSamples, "", 1, 65535, ""));

                // Four DRD choices. Two of them OR GazModem1Mode into FromTime, and one of those
                // also adds Rows0Columns1.
                cfgView.Add(new CmbConfigItemView<DDGM3Mode>(profCfg.GazModem.DRDDataGM3.DRDMode, new ValueName<DDGM3Mode>[]{
                        new ValueName<DDGM3Mode>(Resources.TrybDDGM3Wyłączone, DDGM3Mode.Off, "", true),
                        new ValueName<DDGM3Mode>(Resources.TrybDDGM3OdWybranejDatyGM1Wierszami, DDGM3Mode.FromTime | DDGM3Mode.GazModem1Mode, "", true),
                        new ValueName<DDGM3Mode>(Resources.TrybDDGM3OdWybranejDatyGM1Kolumnami, DDGM3Mode.FromTime | DDGM3Mode.GazModem1Mode | DDGM3Mode.GazModem1Mode | DDGM3Mode.Rows0Columns1, "", true),
                        new ValueName<DDGM3Mode>(Resources.TrybDDGM3OdWybranejDatyGM3, DDGM3Mode.FromTime, "", true)}, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // DRDTime uses the date-only format "yyyy-MM-dd".
                cfgView.Add(new GMTimeConfigItemV(profCfg.GazModem.DRDDataGM3.DRDTime, "yyyy-MM-dd"));
                cfgView.Add(new ValueNumConfigItemV<UInt32>(profCfg.GazModem.DRDDataGM3.SampleIdx, "", 0, uint.MaxValue, ""));
                // The same 0x80 bit test as above, applied to DRDMode. When the bit is clear it
                // selects DDGM3Oefinition; when set, DDGM1Oefinition. Unlike the current-data
                // case, both branches read the detector's Device, so Device is needed for every
                // mode value.
                cfgView.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.DRDDataGM3.ElementsToGet, profCfg.GazModem.DRDDataGM3.DRDMode, GetDetector(profileNum), profileNum, Resources.IndeksPoczątkowy, Resources.Ilość, 10,
                    () => ((int)profCfg.GazModem.DRDDataGM3.DRDMode.Value & 0x80) != 0x80 ? GetDetector(profileNum).Device.DDGM3Oefinition : GetDetector(profileNum).Device.DDGM1Oefinition));

                // Four event choices, labelled with resource strings.
                cfgView.Add(new CmbConfigItemView<Ev3Mode>(profCfg.GazModem.EventsGM3.EventsMode, new ValueName<Ev3Mode>[]{
                        new ValueName<Ev3Mode>(Resources.TrybGM3Wyłączone, Ev3Mode.Off, "", true),
                        new ValueName<Ev3Mode>(Resources.TrybGM3OdUnikalnegoIndeksuGM3, Ev3Mode.FromIdxGM3, "", true),
                        new ValueName<Ev3Mode>(Resources.TrybGM3OstatnichNZdarzeńGM2, Ev3Mode.Last_n_EventsGM2, "", true),
                        new ValueName<Ev3Mode>(Resources.TrybGM3OstatnichNZdarzeńGM1, Ev3Mode.Last_n_EventsGM1, "", true)}, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // EventsToRead is given the range 0 to 65535, and StartIdx the full uint range.
                cfgView.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.EventsGM3.EventsToRead, "", 0, 65535, ""));
                cfgView.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.EventsGM3.StartIdx, "", 0, uint.MaxValue, ""));
                // ReadOpenEvents is a boolean switch labelled with the Doczytuj resource.
                cfgView.Add(new BoolConfigItemV(profCfg.GazModem.EventsGM3.ReadOpenEvents, Resources.Doczytuj));

                // Three momentary-data choices, labelled with resource strings.
                cfgView.Add(new CmbConfigItemView<DRCDataGM3Mode>(profCfg.GazModem.MomentaryDataGM3.Mode, new ValueName<DRCDataGM3Mode>[]{
                        new ValueName<DRCDataGM3Mode>(Resources.TrybGM3Wyłączone, DRCDataGM3Mode.Off, "", true),
                        new ValueName<DRCDataGM3Mode>(Resources.TrybGM3OdIndeksu, DRCDataGM3Mode.FromIdx, "", true),
                        new ValueName<DRCDataGM3Mode>(Resources.TrybGM3OdWybranejDaty, DRCDataGM3Mode.FromTime, "", true)}, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // The momentary time uses the format "yyyy-MM-dd HH:mm:ss", which shows seconds,
                // unlike the other two time items.
                cfgView.Add(new GMTimeConfigItemV(profCfg.GazModem.MomentaryDataGM3.Time, "yyyy-MM-dd HH:mm:ss"));
                cfgView.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.MomentaryDataGM3.SampleIdx, "", 0, uint.MaxValue, ""));
                // This lambda ignores the mode and always returns DCHWGM3Oefinition from the
                // detector's device.
                cfgView.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.MomentaryDataGM3.ElementsToGet, profCfg.GazModem.MomentaryDataGM3.Mode, GetDetector(profileNum), profileNum, Resources.IndeksPoczątkowy, Resources.Ilość, 10,
                    () => GetDetector(profileNum).Device.DCHWGM3Oefinition));
                // MaxSamplesToRead is given the range 1 to 65535, which excludes 0.
                cfgView.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.MomentaryDataGM3.MaxSamplesToRead, "", 1, 65535, ""));
                //----
                cfgView.Add(new DataDefinitionConfigItemV2(profCfg.Modbus.ModbusDataDefinition, null, GetDetector(profileNum), profileNum, Resources.RejestrPoczątkowy, Resources.Ilość, 80));

                // The profile's communication channel is a flag item with TCP, UDP and FTP
                // choices. The next control also receives this same item.
                cfgView.Add(new Flags2UC<CommChannel>(profCfg.General.CommunicationChannel, new ValueName<CommChannel>[]{
                        new ValueName<CommChannel>("TCP", CommChannel.TCP, "", true),

                        new ValueName<CommChannel>("UDP", CommChannel.UDP, "", true),
                        new ValueName<CommChannel>("FTP", CommChannel.FTP, "", true)}));
                // Receives the active channel choices, the profile's CommunicationChannel item and
                // three arrays read from the device-wide model: SMS numbers, SCADA IP addresses
                // and SCADA ports, each in order 1, 2, 3. The n-th address and the n-th port are
                // the same items that InitDeviceCfg shows for SCADA target n.
                cfgView.Add(new ChannelsAddressesFlagsUC<ActiveChannels>(profCfg.General.ActiveChannels, new ValueName<ActiveChannels>[]{
                        new ValueName<ActiveChannels>("NOT SUPPORTED", ActiveChannels.CSD_1, "", true),
                        new ValueName<ActiveChannels>("NOT SUPPORTED", ActiveChannels.CSD_2, "", true),
                        new ValueName<ActiveChannels>("NOT SUPPORTED", ActiveChannels.CSD_3, "", true),
                        new ValueName<ActiveChannels>("TCP 1", ActiveChannels.TCP_1, "", true),
                        new ValueName<ActiveChannels>("TCP 2", ActiveChannels.TCP_2, "", true),
                        new ValueName<ActiveChannels>("TCP 3", ActiveChannels.TCP_3, "", true),
                        new ValueName<ActiveChannels>("UDP 1", ActiveChannels.UDP_1, "", true),
                        new ValueName<ActiveChannels>("UDP 2", ActiveChannels.UDP_2, "", true),
                        new ValueName<ActiveChannels>("UDP 3", ActiveChannels.UDP_3, "", true),
                    }, profCfg.General.CommunicationChannel
                    ,
                    new BytesValueConfigItem<string>[]
                    {
                        cfg.General.CommunicationChannels.SMS.SMSNumber1,
                        cfg.General.CommunicationChannels.SMS.SMSNumber2,
                        cfg.General.CommunicationChannels.SMS.SMSNumber3,
                    },
                    new BytesValueConfigItem<string>[]
                    {
                        cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress1,
                        cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress2,
                        cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress3,
                    },
                    new BytesValueConfigItem<ushort>[]{
                        cfg.General.CommunicationChannels.ScadaTCPUDP.Port1,
                        cfg.General.CommunicationChannels.ScadaTCPUDP.Port2,
                        cfg.General.CommunicationChannels.ScadaTCPUDP.Port3}));
                // The read data type offers three choices: none, GazModem and Modbus.
                cfgView.Add(new CmbConfigItemView<ReadDataMode>(profCfg.General.ReadDataType, new ValueName<ReadDataMode>[]{
                        new ValueName<ReadDataMode>(Resources.TrybOdczytuBrak, ReadDataMode.NONE, "", true),
                        new ValueName<ReadDataMode>(Resources.TrybOdczytuGazModem, ReadDataMode.GazModem, "", true),
                        new ValueName<ReadDataMode>(Resources.TrybOdczytuModbus, ReadDataMode.Modbus, "", true)}, "", AppConstants.Configuration.Simple.CmbCfgWidth));
                // The last items of each profile are the device address and the question-frame
                // switch. The switch is labelled with the Wysyłaj resource.
                cfgView.Add(new GMAddressConfigItemV(profCfg.General.DeviceAddress));
                cfgView.Add(new BoolConfigItemV(profCfg.General.IncludeQuestionFrames, Resources.Wysyłaj));
                return cfgView.ToArray();
            }
            /// <summary>
            /// Each part is cast to ISubGroup, so a part that is not one throws
            /// InvalidCastException. The method walks each part's groups and one level of their
            /// subgroups; a group nested any deeper gets no bindings. A group is handled before its
            /// own subgroups.
            /// </summary>
            private void AddVisibilityBindings(IConfigurationPart[] parts)
            {
                foreach (var part in parts)
                    foreach (var item in ((ISubGroup)part).Groups)
                    {
                        this.HandleGroup(item);
                        if (item is ISubGroup)
                            foreach (var subItem in (item as ISubGroup).Groups)
                                this.HandleGroup(subItem);
                    }
            }
            /// <summary>
            /// Binds, for one group, each CanShowX property to the control of the group's item X.
            /// It relies on FindProperties to find the switches, on FindCfgItemByName to resolve X,
            /// and on Configuration to find the matching wrapper.
            /// </summary>
            private void HandleGroup(IConfigurationGroup group)
            {
                // A group with no CanShow properties gets no bindings and is left unchanged.
                PropertyInfo[] visibleProperties = this.FindProperties(group);
                if (visibleProperties == null || visibleProperties.Length <= 0)
                    return;
                foreach (PropertyInfo fi in visibleProperties)
                {
                    // Substring(7) strips the seven characters of the "CanShow" prefix, so
                    // CanShowPort becomes Port. The group needs a property with exactly that name;
                    // if none exists, the result is null and that switch is skipped.
                    ConfigItemBase foundConfigItem = this.FindCfgItemByName(group, fi.Name.Substring(7));
                    if (foundConfigItem != null)
                    {
                        // Matches by reference against each wrapper's Config. The first read of
                        // Configuration here is what builds and caches the wrapper list, so the
                        // bound controls are the same ones Configuration returns later. A config
                        // item not placed in any list yields null and is skipped.
                        IConfigItemVM foundedConfigUserControl = this.Configuration.Find((w => w.ControlView.Config == foundConfigItem));

                        if (foundedConfigUserControl != null)
                        {
                            // The Format handler runs on the way from the group property to the
                            // control. If CanShow is false, the control is unchecked. If it is
                            // true, the control stays checked unless the item has not changed and
                            // the wrapper is not already checked. For example: true, unchanged and
                            // unchecked gives false; true and changed gives true; true, unchanged
                            // and checked gives true.
                            Binding binding1 = new Binding("IsChecked", group, fi.Name, true, DataSourceUpdateMode.OnPropertyChanged);
                            binding1.Format += (s, e) =>
                                {
                                    if (!(bool)e.Value)
                                    {
                                        e.Value = false;
                                        return;
                                    }
                                    if (!foundedConfigUserControl.ControlView.Config.HasChanged && !foundedConfigUserControl.IsChecked)
                                        e.Value = false;
                                };
                            (foundedConfigUserControl.UC as Control).DataBindings.Add(binding1);
                            // Visible is true only when CanShow is true and the item's FilterLevel
                            // is at most AppConstants.Configuration.ConfigFilterLevel. For
                            // example, with the filter level at 1, an item of level 2 stays hidden
                            // even when CanShow is true. The level is read each time the binding
                            // formats, not once.
                            Binding binding2 = new Binding("Visible", group, fi.Name, true, DataSourceUpdateMode.OnPropertyChanged);
                            binding2.Format += (s, e) =>
                            {
                                if ((bool)e.Value && foundedConfigUserControl.ControlView.Config.FilterLevel <= AppConstants.Configuration.ConfigFilterLevel)
                                {
                                    e.Value = true;
                                    return;
                                }
                                e.Value = false;
                            };
                            (foundedConfigUserControl.UC as Control).DataBindings.Add(binding2);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the public bool properties of the group's runtime type whose names begin
            /// with "CanShow". It returns an empty array when there are none, which makes
            /// HandleGroup return early.
            /// </summary>
            private PropertyInfo[] FindProperties(IConfigurationGroup group)
            {
                return Array.FindAll<PropertyInfo>(group.GetType().GetProperties(), (Predicate<PropertyInfo>)(w =>
                {
                    if (w.PropertyType == typeof(bool) && w.Name.StartsWith("CanShow"))
                        return true;
                    return false;
                }));
            }

            /// <summary>
            /// Looks for an exact, case-sensitive name match among the group's public properties.
            /// The first match's value is cast to ConfigItemBase, which throws if the property
            /// holds another type and gives null if it holds null. No match returns null.
            /// </summary>
            private ConfigItemBase FindCfgItemByName(IConfigurationGroup group, string name)
            {
                PropertyInfo fi = Array.Find<PropertyInfo>(group.GetType().GetProperties(), (Predicate<PropertyInfo>)(w =>
                {
                    if (w.Name == name)
                        return true;
                    return false;
                }));
                if (fi != (PropertyInfo)null)
                    return (ConfigItemBase)fi.GetValue((object)group, null);
                return (ConfigItemBase)null;
            }
            #endregion
        }
    }
