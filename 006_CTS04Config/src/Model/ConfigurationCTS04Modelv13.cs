using EvmeLix.GazModem;
using EvmeLix.SerialPort.Gm.DataDefinition;
using CTS04Config.Model.v14;
using CTS04Config.Properties;
using Dev = CTS04Config.Model.v14.ConfigurationCTS04Model<CTS04Config.Model.v14.ProfileConfiguration>;
using Prof = CTS04Config.Model.v14.ProfileConfigurationBase<CTS04Config.Model.v14.StructOptions2>;

namespace CTS04Config.Model
{
    /// <summary>
    /// Konfiguracja CTS-04 wersji 13: część urządzenia (jeden APN, porty jako tekst, harmonogramy w grupach) i trzy profile
    /// (struktury z KWDB i tablicą informacyjną, DRD GM1, zdarzenia GM2); elementy kolejno od adresu 0 swojego obszaru.
    /// Grupy takie jak w wersji 16 są wzięte z jej modelu.
    /// </summary>
    public class ConfigurationCTS04Modelv13 : IConfigurationCTS04
    {
        public ConfigurationCTS04Modelv13()
        {
            General = new DevicePart();
            Profile1 = new ProfileConfiguration(1);
            Profile2 = new ProfileConfiguration(2);
            Profile3 = new ProfileConfiguration(3);
        }

        public string ConfigVersion { get { return "13"; } }

        public DevicePart General { get; private set; }
        public ProfileConfiguration Profile1 { get; private set; }
        public ProfileConfiguration Profile2 { get; private set; }
        public ProfileConfiguration Profile3 { get; private set; }

        public IConfigurationPart[] ConfigurationParts { get { return new IConfigurationPart[] { General, Profile1, Profile2, Profile3 }; } }

        public void RefreshCanShow() { }

        public class DevicePart : ConfigPart
        {
            public DevicePart() : base(Resources.Ogólna, ImgElementCTS04.General, ConfigurationType.Device) { }
            public readonly GSMGroup GSM = new GSMGroup();
            public readonly RSGAZ2Group RSGAZ2 = new RSGAZ2Group();
            public readonly Dev.DataProtocolsGroup DataProtocols = new Dev.DataProtocolsGroup();
            public readonly CommunicationChannelsGroup CommunicationChannels = new CommunicationChannelsGroup();
            public readonly TimeGroup Time = new TimeGroup();
            public readonly InputsGroup Inputs = new InputsGroup();
            public readonly GeneralGroup General = new GeneralGroup();
        }

        public class GSMGroup : ConfigGroup
        {
            public GSMGroup() : base("GSM", ImgElementCTS04.GSM) { }
            public readonly BytesValueConfigItem<string> APN = Str("APN", 32);
            public readonly BytesValueConfigItem<string> User = Str("Użytkownik APN", 16);
            public readonly BytesValueConfigItem<string> Password = Str("Hasło APN", 16);
            public readonly BytesValueConfigItem<string> Pin = Str("PIN", 5);
        }

        public class RSGAZ2Group : ConfigGroup
        {
            public RSGAZ2Group() : base(Resources.UrządzenieRSGAZ2, ImgElementCTS04.RSGaz2) { }
            public readonly PortCfgGroup PortCfg = new PortCfgGroup();
            public readonly Dev.PortPowerGroup PortPower = new Dev.PortPowerGroup();
            public readonly Dev.PortProtocolGroup PortProtocol = new Dev.PortProtocolGroup();
        }

        public class PortCfgGroup : ConfigGroup
        {
            public PortCfgGroup() : base("Port", ImgElementCTS04.RSGaz2) { }
            public readonly BytesValueConfigItem<BaudRates> Baud = Num<BaudRates>(Resources.Prędkość, BaudRates.b9600);
            public readonly BytesValueConfigItem<StopBits> StopBit = Num<StopBits>("Bity stopu", StopBits.One);
            public readonly BytesValueConfigItem<DataBits> DataBit = Num<DataBits>("Bity danych", DataBits.d8);
            public readonly BytesValueConfigItem<Parities> Parity = Num<Parities>("Parzystość", Parities.NONE);
        }






