using System;
using EvmeLix.GazModem;
using CTS04Config.Configuration.ConfigControls.Special;
using CTS04Config.Properties;

namespace CTS04Config.Model.v14
{
    /// <summary>
    /// Wersja 15: elementy i rejestry jak w 16 (bez trybu sieci i wersji modemu w widokach)
    /// </summary>
    public class ConfigurationCTS04Modelv15 : ConfigurationCTS04Modelv16
    {
        public override string ConfigVersion { get { return "15"; } }
    }

    /// <summary>
    /// Wersja 14: elementy i rejestry jak w 16 (widoki bez katalogu FTP, SSL poczty i początku odczytu)
    /// </summary>
    public class ConfigurationCTS04Modelv14 : ConfigurationCTS04Model<ProfileConfiguration>
    {
        public ConfigurationCTS04Modelv14() : base(n => new ProfileConfiguration(n)) { }

        public override string ConfigVersion { get { return "14"; } }
    }

    /// <summary>
    /// Wersja 116: elementy i rejestry jak w 16, z trybem sieci i wersją firmware modemu GSM w widokach
    /// </summary>
    public class ConfigurationCTS04Modelv116 : ConfigurationCTS04Modelv16
    {
        public override string ConfigVersion { get { return "116"; } }
    }

    /// <summary>
    /// Wersja 16 (profile z trybami PLUM)
    /// </summary>
    public class ConfigurationCTS04Modelv16 : ConfigurationCTS04Model<ProfileConfiguration15>
    {
        public ConfigurationCTS04Modelv16() : base(n => new ProfileConfiguration15(n)) { }

        public override string ConfigVersion { get { return "16"; } }
    }

    /// <summary>
    /// Konfiguracja CTS-04: część urządzenia (obszar Device) i trzy profile (obszary Profile1-3), każda
    /// z elementami kolejno od adresu 0 swojego obszaru (1000 B)
    /// </summary>
    public abstract class ConfigurationCTS04Model<TProfile> : IConfigurationCTS04 where TProfile : ConfigPart
    {
        protected ConfigurationCTS04Model(Func<byte, TProfile> profile)
        {
            General = new DevicePart();
            Profile1 = profile(1);
            Profile2 = profile(2);
            Profile3 = profile(3);
        }

        public abstract string ConfigVersion { get; }

        public DevicePart General { get; private set; }
        public TProfile Profile1 { get; private set; }
        public TProfile Profile2 { get; private set; }
        public TProfile Profile3 { get; private set; }

        public IConfigurationPart[] ConfigurationParts { get { return new IConfigurationPart[] { General, Profile1, Profile2, Profile3 }; } }

        public void RefreshCanShow() { }

        public class DevicePart : ConfigPart
        {
            public DevicePart() : base(Resources.Ogólna, ImgElementCTS04.General, ConfigurationType.Device) { }
            public readonly GSMGroup GSM = new GSMGroup();
            public readonly RSGAZ2Group RSGAZ2 = new RSGAZ2Group();
            public readonly DataProtocolsGroup DataProtocols = new DataProtocolsGroup();
            public readonly CommunicationChannelsGroup CommunicationChannels = new CommunicationChannelsGroup();
            public readonly TimeGroup Time = new TimeGroup();
            public readonly InputsGroup Inputs = new InputsGroup();
            public readonly GeneralGroup General = new GeneralGroup();
            public readonly SchedulesGroup Schedules = new SchedulesGroup();
        }

        public class GSMGroup : ConfigGroup
        {
            public GSMGroup() : base("GSM", ImgElementCTS04.GSM) { }
            public readonly BytesValueConfigItem<string> APN1 = Str("APN 1", 32);
            public readonly BytesValueConfigItem<string> User1 = Str("Użytkownik APN 1", 16);
            public readonly BytesValueConfigItem<string> Password1 = Str("Hasło APN 1", 16);
            public readonly BytesValueConfigItem<string> APN2 = Str("APN 2", 32);
            public readonly BytesValueConfigItem<string> User2 = Str("Użytkownik APN 2", 16);
            public readonly BytesValueConfigItem<string> Password2 = Str("Hasło APN 2", 16);
            public readonly BytesValueConfigItem<string> Pin = Str("PIN", 5);
            public readonly BytesValueConfigItem<eeNetworkMode> NetworkMode = Num<eeNetworkMode>("Tryb sieci", 0);
            public readonly BytesValueConfigItem<string> ModemFirmwareVersion = Str(Resources.WersjaFirmwareModemuGSM, 32);
        }

