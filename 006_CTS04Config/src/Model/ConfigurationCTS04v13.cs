/*
 * Turns a version 13 CTS04 configuration model into the list of editable items the settings screen
 * shows. The constructor creates three device detectors, then builds the device-wide items and one
 * item set for each of the three profiles. Last, it wires each control's visibility by reflection.
 * For every bool "CanShow…" property of a configuration group, it finds the group property with
 * the rest of that name, looks up the matching wrapped item in Configuration, and binds the
 * control's Visible to the flag. Configuration concatenates all items into wrappers on first read
 * and caches them, so the item lists must be complete before that first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using EvmeLix;
using System.Reflection;
using CTS04Config.Model.v14;
using CTS04Config.Configuration.ConfigControls.Base;

namespace CTS04Config.Model
{
	public class ConfigurationCTS04v13 : IConfigurationCTS04V
	{
		/// <summary>
		/// Null until Configuration is first read; after that it holds the same wrapper list for
		/// the life of the object.
		/// </summary>
		List<IConfigItemVM> wholeConfiguration;
		/// <summary>
		/// Device-wide items in the order InitDeviceCfg adds them.
		/// </summary>
		List<IConfigItemView> DeviceConfig;
		/// <summary>
		/// Always three lists: index 0, 1 and 2 hold the items of profiles 1, 2 and 3.
		/// </summary>
		List<IConfigItemView>[] ProfileConfig;

		/// <summary>
		/// Builds a new array on every read; plain uint rates for the opto baud combo, while
		/// BaudRate below casts the same five numbers to BaudRates for the RS-GAZ2 port.
		/// </summary>
		private ValueName<uint>[] Bauds
		{
			get
			{
				return new List<ValueName<uint>>() { new ValueName<uint>("9600", 9600), new ValueName<uint>("19200", 19200), new ValueName<uint>("38400", 38400), new ValueName<uint>("57600", 57600), new ValueName<uint>("115200", 115200) }.ToArray();
			}
		}

		private ValueName<BaudRates>[] BaudRate
		{
			get
			{
				return new List<ValueName<BaudRates>>() { new ValueName<BaudRates>("9600 bps", (BaudRates)9600), new ValueName<BaudRates>("19200 bps", (BaudRates)19200), new ValueName<BaudRates>("38400 bps", (BaudRates)38400), new ValueName<BaudRates>("57600 bps", (BaudRates)57600), new ValueName<BaudRates>("115200 bps", (BaudRates)115200) }.ToArray();
			}
		}

		/// <summary>
		/// Enum values come from numeric casts, so the numbers here must match the StopBits
		/// definition; DataBit and Parity below follow the same pattern (7/8 and 0/1/2).
		/// </summary>
		private ValueName<StopBits>[] StopBit
		{
			get
			{
				return new List<ValueName<StopBits>>() { new ValueName<StopBits>("1", (StopBits)1), new ValueName<StopBits>("2", (StopBits)2) }.ToArray();
			}
		}

		private ValueName<Parities>[] Parity
		{
			get
			{
				return new List<ValueName<Parities>>() { new ValueName<Parities>("Brak", (Parities)0), new ValueName<Parities>("Parzyste", (Parities)1), new ValueName<Parities>("Nieparzyste", (Parities)2) }.ToArray();
			}
		}

		private ValueName<DataBits>[] DataBit
		{
			get
			{
				return new List<ValueName<DataBits>>() { new ValueName<DataBits>("7", (DataBits)7), new ValueName<DataBits>("8", (DataBits)8) }.ToArray();
			}
		}

		/// <summary>
		/// Four options including AfterSync, typed StructOptions2. The method names cross the enum
		/// names: this one serves StructOptions2 combos and GetStructOptions2 serves StructOptions.
		/// </summary>
		private ValueName<StructOptions2>[] GetStructOptions()
		{
			return new ValueName<StructOptions2>[]
			{
				new ValueName<StructOptions2>("Wyłączone", StructOptions2.Off),
				new ValueName<StructOptions2>("Jednorazowo", StructOptions2.Once),
				new ValueName<StructOptions2>("Zawsze", StructOptions2.Always),
				new ValueName<StructOptions2>("Po synchronizacji", StructOptions2.AfterSync)
			};
		}
		/// <summary>
		/// Three options without AfterSync, for the StructOptions combos (KWDB and Time modes in
		/// GetProfileConfig).
		/// </summary>
		private ValueName<StructOptions>[] GetStructOptions2()
		{
			return new ValueName<StructOptions>[]
			{
				new ValueName<StructOptions>("Wyłączone", StructOptions.Off),
				new ValueName<StructOptions>("Jednorazowo", StructOptions.Once),
				new ValueName<StructOptions>("Zawsze", StructOptions.Always)
			};
		}

		/// <summary>
		/// Holds the same model object passed to the constructor.
		/// </summary>
		public IConfigurationCTS04 Model { get; private set; }
		/// <summary>
		/// The detectors must be assigned before InitalizeConfiguration runs, because
		/// GetProfileConfig hands GetDetector's result to several items at construction time;
		/// creating them later would pass null.
		/// </summary>
		public ConfigurationCTS04v13(ConfigurationCTS04Modelv13 cfg)
		{
			Detector1 = new DeviceDetector(CTS04Config.AppConstants.StopEvent, CTS04Config.AppConstants.Invoker);
			Detector2 = new DeviceDetector(CTS04Config.AppConstants.StopEvent, CTS04Config.AppConstants.Invoker);
			Detector3 = new DeviceDetector(CTS04Config.AppConstants.StopEvent, CTS04Config.AppConstants.Invoker);
			this.Model = cfg;
			InitalizeConfiguration(cfg);
		}

		/// <summary>
		/// Maps profile numbers 1 to 3 onto the three detectors; any other number returns null, so
		/// callers that dereference the result need a value from 1 to 3.
		/// </summary>
		IDeviceDetector GetDetector(byte prof)
		{
			if (prof == 1)
				return Detector1;
			else if (prof == 2)
				return Detector2;
			else if (prof == 3)
				return Detector3;
			else
				return null;
		}

		public IDeviceDetector Detector1 { get; private set; }
		public IDeviceDetector Detector2 { get; private set; }

		public IDeviceDetector Detector3 { get; private set; }

		/// <summary>
		/// Lazily builds the flat list: device items first, then profile 1, 2 and 3, each wrapped
		/// in a new ConfigItemWrapper. Reading it before DeviceConfig and ProfileConfig are set
		/// makes AddRange receive null and throw. Once built, later changes to those lists are not
		/// reflected.
		/// </summary>
		public List<IConfigItemVM> Configuration
		{
			get
			{
				if (wholeConfiguration == null)
				{
					List<IConfigItemView> wholeConfig = new List<IConfigItemView>();
					wholeConfig.AddRange(DeviceConfig);
					wholeConfig.AddRange(ProfileConfig[0]);
					wholeConfig.AddRange(ProfileConfig[1]);
					wholeConfig.AddRange(ProfileConfig[2]);
					List<IConfigItemVM> outputCfg = new List<IConfigItemVM>();
					foreach (var itemCfg in wholeConfig)
					{
						outputCfg.Add(new ConfigItemWrapper(itemCfg));
					}
					wholeConfiguration = outputCfg;

				}
				return wholeConfiguration;
			}
		}

		void InitalizeConfiguration(ConfigurationCTS04Modelv13 cfg)
		{
			DeviceConfig = new List<IConfigItemView>(InitDeviceCfg(cfg));
			// The profile number passed to GetProfileConfig is the array index plus one, which is
			// the key GetDetector expects.
			ProfileConfig = new List<IConfigItemView>[3] { new List<IConfigItemView>(GetProfileConfig(cfg.Profile1, 1)), new List<IConfigItemView>(GetProfileConfig(cfg.Profile2, 2)),
														   new List<IConfigItemView>(GetProfileConfig(cfg.Profile3, 3)) };
			// HandleGroup reads Configuration, and that first read freezes the cached list. Moving
			// this call earlier would either throw on null lists or cache an incomplete set.
			AddVisibilityBindings(cfg.ConfigurationParts); //Najważniejsze żeby to zostało na samym końcu, ponieważ jest wymagane aby wszystkie elementy istaniały już zainicjalizowane
			
		}

		/// <summary>
		/// The order of Add calls sets the order of device items in Configuration. Numeric items
		/// take a unit text and an allowed range, for example PowerDelay accepts 0 to 60 seconds.
		/// </summary>
		IConfigItemView[] InitDeviceCfg(ConfigurationCTS04Modelv13 cfg)
		{
			List<IConfigItemView> output = new List<IConfigItemView>();
			output.Add(new StringConfigItemV(cfg.General.GSM.APN, width: 180));
			output.Add(new StringConfigItemV(cfg.General.GSM.User, width: 180));
			output.Add(new StringConfigItemV(cfg.General.GSM.Password, width: 180, maskField: true));
			output.Add(new PinConfigItemV(cfg.General.GSM.Pin));

			output.Add(new CmbConfigItemView<BaudRates>(cfg.General.RSGAZ2.PortCfg.Baud, BaudRate));
			output.Add(new CmbConfigItemView<StopBits>(cfg.General.RSGAZ2.PortCfg.StopBit, StopBit));
			output.Add(new CmbConfigItemView<DataBits>(cfg.General.RSGAZ2.PortCfg.DataBit, DataBit));
			output.Add(new CmbConfigItemView<Parities>(cfg.General.RSGAZ2.PortCfg.Parity, Parity));

			// The two labels for the power-up mode come from the resource file rather than
			// literals.
			output.Add(new CmbConfigItemView<PowerUpModes>(cfg.General.RSGAZ2.PortPower.PowerUpMode, new ValueName<PowerUpModes>[] { new ValueName<PowerUpModes>(Properties.Resources.Wyłączony, PowerUpModes.Off), new ValueName<PowerUpModes>(Properties.Resources.NaCzasTrwaniaKomunikacji, PowerUpModes.DuringCommunication) }, width: 196));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortPower.PowerDelay, "s", min: 0, max: 60));

			// min and max are passed positionally here: the timeout accepts 1 to 60 s, the sleep 0
			// to 10000 ms and the retry count 0 to 5.
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.Timeout, "s", 1, 60));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.GMSleep, "ms", 0, 10000));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.RSGAZ2.PortProtocol.Retries, "", 0, 5));

			// Each of the four step values is limited to 1..255, and GasHour to an hour of the
			// day, 0..23.
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.KWDBStep, "", 1, 255));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.DPStep, "", 1, 255));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.ZDStep, "", 1, 255));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.DROStep, "", 1, 255));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.DataProtocols.GazModem.GasHour, "", 0, 23));
			// The stored value is the Modbus function code itself, 3 or 4; the third argument is
			// the description shown for each option.
			output.Add(new CmbConfigItemView<ushort>(cfg.General.DataProtocols.Modbus.ModbusReadFunc, new ValueName<ushort>[] { new ValueName<ushort>("(0x03)", (ushort)3, "ReadHoldingRegisters"), new ValueName<ushort>("(0x04)", (ushort)4, "ReadInputRegisters") }, width: 196));

			output.Add(new ScheduleConfigItemV(cfg.General.CommunicationChannels.ServerOnline.Schedule));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ServerOnline.Port, width: 100));
			// ServerOnline active time is limited to 5..90 min and silent time to 30..120 s.
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.ActiveTime, "min", min: 5, max: 90));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.CommunicationChannels.ServerOnline.SilentTime, "s", min: 30, max: 120));

			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Address, width: 180));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Port, width: 100));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.User, width: 180));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Password, width: 180, maskField: true));
			output.Add(new BoolConfigItemV(cfg.General.CommunicationChannels.FTP.PassiveMode, "Włączony"));

			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress, width: 180));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.Port, width: 100));

			// Three time-sync directions, stored as TimeSyncMode values; the combo is 196 wide
			// like the other enum combos.
			output.Add(new CmbConfigItemView<TimeSyncMode>(cfg.General.Time.General.TimeSyncMode, new ValueName<TimeSyncMode>[] { new ValueName<TimeSyncMode>("Brak", TimeSyncMode.NONE), new ValueName<TimeSyncMode>("Z CTS04 do urządzenia RS-GAZ2", TimeSyncMode.CTS04ToRSGAZ2), new ValueName<TimeSyncMode>("Z urządzenia RS-GAZ2 do CTS04", TimeSyncMode.RSGAZ2ToCTS04) }, width: 196));
			output.Add(new StringConfigItemV(cfg.General.Time.General.GMUser, width: 180));
			output.Add(new StringConfigItemV(cfg.General.Time.General.GMPass, width: 180, maskField: true));
			output.Add(new CmbConfigItemView<TimeOptions>(cfg.General.Time.General.SummerTimeMode,
				new ValueName<TimeOptions>[]
				{
					new ValueName<TimeOptions>("Wyłączona",TimeOptions.Off),
					new ValueName<TimeOptions>("Automatyczna zmiana",TimeOptions.AutoChange,"Urządzenie będzie automatycznie zmieniać czas z letniego na zimowy"),
					new ValueName<TimeOptions>("Czas zimowy",TimeOptions.WinterTime,"Urządzenie będzie pracować tylko na czasie zimowym.\nOpcja ta będzie uwzględniana również przy synchronizacji z serwerem NTP oraz przy ręcznym wprowadzaniu czasu.")
				}, width: 196));

			// Inputs 1 and 2 get identical item sets: alarm mode, SMS number, SMS text and a 0..99
			// min debounce.
			output.Add(new InputAlarmConfigItemV(cfg.General.Inputs.Input1.AlarmMode));
			output.Add(new StringConfigItemV(cfg.General.Inputs.Input1.SMSDestNumber, width: 180));
			output.Add(new StringConfigItemV(cfg.General.Inputs.Input1.SMSText, width: 250));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.Inputs.Input1.DebounceTime, "min", 0, 99));

			output.Add(new InputAlarmConfigItemV(cfg.General.Inputs.Input2.AlarmMode));
			output.Add(new StringConfigItemV(cfg.General.Inputs.Input2.SMSDestNumber, width: 180));
			output.Add(new StringConfigItemV(cfg.General.Inputs.Input2.SMSText, width: 250));
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.Inputs.Input2.DebounceTime, "min", 0, 99));


			// Uses the Bauds list, so the stored value is the plain rate number such as 115200,
			// with a unit caption as third argument.
			output.Add(new CmbConfigItemView<uint>(cfg.General.General.Opto.OptoBaud, Bauds, "bitów na sekundę"));
			// The stored number grows with the labels. 60, 180, 720, 1440 and 4320 line up with 1,
			// 3, 12, 24 and 72 hours counted in minutes, and 0 is the first option.
			output.Add(new CmbConfigItemView<ushort>(cfg.General.General.Opto.OptoGazSleepTime, new ValueName<ushort>[] { new ValueName<ushort>("Nigdy", 0), new ValueName<ushort>("Po 1 minucie", 1), new ValueName<ushort>("Po 5 minutach", 5), new ValueName<ushort>("Po 15 minutach", 15), new ValueName<ushort>("Po 30 minutach", 30), new ValueName<ushort>("Po 60 minutach", 60), new ValueName<ushort>("Po 3 godzinach", 180), new ValueName<ushort>("Po 12 godzinach", 720), new ValueName<ushort>("Po 24 godzinach", 1440), new ValueName<ushort>("Po 3 dniach", 4320) }, width: 196));


			output.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.AlarmsMode));
			output.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.EventsMode));

			output.Add(new BoolConfigItemV(cfg.General.General.Synchronization.SynchronizationRequired, "Synchronizacja wymagana"));
			output.Add(new CmbConfigItemView<SynchReaction>(cfg.General.General.Synchronization.PairMode,
				new ValueName<SynchReaction>[]
				{
					new ValueName<SynchReaction>("Normalna praca", SynchReaction.NormalWork, "Kontynuowane będzie odczytywanie zgodnie z istniejącymi ustawieniami i wartościami wewnętrznych indeksów urządzenia"),
					new ValueName<SynchReaction>("Ponowne parowanie urządzenia",SynchReaction.PairAgain,"Nastąpi procedura parowania z urządzeniem\nOdpowiednie wewnętrzne indeksy zostaną przestawione na domyślne dla procedury parowania wartości"),
					new ValueName<SynchReaction>("Przerwanie pracy",SynchReaction.Stop,"Zostanie przerwane odczytywanie urządzenia, do czasu ręcznej synchronizacji z nowym podłączonym urządzeniem")}, width: 196));
			output.Add(new BoolConfigItemV(cfg.General.General.Diagnostics.EconomyModeActive, "Włączony"));

			output.Add(new ScheduleConfigItemV(cfg.General.General.Configuration.ConfigurationFirmwareCheckSchedule));
			output.Add(new BoolConfigItemV(cfg.General.General.Configuration.SendConfigToFtp, "Włączony"));
			// Configuration version is shown read-only, 100 wide.
			output.Add(new ConfigItemROV<ushort>(cfg.General.General.Configuration.CfgVer, 100));

			output.Add(new ScheduleConfigItemV(cfg.General.Time.NTP.NTPSyncSchedule));
			output.Add(new StringConfigItemV(cfg.General.Time.NTP.NTPAddress, width: 180));
			// Minimum time difference for NTP correction is limited to 5..300 s.
			output.Add(new ValueNumConfigItemV<ushort>(cfg.General.Time.NTP.MinimumTimeDifference, "s", 5, 300));

			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.SMTPAddress, width: 200));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.SMTPPort, width: 100));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.User, width: 200));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.Password, width: 180, maskField: true));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.SenderAddress, width: 220));
			output.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.ReceiverAddress, width: 220));
			return output.ToArray();
		}

		/// <summary>
		/// Creates a fresh set of items for one profile. Every profile gets the same layout, but
		/// each item is bound to that profile's model objects and to the detector chosen by
		/// profileNum.
		/// </summary>
		IConfigItemView[] GetProfileConfig(ProfileConfiguration profCfg, byte profileNum)
		{
			List<IConfigItemView> output = new List<IConfigItemView>();
			// KWDB and Time use the three-option list; DP, ZD, InfoTab and Momentary use the
			// four-option list with AfterSync.
			output.Add(new CmbConfigItemView<StructOptions>(profCfg.GazModem.Structures.KWDBMode, GetStructOptions2(), width: 196));
			output.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.DPMode, GetStructOptions(), width: 196));
			output.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.ZDMode, GetStructOptions(), width: 196));
			output.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.InfoTabMode, GetStructOptions(), width: 196));
			output.Add(new CmbConfigItemView<StructOptions>(profCfg.GazModem.Structures.TimeMode, GetStructOptions2(), width: 196));
			output.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.MomentaryMode, GetStructOptions(), width: 196));

			output.Add(new CmbConfigItemView<CurrentGM2DataMode>(profCfg.GazModem.CurrentDataGM2.CurrentDataMode
				, new ValueName<CurrentGM2DataMode>[]{
															new ValueName<CurrentGM2DataMode>("Wyłączone", CurrentGM2DataMode.Off),
															new ValueName<CurrentGM2DataMode>("Jednorazowo", CurrentGM2DataMode.Once),
															new ValueName<CurrentGM2DataMode>("Zawsze", CurrentGM2DataMode.Always)
															}, width: 196));
			output.Add(new KWDBConfigItemV(profCfg.GazModem.CurrentDataGM2.KWDBModificationMode));
			// Receives the data-definition item, the mode item it depends on, the detector, the
			// profile number, two column captions, the value 10 and a delegate. The delegate calls
			// GetDetector again each time it runs, so it reads the device's DPDefinition at call
			// time, not at construction.
			output.Add(new DataDefinitionConfigItemV2( profCfg.GazModem.CurrentDataGM2.CurrentDataDefinition,
				profCfg.GazModem.CurrentDataGM2.CurrentDataMode,
				GetDetector(profileNum),
				profileNum, "Indeks początkowy","Ilość", 10, () => GetDetector(profileNum).Device.DPDefinition));

			output.Add(new CmbConfigItemView<DROGM2Mode>(profCfg.GazModem.DRODataGM2.DROMode
				, new ValueName<DROGM2Mode>[]
						{
							new ValueName<DROGM2Mode>("Wyłączone", DROGM2Mode.Off),
							new ValueName<DROGM2Mode>("Od wybranej daty", DROGM2Mode.FromTime)
						}, width: 196));
			// Sample index accepts the whole uint range, 0 to 4294967295.
			output.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.DRODataGM2.SampleIdx, "", min: 0, max: uint.MaxValue));
			output.Add(new GMTimeConfigItemV(profCfg.GazModem.DRODataGM2.StartTime, "yyyy-MM-dd HH:mm"));
			// The DRO table gets the profile's detector and null as its last argument.
			output.Add(new DROTableConfigItem2V(profCfg.GazModem.DRODataGM2.DROIndexesToRead, profileNum, GetDetector(profileNum), null));
			output.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.DRODataGM2.MaxReadSamples, "", min: 1, max: 65535));

			output.Add(new CmbConfigItemView<DDGM1Mode>(profCfg.GazModem.DRDDataGM1.DRDMode
				, new ValueName<DDGM1Mode>[]{
						new ValueName<DDGM1Mode>("Wyłączone", DDGM1Mode.Off),
						new ValueName<DDGM1Mode>("Z ostatniej doby gazowniczej", DDGM1Mode.LastGasDay),
						new ValueName<DDGM1Mode>("Od wybranej daty", DDGM1Mode.FromTime)
						}, width: 196));
			output.Add(new GMTimeConfigItemV(profCfg.GazModem.DRDDataGM1.DRDTime, "yyyy-MM-dd"));
			// Same pattern as the current-data definition, but tied to DRDDataGM1's mode and the
			// device's DDGM1Oefinition.
			output.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.DRDDataGM1.ElementsToGet, profCfg.GazModem.DRDDataGM1.DRDMode, GetDetector(profileNum), profileNum, "Indeks początkowy","Ilość", 10, () => GetDetector(profileNum).Device.DDGM1Oefinition));


			output.Add(new CmbConfigItemView<DDGM3Mode>(profCfg.GazModem.DRDDataGM3.DRDMode
				, new ValueName<DDGM3Mode>[]{
						new ValueName<DDGM3Mode>("Wyłączone", DDGM3Mode.Off),
						new ValueName<DDGM3Mode>("Z ostatniej doby gazowniczej", DDGM3Mode.LastGasDay),
						new ValueName<DDGM3Mode>("Od wybranej daty", DDGM3Mode.FromTime)
						}, width: 196));
			output.Add(new GMTimeConfigItemV(profCfg.GazModem.DRDDataGM3.DRDTime, "yyyy-MM-dd"));
			output.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.DRDDataGM3.SampleIdx, "", min: 0, max: uint.MaxValue));
			// GM3 daily data mirrors GM1 but adds a sample index and reads DDGM3Oefinition from
			// the device.
			output.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.DRDDataGM3.ElementsToGet, profCfg.GazModem.DRDDataGM3.DRDMode, GetDetector(profileNum), profileNum, "Indeks początkowy","Ilość", 10, () => GetDetector(profileNum).Device.DDGM3Oefinition));


			output.Add(new CmbConfigItemView<Ev2Mode>(profCfg.GazModem.EventsGM2.EventsMode
				, new ValueName<Ev2Mode>[]{
															new ValueName<Ev2Mode>("Wyłączone", Ev2Mode.Off),
															new ValueName<Ev2Mode>("Ostatnich n zdarzeń", Ev2Mode.Last_n_Events)
															}, width: 196));
			// GM2 event count is capped at 1000, while GM3 below allows up to ushort.MaxValue plus
			// a full-range start index.
			output.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.EventsGM2.EventsToRead, "", min : 0, max : 1000));


			output.Add(new CmbConfigItemView<Ev3Mode>(profCfg.GazModem.EventsGM3.EventsMode
				, new ValueName<Ev3Mode>[]{
															new ValueName<Ev3Mode>("Wyłączone", Ev3Mode.Off),
															new ValueName<Ev3Mode>("Od wybranego indeksu", Ev3Mode.FromIdx)
															}, width: 196));
			output.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.EventsGM3.EventsToRead, "", min: 0, max: ushort.MaxValue));
			output.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.EventsGM3.StartIdx, "", min: 0, max: uint.MaxValue));




			output.Add(new CmbConfigItemView<DRCDataGM3Mode>(profCfg.GazModem.MomentaryDataGM3.Mode,
				new ValueName<DRCDataGM3Mode>[] { new ValueName<DRCDataGM3Mode>("Wyłączone", DRCDataGM3Mode.Off),
				new ValueName<DRCDataGM3Mode>("Od indeksu", DRCDataGM3Mode.FromIdx),
				new ValueName<DRCDataGM3Mode>("Od wybranej daty", DRCDataGM3Mode.FromTime) }, width: 196));
			output.Add(new GMTimeConfigItemV(profCfg.GazModem.MomentaryDataGM3.Time, "yyyy-MM-dd HH:mm:ss"));
			output.Add(new ValueNumConfigItemV<uint>(profCfg.GazModem.MomentaryDataGM3.SampleIdx, "", min: 0, max: uint.MaxValue));
			// Momentary GM3 definition depends on MomentaryDataGM3.Mode and reads
			// DCHWGM3Oefinition through the delegate.
			output.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.MomentaryDataGM3.ElementsToGet, profCfg.GazModem.MomentaryDataGM3.Mode, GetDetector(profileNum), profileNum, "Indeks początkowy","Ilość", 10, () => GetDetector(profileNum).Device.DCHWGM3Oefinition));
			output.Add(new ValueNumConfigItemV<ushort>(profCfg.GazModem.MomentaryDataGM3.MaxSamplesToRead, "", min: 1, max: 0xFFFF));



			// The Modbus definition has no mode item and no definition delegate (both null), uses
			// register captions, and passes 80 instead of 10.
			output.Add(new DataDefinitionConfigItemV2(profCfg.Modbus.ModbusDataDefinition, null, GetDetector(profileNum), profileNum, "Rejestr początkowy","Ilość", 80, null));

			output.Add(new ScheduleConfigItemV(profCfg.General.ProfileSchedule));
			// Five channel choices; the enum value is stored directly.
			output.Add(new CmbConfigItemView<CommChannel>(profCfg.General.CommunicationChannel,
				new ValueName<CommChannel>[] { new ValueName<CommChannel>("Brak", CommChannel.NONE),
								new ValueName<CommChannel>("FTP", CommChannel.FTP),
								new ValueName<CommChannel>("TCP", CommChannel.TCP),
								new ValueName<CommChannel>("UDP", CommChannel.UDP),
								new ValueName<CommChannel>("Email", CommChannel.EMAIL)
				}, width: 196));
			output.Add(new BoolConfigItemV(profCfg.General.IncludeQuestionFrames, "Wysyłaj"));
			output.Add(new CmbConfigItemView<ReadDataMode>(profCfg.General.ReadDataType,
				new ValueName<ReadDataMode>[] { new ValueName<ReadDataMode>("Brak", ReadDataMode.NONE),
								new ValueName<ReadDataMode>("GazModem", ReadDataMode.GazModem),
								new ValueName<ReadDataMode>("Modbus", ReadDataMode.Modbus),
				}, width: 196));
			output.Add(new BoolConfigItemV(profCfg.General.ConfigurationFirmwareCheckOnProfileReadActive, "Sprawdzaj"));
			output.Add(new GMAddressConfigItemV(profCfg.General.DeviceAddress));

			return output.ToArray();
		}

		/// <summary>
		/// Visits every group of every part. Groups that are ISubGroup also have their direct
		/// children handled, but only one level deep; groups nested further are not visited.
		/// </summary>
		void AddVisibilityBindings(IConfigurationPart[] parts)
		{
			foreach (var part in parts)
			{
				foreach (var group in part.Groups)
				{
					// The subgroup container itself is handled too, so its own CanShow properties
					// are bound as well as its children's.
					HandleGroup(group);
					if (group is ISubGroup)
					{
						var subGroup = group as ISubGroup;
						foreach (var subgroup in subGroup.Groups)
						{
							HandleGroup(subgroup);
						}
					}
				}
			}
		}

		/// <summary>
		/// For each CanShow flag, Substring(7) strips the seven-character "CanShow" prefix to get
		/// the target property name. For example, "CanShowAPN" becomes "APN". Flags with no
		/// matching property, or whose item is not in Configuration, are skipped.
		/// </summary>
		void HandleGroup(IConfigurationGroup group)
		{
			PropertyInfo[] visibilityProps = FindProperties(group);
			if (visibilityProps != null && visibilityProps.Length > 0)
			{
				foreach (PropertyInfo visibilityProp in visibilityProps)
				{
					var cfgItem = FindCfgItemByName(group, visibilityProp.Name.Substring(7));
					if (cfgItem != null)
					{
						// First read of Configuration here builds and caches the wrapper list. The
						// match compares the wrapper's underlying config item with the group's
						// item using ==, and takes the first hit.
						var fndCfgUC = Configuration.Find(w => w.ControlView.Config == cfgItem);
						if (fndCfgUC != null)
						{
							// Binds the control's Visible to the group's CanShow property with
							// formatting enabled, so the Format handler below decides the final
							// value on each update.
							Binding b = new Binding("Visible", group, visibilityProp.Name, true, DataSourceUpdateMode.OnPropertyChanged);
							// Visible is true only when the flag is true and the item's
							// FilterLevel does not exceed the global ConfigFilterLevel. For
							// example, an item at level 2 stays hidden under a global level of 1
							// even when its flag is true. The global level is read each time
							// formatting runs.
							b.Format += (s, e) =>
							{
								if ((bool)e.Value && fndCfgUC.ControlView.Config.FilterLevel <= AppConstants.Configuration.ConfigFilterLevel)
									e.Value = true;
								else
									e.Value = false;
							};
							(fndCfgUC.UC as Control).DataBindings.Add(b);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns every public property that is typed bool and whose name starts with "CanShow"
		/// (case-sensitive). When none match, Array.FindAll returns an empty array, not null.
		/// </summary>
		PropertyInfo[] FindProperties(IConfigurationGroup group)
		{
			return Array.FindAll(group.GetType().GetProperties(), w =>
			{
				if (w.PropertyType == typeof(bool) && w.Name.StartsWith("CanShow"))
					return true;
				else
					return false;
			});
		}

		/// <summary>
		/// Looks up a public property by exact, case-sensitive name and returns its current value
		/// cast to ConfigItemBase. It returns null when no property has that name, and the cast
		/// throws if the value is of another type.
		/// </summary>
		CTS04Config.ConfigItemBase FindCfgItemByName(IConfigurationGroup group, string name)
		{	
			var visibilityProp = Array.Find(group.GetType().GetProperties(), w =>
			{
				if (w.Name == name)
					return true;
				else
					return false;
			});
			if(visibilityProp != null)
				return (CTS04Config.ConfigItemBase)visibilityProp.GetValue(group, null);	
			return null;
		}

	}
}
