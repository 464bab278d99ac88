/*
 * Builds the editing views for a v14 device configuration model: each setting becomes a view
 * object, first the device-wide settings and then one identical block for each of three profiles,
 * and all of them are exposed as one flat list of wrappers. The constructor creates three device
 * detectors before any view exists, because every profile block hands its views the detector
 * matching its profile number. Once the views are built, reflection over the model's configuration
 * parts finds boolean CanShow properties. Each one is bound to the Visible property of the control
 * editing the matching item, gated by a global filter level. The flat list is cached on first read
 * and serves both this binding step and outside callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CTS04Config.Model;
using EvmeLix;
using CTS04Config.Configuration.ConfigControls.Special;
using CTS04Config.Configuration.ConfigControls.Base;
using System.Windows.Forms;

namespace CTS04Config.Model.v14
{
	public class ConfigurationCTS04v14 : IConfigurationCTS04V
	{
		/// <summary>
		/// Cached flat list of wrapped views, null until Configuration is first read. That first
		/// read happens during construction, through the visibility bindings, and the list is never
		/// rebuilt afterwards.
		/// </summary>
		private List<IConfigItemVM> wholeConfiguration;
		/// <summary>
		/// Views for device-wide settings, in the order InitDeviceCfg adds them; this is also the
		/// order in which they open the Configuration list.
		/// </summary>
		private List<IConfigItemView> DeviceConfig;
		/// <summary>
		/// Exactly three lists, indexes 0 to 2 for profiles 1 to 3; Configuration reads all three
		/// indexes unconditionally.
		/// </summary>
		private List<IConfigItemView>[] ProfileConfig;

			#region Private cfg values arrays
		/// <summary>
		/// Each getter in this region builds a fresh array on every read, so two views given the
		/// same property never share an array instance. Bauds stores the raw bit rate as the UInt32
		/// value, e.g. choosing "57600" stores 57600.
		/// </summary>
		private ValueName<UInt32>[] Bauds
		{
			get
			{
				return new List<ValueName<UInt32>>()
				{
					new ValueName<UInt32>("9600",     9600, "", true),
					new ValueName<UInt32>("19200",   19200, "", true),
					new ValueName<UInt32>("38400",   38400, "", true),
					new ValueName<UInt32>("57600",   57600, "", true),
					new ValueName<UInt32>("115200", 115200, "", true)
				}.ToArray();
			}
		}
		private ValueName<BaudRates>[] BaudRate
		{
			get
			{
				return new List<ValueName<BaudRates>>()
				{
					new ValueName<BaudRates>(  "9600 bps",   BaudRates.b9600, "", true),
					new ValueName<BaudRates>( "19200 bps",  BaudRates.b19200, "", true),
					new ValueName<BaudRates>( "38400 bps",  BaudRates.b38400, "", true),
					new ValueName<BaudRates>( "57600 bps",  BaudRates.b57600, "", true),
					new ValueName<BaudRates>("115200 bps", BaudRates.b115200, "", true)
				}.ToArray();
			}
		}
		private ValueName<StopBits>[] StopBit
		{
			get
			{
				return new List<ValueName<StopBits>>()
				{
					new ValueName<StopBits>("1", StopBits.One, "", true),
					new ValueName<StopBits>("2", StopBits.Two, "", true)
				}.ToArray();
			}
		}
		private ValueName<Parities>[] Parity
		{
			get
			{
				return new List<ValueName<Parities>>()
				{
					new ValueName<Parities>("Brak", Parities.NONE, "", true),
					new ValueName<Parities>("Parzyste", Parities.Even, "", true),
					new ValueName<Parities>("Nieparzyste", Parities.Odd, "", true)
				}.ToArray();
			}
		}
		private ValueName<DataBits>[] DataBit
		{
			get
			{
				return new List<ValueName<DataBits>>()
				{
					new ValueName<DataBits>("7", DataBits.d7, "", true),
					new ValueName<DataBits>("8", DataBits.d8, "", true)
				}.ToArray();
			}
		}
		/// <summary>
		/// Four choices including AfterSync, typed StructOptions2, used for the DP, ZD and
		/// momentary structure modes of every profile. A new array per call keeps each combo's list
		/// separate.
		/// </summary>
		private ValueName<StructOptions2>[] GetStructOptions()
		{
			return new ValueName<StructOptions2>[]
			{
				new ValueName<StructOptions2>("Wyłączone",     StructOptions2.Off,              "", true),
				new ValueName<StructOptions2>("Jednorazowo",   StructOptions2.Once, "", true),
				new ValueName<StructOptions2>("Zawsze",        StructOptions2.Always,           "", true),
				new ValueName<StructOptions2>("Po synchronizacji", StructOptions2.AfterSync, "", true)
			};
		}

		/// <summary>
		/// Three choices without AfterSync, typed StructOptions, used only for the profile's time
		/// structure mode.
		/// </summary>
		private ValueName<StructOptions>[] GetStructOptions2()
		{
			return new ValueName<StructOptions>[]
			{
				new ValueName<StructOptions>("Wyłączone",   StructOptions.Off,              "", true),
				new ValueName<StructOptions>("Jednorazowo", StructOptions.Once, "", true),
				new ValueName<StructOptions>("Zawsze",      StructOptions.Always,           "", true)
			};
		}
			#endregion
		/// <summary>
		/// The model passed to the constructor, exposed through its interface type.
		/// </summary>
		public IConfigurationCTS04 Model { get; private set; }
		/// <summary>
		/// The detectors are assigned before InitalizeConfiguration because GetProfileConfig calls
		/// GetDetector. If the views were built first, GetDetector would return the still-unset
		/// null properties and every profile view would receive a null detector.
		/// </summary>
		public ConfigurationCTS04v14(ConfigurationCTS04Modelv14 cfg)
		{
			this.Detector1 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
			this.Detector2 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
			this.Detector3 = new DeviceDetector(AppConstants.StopEvent, AppConstants.Invoker);
			this.Model = cfg;
			InitalizeConfiguration(cfg);
		}
		/// <summary>
		/// Maps a profile number to its detector: 1 to Detector1, 2 to Detector2, 3 to Detector3,
		/// anything else to null. GetProfileConfig only ever passes 1, 2 or 3.
		/// </summary>
		private IDeviceDetector GetDetector(byte prof)
		{
			if (prof == 0x01) return this.Detector1;
			else if (prof == 0x02) return this.Detector2;
			else if (prof == 0x03) return this.Detector3;
			else return null;
		}
		public IDeviceDetector Detector1 { get; private set; }
		public IDeviceDetector Detector2 { get; private set; }
		public IDeviceDetector Detector3 { get; private set; }
			#region Public Props
		public List<IConfigItemVM> Configuration
		{

			get
			{
				// Built lazily: device views first, then the views of profiles 1, 2 and 3, each
				// wrapped in a ConfigItemWrapper. With, say, 80 device views and 30 per profile,
				// the list holds 170 entries, device items at indexes 0 to 79 and profile 2 at 110
				// to 139. Later changes to DeviceConfig or ProfileConfig are not reflected once
				// the cache is filled. A read before both are assigned would throw.
				if (wholeConfiguration == null)
				{
					List<IConfigItemView> toBeReturned = new List<IConfigItemView>();
					toBeReturned.AddRange(DeviceConfig);
					toBeReturned.AddRange(ProfileConfig[0]);
					toBeReturned.AddRange(ProfileConfig[1]);
					toBeReturned.AddRange(ProfileConfig[2]);
					List<IConfigItemVM> toAdd = new List<IConfigItemVM>();
					foreach (var item in toBeReturned)
					{
						toAdd.Add(new ConfigItemWrapper(item));
					}
					wholeConfiguration = toAdd;
				}
				return wholeConfiguration;
			}
		}
			#endregion


			#region Initialize
		/// <summary>
		/// Order matters: both view sets must exist before AddVisibilityBindings. The binding step
		/// finds controls through Configuration, and that first read fills the cache from whatever
		/// DeviceConfig and ProfileConfig hold at that moment. Profile1 to Profile3 are paired with
		/// numbers 1 to 3, which choose their detectors.
		/// </summary>
		private void InitalizeConfiguration(ConfigurationCTS04Modelv14 cfg)
		{
			this.DeviceConfig = new List<IConfigItemView>(InitDeviceCfg(cfg));
			this.ProfileConfig = new List<IConfigItemView>[] {  new List<IConfigItemView>(GetProfileConfig(cfg.Profile1, 1, cfg)),
																new List<IConfigItemView>(GetProfileConfig(cfg.Profile2, 2, cfg)),
																new List<IConfigItemView>(GetProfileConfig(cfg.Profile3, 3, cfg)) };
			AddVisibilityBindings(cfg.ConfigurationParts);
		}

		/// <summary>
		/// Flag choices for what a schedule triggers, each with a longer description as the third
		/// argument. A fresh array per call gives each of the ten schedule flag views its own list.
		/// </summary>
		private ValueName<ScheduleTask>[] GetScheduleTasks()
		{
			return new ValueName<ScheduleTask>[] {
				new ValueName<ScheduleTask>("SMS",	                      ScheduleTask.SMS,                      "Wysłanie SMS z informacją o aktywacji harmonogramu", true),
				new ValueName<ScheduleTask>("Profil 1",                   ScheduleTask.Profile1,                   "Wykonanie profilu nr 1", true),
				new ValueName<ScheduleTask>("Profil 2",                   ScheduleTask.Profile2,                   "Wykonanie profilu nr 2", true),
				new ValueName<ScheduleTask>("Profil 3",                   ScheduleTask.Profile3,                   "Wykonanie profilu nr 3", true),
				new ValueName<ScheduleTask>("Konfiguracja/Firmware",	  ScheduleTask.CfgFirmwareUpdate, "Sprawdzenie czy na serwerze FTP dostępna jest nowa wersja konfiguracji lub Firmware", true),
				new ValueName<ScheduleTask>("ONLINE",	                  ScheduleTask.Online,            "Aktywacja trybu ONLINE", true),
				new ValueName<ScheduleTask>("NTP",                        ScheduleTask.NTP,            "Synchronizacja z serwerem czas NTP", true)
			};
		}
		
		/// <summary>
		/// The three SMS recipient flags, positionally matching the three number items returned by
		/// GetSMSNumbers.
		/// </summary>
		private ValueName<SMSActive>[] GetSMSActives()
		{
			return new ValueName<SMSActive>[] {
				new ValueName<SMSActive>("Numer 1",	SMSActive.Num1, "", true),
				new ValueName<SMSActive>("Numer 2",	SMSActive.Num2, "", true),
				new ValueName<SMSActive>("Numer 3",	SMSActive.Num3, "", true)
			};
		}
		
		private ValueName<APNSelection>[] GetAPNs()
		{
			return new ValueName<APNSelection>[] {
				new ValueName<APNSelection>("APN podstawowy",	    APNSelection.APNPrimary,"", true),
				new ValueName<APNSelection>("APN alternatywny",     APNSelection.APNSecondary,"", true)
			};
		}

		/// <summary>
		/// Builds APN choices from the model's own APN1 and APN2 items rather than from fixed text,
		/// each paired with its APNSelection value and a label. A new array is made for every combo
		/// that selects an APN.
		/// </summary>
		private ValueNameAPNCfg[] GetAPNs2(ConfigurationCTS04Modelv14 cfg)
		{
			return new ValueNameAPNCfg[] {
				new ValueNameAPNCfg(cfg.General.GSM.APN1, APNSelection.APNPrimary, "APN 1"),
				new ValueNameAPNCfg(cfg.General.GSM.APN2, APNSelection.APNSecondary, "APN 2")
			};
		}
		/// <summary>
		/// Returns the model's three SMS number items in order 1 to 3, index-aligned with
		/// GetSMSActives. The same items are also edited through their own string views near the
		/// end of InitDeviceCfg.
		/// </summary>
		private BytesValueConfigItem<string>[] GetSMSNumbers(ConfigurationCTS04Modelv14 cfg)
		{
			return new BytesValueConfigItem<string>[] {
				cfg.General.CommunicationChannels.SMS.SMSNumber1,
				cfg.General.CommunicationChannels.SMS.SMSNumber2,
				cfg.General.CommunicationChannels.SMS.SMSNumber3
			};
		}
			#endregion
		/// <summary>
		/// Creates one view per device-wide setting in a fixed order: GSM access, RS-GAZ2 port,
		/// protocol steps, online server, FTP, SCADA targets, time, inputs, optical port,
		/// diagnostics and synchronisation, NTP, SMS numbers, ten schedules and mail. Numeric views
		/// receive a unit plus lower and upper bounds, and string views receive a width-like number
		/// such as 180.
		/// </summary>
		private IConfigItemView[] InitDeviceCfg(ConfigurationCTS04Modelv14 cfg)
		{
			List<IConfigItemView> allGeneralConfig = new List<IConfigItemView>();

			allGeneralConfig.Add(new StringConfigItemV(cfg.General.GSM.APN1, 180));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.GSM.User1, 180));
			// Only the password items pass the extra true argument to the string view.
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.GSM.Password1, 180, true));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.GSM.APN2, 180));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.GSM.User2, 180));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.GSM.Password2, 180, true));
			allGeneralConfig.Add(new PinConfigItemV(cfg.General.GSM.Pin));

			// The COM port view edits the whole port settings item; the power mode combo offers
			// just off or powered during communication.
			allGeneralConfig.Add(new COMCfgUC(cfg.General.RSGAZ2.PortCfg.COMPort));
			allGeneralConfig.Add(new CmbConfigItemView<PowerUpModes>(cfg.General.RSGAZ2.PortPower.PowerUpMode,
				new ValueName<PowerUpModes>[] {
				new ValueName<PowerUpModes>("Wyłączony",PowerUpModes.Off,"", true),
				new ValueName<PowerUpModes>("Na czas trwania komunikacji",PowerUpModes.DuringCommunication, "", true),
			}, "", 196));
			// Bounds per item: power delay 0 to 60 s, protocol timeout 1 to 60 s, sleep 0 to 10000
			// ms, retries 0 to 5.
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.RSGAZ2.PortPower.PowerDelay, "s", 0, 60, ""));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.RSGAZ2.PortProtocol.Timeout, "s", 1, 60, ""));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.RSGAZ2.PortProtocol.GMSleep, "ms", 0, 10000, ""));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.RSGAZ2.PortProtocol.Retries, "", 0, 5, ""));

			// Step values are limited to 1 to 255, so a step of zero cannot be entered through
			// these views.
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.DataProtocols.GazModem.KWDBStep, "", 1, 255, ""));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.DataProtocols.GazModem.DPStep, "", 1, 255, ""));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.DataProtocols.GazModem.ZDStep, "", 1, 255, ""));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.DataProtocols.GazModem.DROStep, "", 1, 255, ""));
			// GasHour is bounded to 0 to 23, one value per hour of the day.
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.DataProtocols.GazModem.GasHour, "", 0, 23, ""));
			// Stores the Modbus function code itself: 0x03 reads holding registers and 0x04 reads
			// input registers.
			allGeneralConfig.Add(new CmbConfigItemView<UInt16>(cfg.General.DataProtocols.Modbus.ModbusReadFunc, new ValueName<UInt16>[]{
				new ValueName<UInt16>("(0x03)", 0x0003, "ReadHoldingRegisters", true),
				new ValueName<UInt16>("(0x04)", 0x0004, "ReadInputRegisters", true)
			}, "", 196));

			// Every APN combo gets its own GetAPNs2 array built from the current APN1 and APN2
			// items.
			allGeneralConfig.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ServerOnline.APNSelection, GetAPNs2(cfg), "", 196));
			// Server mode is a flags view, so TCP, UDP and CSD can be combined in one stored
			// value.
			allGeneralConfig.Add(new FlagsUC<ServerMode>(cfg.General.CommunicationChannels.ServerOnline.Mode, new ValueName<ServerMode>[]{
				new ValueName<ServerMode>("TCP",	ServerMode.TCP,  "", true),
				new ValueName<ServerMode>("UDP",	ServerMode.UDP,  "", true),
				new ValueName<ServerMode>("CSD",	ServerMode.CSD,  "", true)
			}));
			// Ports span the full UInt16 range, 0 to 65535.
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.CommunicationChannels.ServerOnline.Port, "", 0, 65535, ""));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.CommunicationChannels.ServerOnline.PortUDP, "", 0, 65535, ""));
			// Online active time is bounded to 5 to 90 min and silent time to 30 to 120 s.
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.CommunicationChannels.ServerOnline.ActiveTime, "min", 5, 90, ""));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.CommunicationChannels.ServerOnline.SilentTime, "s", 30, 120, ""));
			
			allGeneralConfig.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.FTP.APNSelection, GetAPNs2(cfg), "", 196));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Address, 180));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.CommunicationChannels.FTP.Port, "", 0, 65535, ""));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.User, 180));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.FTP.Password, 180, true));
			allGeneralConfig.Add(new BoolConfigItemV(cfg.General.CommunicationChannels.FTP.PassiveMode, "Włączony"));
			
			// Three SCADA targets, each an APN choice, an address and a port. The same address and
			// port items are passed again to every profile's active-channel view.
			allGeneralConfig.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection1, GetAPNs2(cfg), "", 196));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress1, 180));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port1, "", 0, 65535, ""));
			allGeneralConfig.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection2, GetAPNs2(cfg), "", 196));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress2, 180));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port2, "", 0, 65535, ""));
			allGeneralConfig.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.ScadaTCPUDP.APNSelection3, GetAPNs2(cfg), "", 196));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress3, 180));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.CommunicationChannels.ScadaTCPUDP.Port3, "", 0, 65535, ""));
			
			// Chooses the direction of clock synchronisation between this device and the RS-GAZ2
			// device, or none.
			allGeneralConfig.Add(new CmbConfigItemView<TimeSyncMode>(cfg.General.Time.General.TimeSyncMode, new ValueName<TimeSyncMode>[]{
				new ValueName<TimeSyncMode>("Brak",  TimeSyncMode.NONE, "", true),
				new ValueName<TimeSyncMode>("Z CTS04 do urządzenia RS-GAZ2", TimeSyncMode.CTS04ToRSGAZ2, "", true),
				new ValueName<TimeSyncMode>("Z urządzenia RS-GAZ2 do CTS04", TimeSyncMode.RSGAZ2ToCTS04, "", true)
			}, "", 196));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.Time.General.GMUser, 180));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.Time.General.GMPass, 180, true));
			// The third argument of each choice holds a longer explanation of the option.
			allGeneralConfig.Add(new CmbConfigItemView<TimeOptions>(cfg.General.Time.General.SummerTimeMode, new ValueName<TimeOptions>[]{
				new ValueName<TimeOptions>("Wyłączona",	TimeOptions.Off,       "", true),
				new ValueName<TimeOptions>("Automatyczna zmiana",	TimeOptions.AutoChange, "Urządzenie będzie automatycznie zmieniać czas z letniego na zimowy", true),
				new ValueName<TimeOptions>("Czas zimowy",	TimeOptions.WinterTime,  "Urządzenie będzie pracować tylko na czasie zimowym.\nOpcja ta będzie uwzględniana również przy synchronizacji z serwerem NTP oraz przy ręcznym wprowadzaniu czasu.", true)
			}, "", 196));
			
			// Inputs 1 and 2 get the same four views: alarm mode, SMS recipients, SMS text of up
			// to 250 and debounce time of 0 to 99 min. The recipient view receives both the flag
			// choices and the three number items.
			allGeneralConfig.Add(new InputAlarmConfigItem2V(cfg.General.Inputs.Input1.AlarmMode));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Inputs.Input1.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.Inputs.Input1.SMSText, 250));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.Inputs.Input1.DebounceTime, "min", 0, 99, ""));

			allGeneralConfig.Add(new InputAlarmConfigItem2V(cfg.General.Inputs.Input2.AlarmMode));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Inputs.Input2.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.Inputs.Input2.SMSText, 250));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.Inputs.Input2.DebounceTime, "min", 0, 99, ""));

			// Optical port speed uses the Bauds list, so the stored value is the bit rate itself.
			allGeneralConfig.Add(new CmbConfigItemView<UInt32>(cfg.General.General.Opto.OptoBaud, Bauds, "bitów na sekundę", 80));
			// The stored value counts minutes at 60 per hour: "Po 3 godzinach" stores 180, "Po 24
			// godzinach" 1440, and "Po 3 dniach" 3 × 1440 = 4320; 0 means never.
			allGeneralConfig.Add(new CmbConfigItemView<UInt16>(cfg.General.General.Opto.OptoGazSleepTime, new ValueName<UInt16>[]{
				new ValueName<UInt16>("Nigdy",	             0, "", true),
				new ValueName<UInt16>("Po 1 minucie",	     1, "", true),
				new ValueName<UInt16>("Po 5 minutach",	     5, "", true),
				new ValueName<UInt16>("Po 15 minutach",	    15, "", true),
				new ValueName<UInt16>("Po 30 minutach",	    30, "", true),
				new ValueName<UInt16>("Po 60 minutach",	    60, "", true),
				new ValueName<UInt16>("Po 3 godzinach",	   180, "", true),
				new ValueName<UInt16>("Po 12 godzinach",   720, "", true),
				new ValueName<UInt16>("Po 24 godzinach",  1440, "", true),
				new ValueName<UInt16>("Po 3 dniach",	  4320, "", true)
			}, "", 196));

			// Alarms and events use the same view type, each bound to its own mode item.
			allGeneralConfig.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.AlarmsMode));
			allGeneralConfig.Add(new DevEventsAlarmsConfigItemV(cfg.General.General.Diagnostics.EventsMode));
			allGeneralConfig.Add(new CmbConfigItemView<DeviceStateMode>(cfg.General.General.Synchronization.DeviceMode,
				new ValueName<DeviceStateMode>[]{
				new ValueName<DeviceStateMode>("Wyłączone",	DeviceStateMode.Off, "Urządzenie wyłączone",  true),
				new ValueName<DeviceStateMode>("Włączone",	DeviceStateMode.OnAlways, "Urządzenie włączone",  true),
				new ValueName<DeviceStateMode>("Włączone po synchronizacji",	DeviceStateMode.OnAfterSync, "Urządzenie zostanie włączone po synchronizacji",  true),
			}, "", 196));
			allGeneralConfig.Add(new CmbConfigItemView<SynchReaction>(cfg.General.General.Synchronization.PairMode,
				new ValueName<SynchReaction>[]{
				new ValueName<SynchReaction>("Normalna praca", SynchReaction.NormalWork, "Kontynuowane będzie odczytywanie zgodnie z istniejącymi ustawieniami i wartościami wewnętrznych indeksów urządzenia",  true),
				new ValueName<SynchReaction>("Ponowne parowanie urządzenia",	SynchReaction.PairAgain, "Nastąpi procedura parowania z urządzeniem\nOdpowiednie wewnętrzne indeksy zostaną przestawione na domyślne dla procedury parowania wartości",  true),
				new ValueName<SynchReaction>("Przerwanie pracy",	SynchReaction.Stop, "Zostanie przerwane odczytywanie urządzenia, do czasu ręcznej synchronizacji z nowym podłączonym urządzeniem",  true),
			}, "", 196));

			allGeneralConfig.Add(new BoolConfigItemV(cfg.General.General.Diagnostics.EconomyModeActive, "Włączony"));

			allGeneralConfig.Add(new BoolConfigItemV(cfg.General.General.Configuration.SendConfigToFtp, "Włączony"));
			// Configuration version is shown read-only.
			allGeneralConfig.Add(new ConfigItemROV<UInt16>(cfg.General.General.Configuration.CfgVer, 80));
			
			// NTP server selection; the minimum time difference that follows comes from the
			// general time settings and is bounded to 5 to 300 s.
			allGeneralConfig.Add(new CmbConfigItemView<APNSelection>(cfg.General.Time.NTP.APNSelection, GetAPNs2(cfg), "", 196));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.Time.NTP.NTPAddress, 180));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.Time.General.MinimumTimeDifference, "s", 5, 300, ""));

			// Each SMS number is edited here once, while the recipient and channel views elsewhere
			// receive the same items.
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber1, 180));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber2, 180));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.SMS.SMSNumber3, 180));
			
			// Schedules 1 to 10 each add three views in order: timing, task flags and SMS
			// recipients. New choice and number arrays are built for every view.
			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule1.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule1.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule1.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule2.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule2.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule2.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule3.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule3.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule3.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule4.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule4.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule4.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule5.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule5.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule5.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule6.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule6.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule6.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule7.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule7.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule7.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule8.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule8.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule8.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule9.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule9.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule9.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));
			allGeneralConfig.Add(new ScheduleConfigItemV(cfg.General.Schedules.Schedule10.Schedule));
			allGeneralConfig.Add(new FlagsUC<ScheduleTask>(cfg.General.Schedules.Schedule10.Task, GetScheduleTasks()));
			allGeneralConfig.Add(new SMSNumFlagsUC<SMSActive>(cfg.General.Schedules.Schedule10.SMSActive, GetSMSActives(), GetSMSNumbers(cfg)));

			// Mail settings: APN choice, SMTP server and port over the full UInt16 range,
			// credentials, and sender and receiver addresses.
			allGeneralConfig.Add(new CmbConfigItemView<APNSelection>(cfg.General.CommunicationChannels.Mail.APNSelection, GetAPNs2(cfg), "", 196));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.SMTPAddress, 200));
			allGeneralConfig.Add(new ValueNumConfigItemV<UInt16>(cfg.General.CommunicationChannels.Mail.SMTPPort, "", 0, 65535, ""));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.User, 200));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.Password, 180, true));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.SenderAddress, 220));
			allGeneralConfig.Add(new StringConfigItemV(cfg.General.CommunicationChannels.Mail.ReceiverAddress, 220));

			return allGeneralConfig.ToArray();
		}

		/// <summary>
		/// Builds the views for one ProfileConfiguration and is called three times, so every
		/// profile has its own instance of every view. profileNum, 1 to 3, selects the detector
		/// handed to the data-definition and DRO table views. cfg supplies the shared SMS, address
		/// and port items.
		/// </summary>
		private IConfigItemView[] GetProfileConfig(ProfileConfiguration profCfg, Byte profileNum, ConfigurationCTS04Modelv14 cfg)
		{
			List<IConfigItemView> allProfileCfg = new List<IConfigItemView>();
			
			// Structure modes for DP, ZD and momentary data may include AfterSync; the time
			// structure mode may not.
			allProfileCfg.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.DPMode, GetStructOptions(), "", 196));
			allProfileCfg.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.ZDMode, GetStructOptions(), "", 196));
			allProfileCfg.Add(new CmbConfigItemView<StructOptions2>(profCfg.GazModem.Structures.MomentaryMode, GetStructOptions(), "", 196));
			allProfileCfg.Add(new CmbConfigItemView<StructOptions>(profCfg.GazModem.Structures.TimeMode, GetStructOptions2(), "", 196));

			// GM1 entries OR GazModem1Mode into the mode value, so a single stored value carries
			// both the read mode and the variant.
			allProfileCfg.Add(new CmbConfigItemView<CurrentGM2DataMode>(profCfg.GazModem.CurrentDataGM2.CurrentDataMode, new ValueName<CurrentGM2DataMode>[]{
				new ValueName<CurrentGM2DataMode>("Wyłączone",	   CurrentGM2DataMode.Off,	            "", true),
				new ValueName<CurrentGM2DataMode>("Jednorazowo GM1",     CurrentGM2DataMode.Once | CurrentGM2DataMode.GazModem1Mode,	            "", true),
				new ValueName<CurrentGM2DataMode>("Jednorazowo GM2",     CurrentGM2DataMode.Once,	            "", true),
				new ValueName<CurrentGM2DataMode>("Zawsze GM1",              CurrentGM2DataMode.Always | CurrentGM2DataMode.GazModem1Mode,	            "", true),
				new ValueName<CurrentGM2DataMode>("Zawsze GM2",              CurrentGM2DataMode.Always,	            "", true)
			}, "", 196));
			// The callback supplies the definitions the view offers. It runs when the view calls
			// it and looks up the detector's current Device at that time. If bit 0x80 of the mode
			// value is clear it returns DPDefinition; if set, an empty array. E.g. a value of 0x81
			// gives no entries and 0x01 gives DPDefinition.
			allProfileCfg.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.CurrentDataGM2.CurrentDataDefinition, profCfg.GazModem.CurrentDataGM2.CurrentDataMode, GetDetector(profileNum), profileNum, "Indeks początkowy", "Ilość", 10, () => {
				return ((((int)profCfg.GazModem.CurrentDataGM2.CurrentDataMode.Value) & 0x80) != 128) ? GetDetector(profileNum).Device.DPDefinition : new DPHelper[] { };
			} ));
			
			allProfileCfg.Add(new CmbConfigItemView<DROGM2Mode>(profCfg.GazModem.DRODataGM2.DROMode, new ValueName<DROGM2Mode>[]{
				new ValueName<DROGM2Mode>("Wyłączone",	   DROGM2Mode.Off,	            "", true),
				new ValueName<DROGM2Mode>("Od wybranej daty GM1",     DROGM2Mode.FromTime | DROGM2Mode.GazModem1Mode,	            "", true),
				new ValueName<DROGM2Mode>("Od wybranej daty GM2",              DROGM2Mode.FromTime,	            "", true),
			}, "", 196));
			// Sample indexes span the full UInt32 range, 0 to 4294967295.
			allProfileCfg.Add(new ValueNumConfigItemV<UInt32>(profCfg.GazModem.DRODataGM2.SampleIdx, "", 0, 4294967295, ""));
			// The DRO start time is edited to the minute; the DRD date below only to the day, and
			// the momentary time to the second.
			allProfileCfg.Add(new GMTimeConfigItemV(profCfg.GazModem.DRODataGM2.StartTime, "yyyy-MM-dd HH:mm"));
			// The DRO table view gets the profile's detector and the DRO mode item alongside the
			// indexes to read.
			allProfileCfg.Add(new DROTableConfigItem2V(profCfg.GazModem.DRODataGM2.DROIndexesToRead, profileNum, GetDetector(profileNum), profCfg.GazModem.DRODataGM2.DROMode));
			allProfileCfg.Add(new ValueNumConfigItemV<UInt16>(profCfg.GazModem.DRODataGM2.MaxReadSamples, "", 1, 65535, ""));

			allProfileCfg.Add(new CmbConfigItemView<DDGM3Mode>(profCfg.GazModem.DRDDataGM3.DRDMode, new ValueName<DDGM3Mode>[]{
				new ValueName<DDGM3Mode>("Wyłączone",	   DDGM3Mode.Off,	            "", true),
				new ValueName<DDGM3Mode>("Z ostatniej doby gazowniczej GM1",     DDGM3Mode.LastGasDay | DDGM3Mode.GazModem1Mode,	            "", true),
				new ValueName<DDGM3Mode>("Z ostatniej doby gazowniczej GM3",     DDGM3Mode.LastGasDay,	            "", true),
				new ValueName<DDGM3Mode>("Od wybranej daty GM1",              DDGM3Mode.FromTime | DDGM3Mode.GazModem1Mode,	            "", true),
				new ValueName<DDGM3Mode>("Od wybranej daty GM3",              DDGM3Mode.FromTime,	            "", true),
			}, "", 196));
			allProfileCfg.Add(new GMTimeConfigItemV(profCfg.GazModem.DRDDataGM3.DRDTime, "yyyy-MM-dd"));
			allProfileCfg.Add(new ValueNumConfigItemV<UInt32>(profCfg.GazModem.DRDDataGM3.SampleIdx, "", 0, 4294967295, ""));
			// Same bit 0x80 test as for current data, here choosing between two device definition
			// sets: clear gives DDGM3Oefinition, set gives DDGM1Oefinition.
			allProfileCfg.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.DRDDataGM3.ElementsToGet, profCfg.GazModem.DRDDataGM3.DRDMode, GetDetector(profileNum), profileNum, "Indeks początkowy", "Ilość", 10, () => {
				return ((((int)profCfg.GazModem.DRDDataGM3.DRDMode.Value) & 0x80) != 128) ? GetDetector(profileNum).Device.DDGM3Oefinition : GetDetector(profileNum).Device.DDGM1Oefinition;
			} ));

			// Events can be read from a unique GM3 index or as the last n events in GM2 or GM1
			// form; EventsToRead and StartIdx are the inputs for those modes.
			allProfileCfg.Add(new CmbConfigItemView<Ev3Mode>(profCfg.GazModem.EventsGM3.EventsMode, new ValueName<Ev3Mode>[]{
				new ValueName<Ev3Mode>("Wyłączone",	   Ev3Mode.Off,	            "", true),
				new ValueName<Ev3Mode>("Od unikalnego indeksu GM3",     Ev3Mode.FromIdxGM3,	            "", true),
				new ValueName<Ev3Mode>("Ostatnich n zdarzeń GM2",     Ev3Mode.Last_n_EventsGM2,	            "", true),
				new ValueName<Ev3Mode>("Ostatnich n zdarzeń GM1",     Ev3Mode.Last_n_EventsGM1,	            "", true),
			}, "", 196));
			allProfileCfg.Add(new ValueNumConfigItemV<UInt16>(profCfg.GazModem.EventsGM3.EventsToRead, "", 0, 65535, ""));
			allProfileCfg.Add(new ValueNumConfigItemV<UInt32>(profCfg.GazModem.EventsGM3.StartIdx, "", 0, 4294967295, ""));
			allProfileCfg.Add(new BoolConfigItemV(profCfg.GazModem.EventsGM3.ReadOpenEvents, "Doczytuj"));

			// Momentary data is read from an index or from a chosen time, edited by the time and
			// index views that follow.
			allProfileCfg.Add(new CmbConfigItemView<DRCDataGM3Mode>(profCfg.GazModem.MomentaryDataGM3.Mode, new ValueName<DRCDataGM3Mode>[]{
				new ValueName<DRCDataGM3Mode>("Wyłączone",	            DRCDataGM3Mode.Off,	            "", true),
				new ValueName<DRCDataGM3Mode>("Od indeksu",           DRCDataGM3Mode.FromIdx,	            "", true),
				new ValueName<DRCDataGM3Mode>("Od wybranej daty",              DRCDataGM3Mode.FromTime,	            "", true),
			}, "", 196));
			
			allProfileCfg.Add(new GMTimeConfigItemV(profCfg.GazModem.MomentaryDataGM3.Time, "yyyy-MM-dd HH:mm:ss"));
			allProfileCfg.Add(new ValueNumConfigItemV<UInt32>(profCfg.GazModem.MomentaryDataGM3.SampleIdx, "", 0, 4294967295, ""));
			// Momentary data always offers DCHWGM3Oefinition, whatever the mode value.
			allProfileCfg.Add(new DataDefinitionConfigItemV2(profCfg.GazModem.MomentaryDataGM3.ElementsToGet, profCfg.GazModem.MomentaryDataGM3.Mode, GetDetector(profileNum), profileNum, "Indeks początkowy", "Ilość", 10,
					() => { return GetDetector(profileNum).Device.DCHWGM3Oefinition; } ));
			allProfileCfg.Add(new ValueNumConfigItemV<UInt16>(profCfg.GazModem.MomentaryDataGM3.MaxSamplesToRead, "", 1, 65535, ""));			

			// The Modbus definition has no mode item (null) and no definition callback, and passes
			// 80 where the GazModem definitions pass 10.
			allProfileCfg.Add(new DataDefinitionConfigItemV2(profCfg.Modbus.ModbusDataDefinition, null, GetDetector(profileNum), profileNum, "Rejestr początkowy", "Ilość", 80));
			// Profile communication channel is a flags view, so several channels can be combined.
			allProfileCfg.Add(new FlagsUC<CommChannel>(profCfg.General.CommunicationChannel, new ValueName<CommChannel>[]{
				new ValueName<CommChannel>("CSD",	CommChannel.CSD,  "", true),
				new ValueName<CommChannel>("TCP",	CommChannel.TCP,  "", true),
				new ValueName<CommChannel>("UDP",	CommChannel.UDP,  "", true),
				new ValueName<CommChannel>("FTP",	CommChannel.FTP,  "", true),
				new ValueName<CommChannel>("Email",	CommChannel.EMAIL,  "", true)
			}));
			// The active-channel flags view receives the CommunicationChannel item plus three
			// index-aligned arrays, each ordered 1 to 3: SMS numbers, SCADA addresses and SCADA
			// ports.
			allProfileCfg.Add(new ChannelsAddressesFlagsUC<ActiveChannels>(profCfg.General.ActiveChannels, new ValueName<ActiveChannels>[]{
				new ValueName<ActiveChannels>("CSD 1",	ActiveChannels.CSD_1,  "", true),
				new ValueName<ActiveChannels>("CSD 2",	ActiveChannels.CSD_2,  "", true),
				new ValueName<ActiveChannels>("CSD 3",	ActiveChannels.CSD_3,  "", true),
				new ValueName<ActiveChannels>("TCP 1",	ActiveChannels.TCP_1,  "", true),
				new ValueName<ActiveChannels>("TCP 2",	ActiveChannels.TCP_2,  "", true),
				new ValueName<ActiveChannels>("TCP 3",	ActiveChannels.TCP_3,  "", true),
				new ValueName<ActiveChannels>("UDP 1",	ActiveChannels.UDP_1,  "", true),
				new ValueName<ActiveChannels>("UDP 2",	ActiveChannels.UDP_2,  "", true),
				new ValueName<ActiveChannels>("UDP 3",	ActiveChannels.UDP_3,  "", true)
			}, profCfg.General.CommunicationChannel, new BytesValueConfigItem<string>[]{
				cfg.General.CommunicationChannels.SMS.SMSNumber1,
				cfg.General.CommunicationChannels.SMS.SMSNumber2,
				cfg.General.CommunicationChannels.SMS.SMSNumber3
			}, new BytesValueConfigItem<string>[]{
				cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress1,
				cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress2,
				cfg.General.CommunicationChannels.ScadaTCPUDP.IPAddress3
			}, new BytesValueConfigItem<UInt16>[]{
				cfg.General.CommunicationChannels.ScadaTCPUDP.Port1,
				cfg.General.CommunicationChannels.ScadaTCPUDP.Port2,
				cfg.General.CommunicationChannels.ScadaTCPUDP.Port3
			}));
			// Chooses whether the profile reads data over GazModem, over Modbus, or not at all.
			allProfileCfg.Add(new CmbConfigItemView<ReadDataMode>(profCfg.General.ReadDataType, new ValueName<ReadDataMode>[] {
				new ValueName<ReadDataMode>("Brak", ReadDataMode.NONE, "", true),
				new ValueName<ReadDataMode>("GazModem", ReadDataMode.GazModem, "", true),
				new ValueName<ReadDataMode>("Modbus", ReadDataMode.Modbus, "", true)
			}, "", 196));
			allProfileCfg.Add(new GMAddressConfigItemV(profCfg.General.DeviceAddress));
			allProfileCfg.Add(new BoolConfigItemV(profCfg.General.IncludeQuestionFrames, "Wysyłaj"));

			return allProfileCfg.ToArray();
		}

		/// <summary>
		/// Walks two levels of groups. Each part is cast to ISubGroup, which throws
		/// InvalidCastException for a part that does not implement it. Each of its groups is
		/// handled, and when such a group is itself a subgroup its direct children are handled too.
		/// Groups nested deeper get no bindings.
		/// </summary>
		private void AddVisibilityBindings(IConfigurationPart[] parts)
		{
			foreach (var item in parts)
			{
				foreach (var subItem in ((ISubGroup)item).Groups)
				{
					HandleGroup(subItem);
					if (subItem is ISubGroup)
					{
						foreach (var subItem2 in (subItem as ISubGroup).Groups)
						{
							HandleGroup(subItem2);
						}
					}
				}
			}
		}


		/// <summary>
		/// Links each CanShow property of the group to the control editing the item it governs.
		/// Stripping the 7-character "CanShow" prefix gives the name of a sibling property, e.g.
		/// CanShowAPN1 gives APN1. That property's item is read, and the wrapper whose view edits
		/// that same item is looked up. Names with no matching item or wrapper are skipped.
		/// </summary>
		private void HandleGroup(IConfigurationGroup group)
		{
			var props = FindProperties(group);
			if (props == null || props.Length == 0)
				return;
			foreach (var item2 in props)
			{
				var cfgItem = FindCfgItemByName(group, item2.Name.Substring(7));
				if (cfgItem == null)
					continue;
				// This read of Configuration fills the cache on first use during construction.
				// Find returns the first wrapper whose view holds this same item.
				var fndCfgUC = this.Configuration.Find(w => w.ControlView.Config == cfgItem);
				if (fndCfgUC == null)
					continue;
				// Binds the control's Visible to the CanShow property with formatting enabled. The
				// Format handler below decides the final value whenever the group property
				// changes.
				var bnd = new Binding("Visible", group, item2.Name, true, DataSourceUpdateMode.OnPropertyChanged);
				// Visible only when CanShow is true and the item's FilterLevel does not exceed the
				// global ConfigFilterLevel. E.g. FilterLevel 2 with a global level of 1 stays
				// hidden even when CanShow is true. The global level is read each time the handler
				// runs, not when the binding is created.
				bnd.Format += (object s, ConvertEventArgs e) => {
					if ((bool)e.Value && fndCfgUC.ControlView.Config.FilterLevel <= AppConstants.Configuration.ConfigFilterLevel)
						e.Value = true;
					else
						e.Value = false;
				};
				(fndCfgUC.UC as Control).DataBindings.Add(bnd);
			}
		}

		/// <summary>
		/// Selects the public properties of the group's runtime type that are bool and whose names
		/// start with "CanShow"; the prefix match is case-sensitive.
		/// </summary>
		private System.Reflection.PropertyInfo[] FindProperties(IConfigurationGroup group)
		{
			return Array.FindAll<System.Reflection.PropertyInfo>(((object)group).GetType().GetProperties(), w => {
				if (w.PropertyType == typeof(bool) && w.Name.StartsWith("CanShow"))
					return true;
				return false;
			});
		}

		/// <summary>
		/// Finds a public property with exactly this name on the group's runtime type and returns
		/// its value as ConfigItemBase. Returns null when no such property exists or its value is
		/// not a ConfigItemBase.
		/// </summary>
		private ConfigItemBase FindCfgItemByName(IConfigurationGroup group, string name)
		{
			var fnd = Array.Find<System.Reflection.PropertyInfo>(((object)group).GetType().GetProperties(), w => { if (w.Name == name) return true; return false; });
			if (fnd != null)
				return fnd.GetValue(group, null) as ConfigItemBase;
			return null;
		}
	}
}