        public class RSGAZ2Group : ConfigGroup
        {
            public RSGAZ2Group() : base(Resources.UrządzenieRSGAZ2, ImgElementCTS04.RSGaz2) { }
            public readonly PortCfgGroup PortCfg = new PortCfgGroup();
            public readonly PortPowerGroup PortPower = new PortPowerGroup();
            public readonly PortProtocolGroup PortProtocol = new PortProtocolGroup();
        }

        public class PortCfgGroup : ConfigGroup
        {
            public PortCfgGroup() : base("Port", ImgElementCTS04.RSGaz2) { }
            public readonly BytesValueConfigItem<COMCfgModel> COMPort = COMPort("Parametry portu");
        }

        public class PortPowerGroup : ConfigGroup
        {
            public PortPowerGroup() : base(Resources.Zasilanie, ImgElementCTS04.Power) { }
            public readonly BytesValueConfigItem<PowerUpModes> PowerUpMode = Num<PowerUpModes>(Resources.TrybZasilaniaRSGAZ2, 0);
            public readonly BytesValueConfigItem<ushort> PowerDelay = Num<ushort>(Resources.OpóźnienieZasilaniaRSGAZ2, 1, 0, 60);
        }

        public class PortProtocolGroup : ConfigGroup
        {
            public PortProtocolGroup() : base("Protokół", ImgElementCTS04.RSGaz2Prot) { }
            public readonly BytesValueConfigItem<ushort> Timeout = Num<ushort>("Czas oczekiwania na odpowiedź", 5, 1, 60);
            public readonly BytesValueConfigItem<ushort> GMSleep = Num<ushort>("Przerwa między zapytaniami", 0, 0, 10000);
            public readonly BytesValueConfigItem<ushort> Retries = Num<ushort>("Liczba powtórzeń", 3, 0, 5);
        }

        public class DataProtocolsGroup : ConfigGroup
        {
            public DataProtocolsGroup() : base("Protokoły danych", ImgElementCTS04.Protocols) { }
            public readonly GazModemProtocolGroup GazModem = new GazModemProtocolGroup();
            public readonly ModbusProtocolGroup Modbus = new ModbusProtocolGroup();
        }

        public class GazModemProtocolGroup : ConfigGroup
        {
            public GazModemProtocolGroup() : base("GazModem", ImgElementCTS04.GazModem) { }
            public readonly BytesValueConfigItem<ushort> KWDBStep = Num<ushort>("Krok odczytu KWDB", 10, 1, 255);
            public readonly BytesValueConfigItem<ushort> DPStep = Num<ushort>("Krok odczytu DP", 10, 1, 255);
            public readonly BytesValueConfigItem<ushort> ZDStep = Num<ushort>("Krok odczytu ZD", 10, 1, 255);
            public readonly BytesValueConfigItem<ushort> DROStep = Num<ushort>("Krok odczytu DRO", 10, 1, 255);
            public readonly BytesValueConfigItem<ushort> GasHour = Num<ushort>("Godzina gazownicza", 6, 0, 23);
        }

        public class ModbusProtocolGroup : ConfigGroup
        {
            public ModbusProtocolGroup() : base("Modbus", ImgElementCTS04.Modbus) { }
            public readonly BytesValueConfigItem<ushort> ModbusReadFunc = Num<ushort>("Funkcja odczytu", 3, 3, 4);
        }

