using System;
using EvmeLix.GazModem;
using EvmeLix.SerialPort.Gm.DataDefinition;
using CTS04Config.Properties;

namespace CTS04Config.Model.v14
{
    /// <summary>
    /// Profil wersji 15 i 16: dane chwilowe z trybami urządzeń PLUM
    /// </summary>
    public class ProfileConfiguration15 : ProfileConfigurationBase<StructOptionsWithPlum>
    {
        public ProfileConfiguration15(byte profileNum) : base(profileNum) { }
    }

    /// <summary>
    /// Profil wersji 13 i 14
    /// </summary>
    public class ProfileConfiguration : ProfileConfigurationBase<StructOptions2>
    {
        public ProfileConfiguration(byte profileNum) : base(profileNum) { }
    }

    /// <summary>
    /// Profil konfiguracji (typ trybu danych chwilowych zależy od wersji): odczyt danych GazModem (struktury, dane bieżące GM2, DRO GM2, DRD GM3, zdarzenia GM3,
    /// dane chwilowe GM3), Modbus i kanały wysyłania. Obszar EEPROM profilu (typ Profile1-3).
    /// </summary>
    public abstract class ProfileConfigurationBase<TMomentaryMode> : ConfigPart
    {
        protected ProfileConfigurationBase(byte profileNum)
            : base(string.Format(Resources.Profil0, profileNum), ImgElementCTS04.Profile, (ConfigurationType)profileNum)
        {
        }

        public readonly GazModemGroup GazModem = new GazModemGroup();
        public readonly ModbusGroup Modbus = new ModbusGroup();
        public readonly GeneralGroup General = new GeneralGroup();

        public class GazModemGroup : ConfigGroup
        {
            public GazModemGroup() : base("GazModem", ImgElementCTS04.GazModem) { }
            public readonly StructuresGroup Structures = new StructuresGroup();
            public readonly CurrentDataGM2Group CurrentDataGM2 = new CurrentDataGM2Group();
            public readonly DRODataGM2Group DRODataGM2 = new DRODataGM2Group();
            public readonly DRDDataGM3Group DRDDataGM3 = new DRDDataGM3Group();
            public readonly EventsGM3Group EventsGM3 = new EventsGM3Group();
            public readonly MomentaryDataGM3Group MomentaryDataGM3 = new MomentaryDataGM3Group();
        }

        public class StructuresGroup : ConfigGroup
        {
            public StructuresGroup() : base("Struktury", ImgElementCTS04.Structures) { }
            public readonly BytesValueConfigItem<StructOptions2> DPMode = Num<StructOptions2>("Tablica DP", 0);
            public readonly BytesValueConfigItem<StructOptions2> ZDMode = Num<StructOptions2>("Tablica ZD", 0);
            public readonly BytesValueConfigItem<TMomentaryMode> MomentaryMode = Num<TMomentaryMode>("Dane chwilowe", default(TMomentaryMode));
            public readonly BytesValueConfigItem<StructOptions> TimeMode = Num<StructOptions>("Czas urządzenia", 0);
        }

        public class CurrentDataGM2Group : ConfigGroup
        {
            public CurrentDataGM2Group() : base("Dane bieżące GM2", ImgElementCTS04.CurrentData) { }
            public readonly BytesValueConfigItem<CurrentGM2DataMode> CurrentDataMode = Num<CurrentGM2DataMode>("Tryb danych bieżących", 0);
            public readonly BytesValueConfigItem<DataDefinition> CurrentDataDefinition = Definition("Definicja danych bieżących");
        }

        public class DRODataGM2Group : ConfigGroup
        {
            public DRODataGM2Group() : base("Dane DRO GM2", ImgElementCTS04.DRO) { }
            public readonly BytesValueConfigItem<DROGM2Mode> DROMode = Num<DROGM2Mode>("Tryb DRO", 0);
            public readonly BytesValueConfigItem<uint> SampleIdx = Num<uint>("Indeks próbki", 0);
            public readonly BytesValueConfigItem<DateTime> StartTime = Time("Czas początkowy");
            public readonly BytesValueConfigItem<DataDefinition> DROIndexesToRead = Definition("Indeksy DRO do odczytu");
            public readonly BytesValueConfigItem<ushort> MaxReadSamples = Num<ushort>("Maks. liczba próbek", 1, 1, 65535);
        }

        public class DRDDataGM3Group : ConfigGroup
        {
            public DRDDataGM3Group() : base("Dane DRD GM3", ImgElementCTS04.DRD) { }
            public readonly BytesValueConfigItem<DDGM3Mode> DRDMode = Num<DDGM3Mode>("Tryb DRD", 0);
            public readonly BytesValueConfigItem<DateTime> DRDTime = Time("Data początkowa");
            public readonly BytesValueConfigItem<uint> SampleIdx = Num<uint>("Indeks próbki", 0);
            public readonly BytesValueConfigItem<DataDefinition> ElementsToGet = Definition("Elementy do odczytu");
        }

        public class EventsGM3Group : ConfigGroup
        {
            public EventsGM3Group() : base("Zdarzenia GM3", ImgElementCTS04.EventsGM3) { }
            public readonly BytesValueConfigItem<Ev3Mode> EventsMode = Num<Ev3Mode>("Tryb zdarzeń", 0);
            public readonly BytesValueConfigItem<ushort> EventsToRead = Num<ushort>("Liczba zdarzeń", 0);
            public readonly BytesValueConfigItem<uint> StartIdx = Num<uint>("Indeks początkowy", 0);
            public readonly BytesValueConfigItem<bool> ReadOpenEvents = Num<bool>("Zdarzenia otwarte", false);
        }

        public class MomentaryDataGM3Group : ConfigGroup
        {
            public MomentaryDataGM3Group() : base("Dane chwilowe GM3", ImgElementCTS04.DRC) { }
            public readonly BytesValueConfigItem<DRCDataGM3Mode> Mode = Num<DRCDataGM3Mode>("Tryb danych chwilowych", 0);
            public readonly BytesValueConfigItem<DateTime> Time = ConfigGroup.Time("Czas początkowy");
            public readonly BytesValueConfigItem<uint> SampleIdx = Num<uint>("Indeks próbki", 0);
            public readonly BytesValueConfigItem<DataDefinition> ElementsToGet = Definition("Elementy do odczytu");
            public readonly BytesValueConfigItem<ushort> MaxSamplesToRead = Num<ushort>("Maks. liczba próbek", 1, 1, 65535);
        }

        public class ModbusGroup : ConfigGroup
        {
            public ModbusGroup() : base("Modbus", ImgElementCTS04.Modbus) { }
            public readonly BytesValueConfigItem<DataDefinition> ModbusDataDefinition = Definition("Rejestry do odczytu");
        }

        public class GeneralGroup : ConfigGroup
        {
            public GeneralGroup() : base("Ogólne", ImgElementCTS04.General) { }
            public readonly BytesValueConfigItem<CommChannel> CommunicationChannel = Num<CommChannel>("Kanały komunikacji", 0);
            public readonly BytesValueConfigItem<ActiveChannels> ActiveChannels = Num<ActiveChannels>("Aktywne kanały", 0);
            public readonly BytesValueConfigItem<ReadDataMode> ReadDataType = Num<ReadDataMode>("Tryb odczytu", 0);
            public readonly BytesValueConfigItem<ushort> DeviceAddress = Num<ushort>(Resources.AdresGazModemModbus, 1);
            public readonly BytesValueConfigItem<bool> IncludeQuestionFrames = Num<bool>("Ramki zapytań", false);
        }
    }
}