        public class CommunicationChannelsGroup : ConfigGroup
        {
            public CommunicationChannelsGroup() : base("Kanały komunikacji", ImgElementCTS04.Channels) { }
            public readonly ServerOnlineGroup ServerOnline = new ServerOnlineGroup();
            public readonly FTPGroup FTP = new FTPGroup();
            public readonly ScadaTCPUDPGroup ScadaTCPUDP = new ScadaTCPUDPGroup();
            public readonly MailGroup Mail = new MailGroup();
        }

        public class ServerOnlineGroup : ConfigGroup
        {
            public ServerOnlineGroup() : base(Resources.TrybOnline, ImgElementCTS04.ServerMode) { }
            public readonly BytesValueConfigItem<TimeSchedule> Schedule = Schedule("Harmonogram");
            public readonly BytesValueConfigItem<string> Port = Str(Resources.Port, 6);
            public readonly BytesValueConfigItem<ushort> ActiveTime = Num<ushort>("Czas aktywności", 15, 5, 90);
            public readonly BytesValueConfigItem<ushort> SilentTime = Num<ushort>("Czas ciszy", 60, 30, 120);
        }

        public class FTPGroup : ConfigGroup
        {
            public FTPGroup() : base("FTP", ImgElementCTS04.FTP) { }
            public readonly BytesValueConfigItem<string> Address = Str("Adres serwera FTP", 32);
            public readonly BytesValueConfigItem<string> Port = Str(Resources.Port, 6);
            public readonly BytesValueConfigItem<string> User = Str("Użytkownik", 16);
            public readonly BytesValueConfigItem<string> Password = Str("Hasło", 16);
            public readonly BytesValueConfigItem<bool> PassiveMode = Num<bool>("Tryb pasywny", true);
        }

        public class ScadaTCPUDPGroup : ConfigGroup
        {
            public ScadaTCPUDPGroup() : base("SCADA TCP/UDP", ImgElementCTS04.TCPUDP) { }
            public readonly BytesValueConfigItem<string> IPAddress = Str(Resources.AdresIP, 32);
            public readonly BytesValueConfigItem<string> Port = Str(Resources.Port, 6);
        }

        public class MailGroup : ConfigGroup
        {
            public MailGroup() : base("E-mail", ImgElementCTS04.Mail) { }
            public readonly BytesValueConfigItem<string> SMTPAddress = Str("Serwer SMTP", 32);
            public readonly BytesValueConfigItem<string> SMTPPort = Str("Port SMTP", 6);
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
        }

        public class NTPGroup : ConfigGroup
        {
            public NTPGroup() : base("NTP", ImgElementCTS04.NTP) { }
            public readonly BytesValueConfigItem<TimeSchedule> NTPSyncSchedule = Schedule("Harmonogram synchronizacji");
            public readonly BytesValueConfigItem<string> NTPAddress = Str("Serwer NTP", 32);
            public readonly BytesValueConfigItem<ushort> MinimumTimeDifference = Num<ushort>("Minimalna różnica czasu", 30, 5, 300);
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
            public readonly BytesValueConfigItem<string> SMSDestNumber = Str("Numer SMS", 16);
            public readonly BytesValueConfigItem<string> SMSText = Str(Resources.TreśćSMS, 48);
            public readonly BytesValueConfigItem<ushort> DebounceTime = Num<ushort>("Czas filtrowania", 0, 0, 99);
        }

        public class GeneralGroup : ConfigGroup
        {
            public GeneralGroup() : base(Resources.Ogólna, ImgElementCTS04.Configuration) { }
            public readonly Dev.OptoGroup Opto = new Dev.OptoGroup();
            public readonly Dev.DiagnosticsGroup Diagnostics = new Dev.DiagnosticsGroup();
            public readonly SynchronizationGroup Synchronization = new SynchronizationGroup();
            public readonly ConfigurationGroup Configuration = new ConfigurationGroup();
        }



        public class SynchronizationGroup : ConfigGroup
        {
            public SynchronizationGroup() : base(Resources.Parowanie, ImgElementCTS04.Sync) { }
            public readonly BytesValueConfigItem<bool> SynchronizationRequired = Num<bool>("Synchronizacja", false);
            public readonly BytesValueConfigItem<SynchReaction> PairMode = Num<SynchReaction>("Reakcja na synchronizację", 0);
        }