        public class CommunicationChannelsGroup : ConfigGroup
        {
            public CommunicationChannelsGroup() : base("Kanały komunikacji", ImgElementCTS04.Channels) { }
            public readonly ServerOnlineGroup ServerOnline = new ServerOnlineGroup();
            public readonly FTPGroup FTP = new FTPGroup();
            public readonly ScadaTCPUDPGroup ScadaTCPUDP = new ScadaTCPUDPGroup();
            public readonly SMSGroup SMS = new SMSGroup();
            public readonly MailGroup Mail = new MailGroup();
        }

        public class ServerOnlineGroup : ConfigGroup
        {
            public ServerOnlineGroup() : base(Resources.TrybOnline, ImgElementCTS04.ServerMode) { }
            public readonly BytesValueConfigItem<APNSelection> APNSelection = Num<APNSelection>("APN", v14.APNSelection.APNPrimary);
            public readonly BytesValueConfigItem<ServerMode> Mode = Num<ServerMode>("Tryb serwera", v14.ServerMode.TCP);
            public readonly BytesValueConfigItem<ushort> Port = Num<ushort>("Port TCP", 5000, 0, 65535);
            public readonly BytesValueConfigItem<ushort> PortUDP = Num<ushort>("Port UDP", 5000, 0, 65535);
            public readonly BytesValueConfigItem<ushort> ActiveTime = Num<ushort>("Czas aktywności", 15, 5, 90);
            public readonly BytesValueConfigItem<ushort> SilentTime = Num<ushort>("Czas ciszy", 60, 30, 120);
        }

        public class FTPGroup : ConfigGroup
        {
            public FTPGroup() : base("FTP", ImgElementCTS04.FTP) { }
            public readonly BytesValueConfigItem<APNSelection> APNSelection = Num<APNSelection>("APN", v14.APNSelection.APNPrimary);
            public readonly BytesValueConfigItem<string> Address = Str("Adres serwera FTP", 32);
            public readonly BytesValueConfigItem<ushort> Port = Num<ushort>("Port", 21, 0, 65535);
            public readonly BytesValueConfigItem<string> User = Str("Użytkownik", 16);
            public readonly BytesValueConfigItem<string> Password = Str("Hasło", 16);
            public readonly BytesValueConfigItem<string> Path = Str("Katalog", 32);
            public readonly BytesValueConfigItem<bool> PassiveMode = Num<bool>("Tryb pasywny", true);
        }

        public class ScadaTCPUDPGroup : ConfigGroup
        {
            public ScadaTCPUDPGroup() : base("SCADA TCP/UDP", ImgElementCTS04.TCPUDP) { }
            public readonly BytesValueConfigItem<ushort> SilentTimeConnection = Num<ushort>("Czas ciszy połączenia", 60, 0, 600);
            public readonly BytesValueConfigItem<APNSelection> APNSelection1 = Num<APNSelection>("APN 1", v14.APNSelection.APNPrimary);
            public readonly BytesValueConfigItem<string> IPAddress1 = Str(Resources.AdresIP + " 1", 32);
            public readonly BytesValueConfigItem<ushort> Port1 = Num<ushort>(Resources.Port + " 1", 0, 0, 65535);
            public readonly BytesValueConfigItem<APNSelection> APNSelection2 = Num<APNSelection>("APN 2", v14.APNSelection.APNPrimary);
            public readonly BytesValueConfigItem<string> IPAddress2 = Str(Resources.AdresIP + " 2", 32);
            public readonly BytesValueConfigItem<ushort> Port2 = Num<ushort>(Resources.Port + " 2", 0, 0, 65535);
            public readonly BytesValueConfigItem<APNSelection> APNSelection3 = Num<APNSelection>("APN 3", v14.APNSelection.APNPrimary);
            public readonly BytesValueConfigItem<string> IPAddress3 = Str(Resources.AdresIP + " 3", 32);
            public readonly BytesValueConfigItem<ushort> Port3 = Num<ushort>(Resources.Port + " 3", 0, 0, 65535);
        }

        public class SMSGroup : ConfigGroup
        {
            public SMSGroup() : base("SMS", ImgElementCTS04.Channels) { }
            public readonly BytesValueConfigItem<string> SMSNumber1 = Str(Resources.Numer1, 16);
            public readonly BytesValueConfigItem<string> SMSNumber2 = Str(Resources.Numer2, 16);
            public readonly BytesValueConfigItem<string> SMSNumber3 = Str(Resources.Numer3, 16);
        }