        public class ConfigurationGroup : ConfigGroup
        {
            public ConfigurationGroup() : base("Konfiguracja", ImgElementCTS04.Configuration) { }
            public readonly BytesValueConfigItem<TimeSchedule> ConfigurationFirmwareCheckSchedule = Schedule("Sprawdzanie konfiguracji i firmware");
            public readonly BytesValueConfigItem<bool> SendConfigToFtp = Num<bool>("Wysyłaj konfigurację na FTP", false);
            public readonly BytesValueConfigItem<ushort> CfgVer = Num<ushort>("Wersja konfiguracji", 13);
        }
    }

    /// <summary>
    /// Profil wersji 13: odczyt danych GazModem (struktury, dane bieżące GM2 z KWDB, DRO GM2, DRD GM1 i GM3, zdarzenia GM2 i GM3,
    /// dane chwilowe GM3), Modbus, harmonogram i kanał wysyłania. Obszar EEPROM profilu (typ Profile1-3).
    /// </summary>
    public class ProfileConfiguration : ConfigPart
    {
        public ProfileConfiguration(byte profileNum)
            : base(string.Format(Resources.Profil0, profileNum), ImgElementCTS04.Profile, (ConfigurationType)profileNum)
        {
        }

        public readonly GazModemGroup GazModem = new GazModemGroup();
        public readonly Prof.ModbusGroup Modbus = new Prof.ModbusGroup();
        public readonly GeneralGroup General = new GeneralGroup();

        public class GazModemGroup : ConfigGroup
        {
            public GazModemGroup() : base("GazModem", ImgElementCTS04.GazModem) { }
            public readonly StructuresGroup Structures = new StructuresGroup();
            public readonly CurrentDataGM2Group CurrentDataGM2 = new CurrentDataGM2Group();
            public readonly DRODataGM2Group DRODataGM2 = new DRODataGM2Group();
            public readonly DRDDataGM1Group DRDDataGM1 = new DRDDataGM1Group();
            public readonly DRDDataGM3Group DRDDataGM3 = new DRDDataGM3Group();
            public readonly EventsGM2Group EventsGM2 = new EventsGM2Group();
            public readonly EventsGM3Group EventsGM3 = new EventsGM3Group();
            public readonly MomentaryDataGM3Group MomentaryDataGM3 = new MomentaryDataGM3Group();
        }

        public class StructuresGroup : ConfigGroup
        {
            public StructuresGroup() : base("Struktury", ImgElementCTS04.Structures) { }
            public readonly BytesValueConfigItem<StructOptions> KWDBMode = Num<StructOptions>("Tablica KWDB", 0);
            public readonly BytesValueConfigItem<StructOptions2> DPMode = Num<StructOptions2>("Tablica DP", 0);
            public readonly BytesValueConfigItem<StructOptions2> ZDMode = Num<StructOptions2>("Tablica ZD", 0);
            public readonly BytesValueConfigItem<StructOptions2> InfoTabMode = Num<StructOptions2>("Tabliczka znamionowa", 0);
            public readonly BytesValueConfigItem<StructOptions> TimeMode = Num<StructOptions>("Czas urządzenia", 0);
            public readonly BytesValueConfigItem<StructOptions2> MomentaryMode = Num<StructOptions2>("Dane chwilowe", 0);
        }

        public class CurrentDataGM2Group : ConfigGroup
        {
            public CurrentDataGM2Group() : base("Dane bieżące GM2", ImgElementCTS04.CurrentData) { }
            public readonly BytesValueConfigItem<CurrentGM2DataMode> CurrentDataMode = Num<CurrentGM2DataMode>("Tryb danych bieżących", 0);
            public readonly BytesValueConfigItem<bool> KWDBModificationMode = Num<bool>("Zapis tablicy KWDB", false);
            public readonly BytesValueConfigItem<DataDefinition> CurrentDataDefinition = Definition("Definicja danych bieżących");
        }

        public class DRODataGM2Group : ConfigGroup
        {
            public DRODataGM2Group() : base("Dane DRO GM2", ImgElementCTS04.DRO) { }
            public readonly BytesValueConfigItem<DROGM2Mode> DROMode = Num<DROGM2Mode>("Tryb DRO", 0);
            public readonly BytesValueConfigItem<uint> SampleIdx = Num<uint>("Indeks próbki", 0);
            public readonly BytesValueConfigItem<System.DateTime> StartTime = Time("Czas początkowy");
            public readonly BytesValueConfigItem<DataDefinition> DROIndexesToRead = Definition("Indeksy DRO do odczytu");
            public readonly BytesValueConfigItem<ushort> MaxReadSamples = Num<ushort>("Maks. liczba próbek", 1, 1, 65535);
        }