        public class MailGroup : ConfigGroup
        {
            public MailGroup() : base("E-mail", ImgElementCTS04.Mail) { }
            public readonly BytesValueConfigItem<APNSelection> APNSelection = Num<APNSelection>("APN", v14.APNSelection.APNPrimary);
            public readonly BytesValueConfigItem<string> SMTPAddress = Str("Serwer SMTP", 32);
            public readonly BytesValueConfigItem<bool> SSL = Num<bool>("SSL", false);
            public readonly BytesValueConfigItem<ushort> SMTPPort = Num<ushort>("Port SMTP", 25, 0, 65535);
            public readonly BytesValueConfigItem<string> User = Str("Użytkownik", 32);
            public readonly BytesValueConfigItem<string> Password = Str("Hasło", 16);
            public readonly BytesValueConfigItem<string> SenderAddress = Str("Nadawca", 32);
            public readonly BytesValueConfigItem<string> ReceiverAddress = Str("Odbiorca", 32);
        }

        public class TimeGroup : ConfigGroup
        {
            public TimeGroup() : base("Czas", ImgElementCTS04.Time) { }
            public readonly TimeGeneralGroup General = new TimeGeneralGroup();
            public readonly NTPGroup NTP = new NTPGroup();
        }

        public class TimeGeneralGroup : ConfigGroup
        {
            public TimeGeneralGroup() : base("Synchronizacja czasu", ImgElementCTS04.Sync) { }
            public readonly BytesValueConfigItem<TimeSyncMode> TimeSyncMode = Num<TimeSyncMode>("Tryb synchronizacji", 0);
            public readonly BytesValueConfigItem<string> GMUser = Str("Użytkownik GazModem", 8);
            public readonly BytesValueConfigItem<string> GMPass = Str("Hasło GazModem", 8);
            public readonly BytesValueConfigItem<TimeOptions> SummerTimeMode = Num<TimeOptions>("Czas letni", 0);
            public readonly BytesValueConfigItem<ushort> MinimumTimeDifference = Num<ushort>("Minimalna różnica czasu", 30, 5, 300);
        }

        public class NTPGroup : ConfigGroup
        {
            public NTPGroup() : base("NTP", ImgElementCTS04.NTP) { }
            public readonly BytesValueConfigItem<APNSelection> APNSelection = Num<APNSelection>("APN", v14.APNSelection.APNPrimary);
            public readonly BytesValueConfigItem<string> NTPAddress = Str("Serwer NTP", 32);
        }

        public class InputsGroup : ConfigGroup
        {
            public InputsGroup() : base(Resources.StanWejść, ImgElementCTS04.StateInputs) { }
            public readonly InputGroup Input1 = new InputGroup(Resources.Wejście1);
            public readonly InputGroup Input2 = new InputGroup(Resources.Wejście2);
        }

        public class InputGroup : ConfigGroup
        {
            public InputGroup(string name) : base(name, ImgElementCTS04.StateInputs) { }
            public readonly BytesValueConfigItem<InputAlarmMode> AlarmMode = Num<InputAlarmMode>("Tryb alarmu", 0);
            public readonly BytesValueConfigItem<SMSActive> SMSActive = Num<SMSActive>("Numery SMS", 0);
            public readonly BytesValueConfigItem<string> SMSText = Str(Resources.TreśćSMS, 48);
            public readonly BytesValueConfigItem<ushort> DebounceTime = Num<ushort>("Czas filtrowania", 0, 0, 99);
        }

        public class GeneralGroup : ConfigGroup
        {
            public GeneralGroup() : base(Resources.Ogólna, ImgElementCTS04.Configuration) { }
            public readonly OptoGroup Opto = new OptoGroup();
            public readonly DiagnosticsGroup Diagnostics = new DiagnosticsGroup();
            public readonly SynchronizationGroup Synchronization = new SynchronizationGroup();
            public readonly ConfigurationGroup Configuration = new ConfigurationGroup();
        }