        public class DRDDataGM1Group : ConfigGroup
        {
            public DRDDataGM1Group() : base("Dane DRD GM1", ImgElementCTS04.DRD) { }
            public readonly BytesValueConfigItem<DDGM1Mode> DRDMode = Num<DDGM1Mode>("Tryb DRD", 0);
            public readonly BytesValueConfigItem<System.DateTime> DRDTime = Time("Data początkowa");
            public readonly BytesValueConfigItem<DataDefinition> ElementsToGet = Definition("Elementy do odczytu");
        }

        public class DRDDataGM3Group : ConfigGroup
        {
            public DRDDataGM3Group() : base("Dane DRD GM3", ImgElementCTS04.DRD) { }
            public readonly BytesValueConfigItem<DDGM3Mode> DRDMode = Num<DDGM3Mode>("Tryb DRD", 0);
            public readonly BytesValueConfigItem<System.DateTime> DRDTime = Time("Data początkowa");
            public readonly BytesValueConfigItem<uint> SampleIdx = Num<uint>("Indeks próbki", 0);
            public readonly BytesValueConfigItem<DataDefinition> ElementsToGet = Definition("Elementy do odczytu");
        }

        public class EventsGM2Group : ConfigGroup
        {
            public EventsGM2Group() : base("Zdarzenia GM2", ImgElementCTS04.EventsGM3) { }
            public readonly BytesValueConfigItem<Ev2Mode> EventsMode = Num<Ev2Mode>("Tryb zdarzeń", 0);
            public readonly BytesValueConfigItem<ushort> EventsToRead = Num<ushort>("Liczba zdarzeń", 0, 0, 1000);
        }

        public class EventsGM3Group : ConfigGroup
        {
            public EventsGM3Group() : base("Zdarzenia GM3", ImgElementCTS04.EventsGM3) { }
            public readonly BytesValueConfigItem<Ev3Mode> EventsMode = Num<Ev3Mode>("Tryb zdarzeń", 0);
            public readonly BytesValueConfigItem<ushort> EventsToRead = Num<ushort>("Liczba zdarzeń", 0);
            public readonly BytesValueConfigItem<uint> StartIdx = Num<uint>("Indeks początkowy", 0);
        }

        public class MomentaryDataGM3Group : ConfigGroup
        {
            public MomentaryDataGM3Group() : base("Dane chwilowe GM3", ImgElementCTS04.DRC) { }
            public readonly BytesValueConfigItem<DRCDataGM3Mode> Mode = Num<DRCDataGM3Mode>("Tryb danych chwilowych", 0);
            public readonly BytesValueConfigItem<System.DateTime> Time = ConfigGroup.Time("Czas początkowy");
            public readonly BytesValueConfigItem<uint> SampleIdx = Num<uint>("Indeks próbki", 0);
            public readonly BytesValueConfigItem<DataDefinition> ElementsToGet = Definition("Elementy do odczytu");
            public readonly BytesValueConfigItem<ushort> MaxSamplesToRead = Num<ushort>("Maks. liczba próbek", 1, 1, 65535);
        }


        public class GeneralGroup : ConfigGroup
        {
            public GeneralGroup() : base("Ogólne", ImgElementCTS04.General) { }
            public readonly BytesValueConfigItem<TimeSchedule> ProfileSchedule = Schedule("Harmonogram profilu");
            public readonly BytesValueConfigItem<CommChannel> CommunicationChannel = Num<CommChannel>("Kanał komunikacji", 0);
            public readonly BytesValueConfigItem<bool> IncludeQuestionFrames = Num<bool>("Ramki zapytań", false);
            public readonly BytesValueConfigItem<ReadDataMode> ReadDataType = Num<ReadDataMode>("Tryb odczytu", 0);
            public readonly BytesValueConfigItem<bool> ConfigurationFirmwareCheckOnProfileReadActive = Num<bool>("Sprawdzanie konfiguracji i firmware", false);
            public readonly BytesValueConfigItem<ushort> DeviceAddress = Num<ushort>(Resources.AdresGazModemModbus, 1);
        }
    }
}