        public class OptoGroup : ConfigGroup
        {
            public OptoGroup() : base("OPTO", ImgElementCTS04.Opto) { }
            public readonly BytesValueConfigItem<uint> OptoBaud = Num<uint>(Resources.Prędkość, 9600);
            public readonly BytesValueConfigItem<ushort> OptoGazSleepTime = Num<ushort>(Resources.Uśpiony, 5);
        }

        public class DiagnosticsGroup : ConfigGroup
        {
            public DiagnosticsGroup() : base(Resources.Diagnostyka, ImgElementCTS04.Diagnostics) { }
            public readonly BytesValueConfigItem<DeviceEventAlarmMode> AlarmsMode = Num<DeviceEventAlarmMode>("Alarmy", 0);
            public readonly BytesValueConfigItem<DeviceEventAlarmMode> EventsMode = Num<DeviceEventAlarmMode>("Zdarzenia", 0);
            public readonly BytesValueConfigItem<bool> EconomyModeActive = Num<bool>("Tryb oszczędny", false);
        }

        public class SynchronizationGroup : ConfigGroup
        {
            public SynchronizationGroup() : base(Resources.Parowanie, ImgElementCTS04.Sync) { }
            public readonly BytesValueConfigItem<DeviceStateMode> DeviceMode = Num<DeviceStateMode>("Stan urządzenia", 0);
            public readonly BytesValueConfigItem<ReadMode> ReadStartMode = Num<ReadMode>("Początek odczytu", 0);
            public readonly BytesValueConfigItem<ushort> ReadLastDays = Num<ushort>("Liczba dni wstecz", 0, 0, 31);
            public readonly BytesValueConfigItem<SynchReaction> PairMode = Num<SynchReaction>("Reakcja na synchronizację", 0);
        }

        public class ConfigurationGroup : ConfigGroup
        {
            public ConfigurationGroup() : base("Konfiguracja", ImgElementCTS04.Configuration) { }
            public readonly BytesValueConfigItem<bool> SendConfigToFtp = Num<bool>("Wysyłaj konfigurację na FTP", false);
            public readonly BytesValueConfigItem<ushort> CfgVer = Num<ushort>("Wersja konfiguracji", 16);
            public readonly BytesValueConfigItem<eeUnsentDataMode> UnsentDataMode = Num<eeUnsentDataMode>("Dane niewysłane", 0);
            public readonly BytesValueConfigItem<ushort> BTSConfiguration = Num<ushort>("Zmiana BTS", 0);
        }

        public class SchedulesGroup : ConfigGroup
        {
            public SchedulesGroup() : base("Harmonogramy", ImgElementCTS04.Schedule) { }
            public readonly ScheduleGroup Schedule1 = new ScheduleGroup(1);
            public readonly ScheduleGroup Schedule2 = new ScheduleGroup(2);
            public readonly ScheduleGroup Schedule3 = new ScheduleGroup(3);
            public readonly ScheduleGroup Schedule4 = new ScheduleGroup(4);
            public readonly ScheduleGroup Schedule5 = new ScheduleGroup(5);
            public readonly ScheduleGroup Schedule6 = new ScheduleGroup(6);
            public readonly ScheduleGroup Schedule7 = new ScheduleGroup(7);
            public readonly ScheduleGroup Schedule8 = new ScheduleGroup(8);
            public readonly ScheduleGroup Schedule9 = new ScheduleGroup(9);
            public readonly ScheduleGroup Schedule10 = new ScheduleGroup(10);
        }

        public class ScheduleGroup : ConfigGroup
        {
            public ScheduleGroup(int n) : base("Harmonogram " + n, ImgElementCTS04.Schedule) { }
            public readonly BytesValueConfigItem<TimeSchedule> Schedule = Schedule("Harmonogram");
            public readonly BytesValueConfigItem<ScheduleTask> Task = Num<ScheduleTask>("Zadania", 0);
            public readonly BytesValueConfigItem<SMSActive> SMSActive = Num<SMSActive>("Numery SMS", 0);
        }
    }
}
