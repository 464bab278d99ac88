using System;
using System.IO;
using System.Text;
using EvmeLix.Factories;

namespace EvmeLix
{
    /// <summary>
    /// Format daty w danych GazModem (układ bajtów w GazModemDeviceTime)
    /// </summary>
    public enum GMDateTime
    {
        FullDateTime,
        RecordedDateTime,
        DailyDateTime,
        TimeAndDate,
        /// <summary>
        /// Data i czas w układzie pełnym (jak FullDateTime)
        /// </summary>
        Generic = FullDateTime
    }

    /// <summary>
    /// Wynik odpowiedzi urządzenia GazModem
    /// </summary>
    public enum GMResult
    {
        AuthorizationRequest,
        NoData_Error,
        WrongData_NoCommand,
        OK,
        ExpectedCode,
        NotExpectedCode,
        /// <summary>
        /// Odpowiedź z oczekiwanym kodem
        /// </summary>
        Ok = ExpectedCode
    }

    /// <summary>
    /// Status wartości parametru (pierwszy bajt wartości GM2)
    /// </summary>
    public enum StatusVal : byte
    {
        OK = 0,
        NoData = 1
    }

    /// <summary>
    /// Tablice urządzenia potrzebne do rozbioru odpowiedzi
    /// </summary>
    public interface IGMDataStorage
    {
        DPTable DPTable { get; set; }
        KWDBTable KWDBTable { get; set; }
        MomentaryIndex[] MomentaryRecordedDPTableParamIndexes { get; set; }
    }

    /// <summary>
    /// Urządzenie GazModem-2: tablica KWDB i jej ustawianie
    /// </summary>
    public interface IGazModem2Device
    {
        ushort GMAddress { get; }
        IDataProtocol<IFrame> DataProtocol { get; }
        KWDBTable KWDBTable { get; }
        void RefreshKWDBTable();
        bool OrderParametersLong(byte n, byte maxInFrame, ushort[] positions);
        DeviceInfo09 GetDeviceInfo09();
    }

    /// <summary>
    /// Element tablicy GazModem: indeks i surowe dane, z których został odczytany
    /// </summary>
    [Serializable]
    public abstract class Param
    {
        public UInt16 Index { get; protected set; }

        public byte[] Data { get; protected set; }

        /// <summary>
        /// Odczytuje element o indeksie <paramref name="idx"/> z bieżącej pozycji czytnika
        /// </summary>
        public void Initialize(IGazModemReader gmRd, UInt16 idx, IGMDataStorage storage)
        {
            Index = idx;
            long start = gmRd.BaseStream.Position;
            Init(gmRd, storage);
            long stop = gmRd.BaseStream.Position;
            Data = new byte[stop - start];
            gmRd.BaseStream.Position = start;
            gmRd.BaseStream.Read(Data, 0, Data.Length);
        }

        protected abstract void Init(IGazModemReader gmRd, IGMDataStorage device);
    }

    /// <summary>
    /// Dane odpowiedzi urządzenia rozbierane przy tworzeniu
    /// </summary>
    [Serializable]
    public abstract class GazModemResponseData
    {
        protected GazModemResponseData() { }

        protected GazModemResponseData(byte[] data, IGMDataStorage storage)
        {
            RawData = data ?? new byte[0];
            InitData(GazModemReaderWriterFactory.CreateGazModemReader(RawData, 0), storage);
        }

        public byte[] RawData { get; private set; }

        protected abstract void InitData(IGazModemReader gmRd, IGMDataStorage device = null);
    }

    /// <summary>
    /// Tabliczka znamionowa (funkcja 0x09): napisy zakończone zerem
    /// </summary>
    [Serializable]
    public class DeviceInfo09 : GazModemResponseData
    {
        public DeviceInfo09(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        public string Manufacturer { get; private set; }
        public string DeviceType { get; private set; }
        public string SerialNumber { get; private set; }
        public string DPTableVersion { get; private set; }
        public string ZDTableVersion { get; private set; }
        public string[] OtherInfo { get; private set; }

        protected override void InitData(IGazModemReader gmRd, IGMDataStorage device = null)
        {
            Manufacturer = gmRd.GetASCIIZValue();
            DeviceType = gmRd.GetASCIIZValue();
            SerialNumber = gmRd.GetASCIIZValue();
            DPTableVersion = gmRd.GetASCIIZValue();
            ZDTableVersion = gmRd.GetASCIIZValue();
            InitExtra(gmRd);
            OtherInfo = gmRd.GetASCIIZValues();
        }

        /// <summary>
        /// Pola między wersjami tablic a pozostałymi informacjami
        /// </summary>
        protected virtual void InitExtra(IGazModemReader gmRd)
        {
        }

        public override string ToString()
        {
            return String.Format("{0} {1} {2}", Manufacturer, DeviceType, SerialNumber);
        }
    }

    /// <summary>
    /// Tabliczka znamionowa (funkcja 0x27): jak 0x09, a po wersjach tablic wersja KWDB i indeksy
    /// ostatnich rekordów archiwów R, D, C, Z, ZM (dword)
    /// </summary>
    [Serializable]
    public class DeviceInfo27 : DeviceInfo09
    {
        public DeviceInfo27(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        public string KWDBVersion { get; private set; }
        public uint IndexR { get; private set; }
        public uint IndexD { get; private set; }
        public uint IndexC { get; private set; }
        public uint IndexZ { get; private set; }
        public uint IndexZM { get; private set; }

        protected override void InitExtra(IGazModemReader gmRd)
        {
            KWDBVersion = gmRd.GetASCIIZValue();
            IndexR = gmRd.GetDWordValue();
            IndexD = gmRd.GetDWordValue();
            IndexC = gmRd.GetDWordValue();
            IndexZ = gmRd.GetDWordValue();
            IndexZM = gmRd.GetDWordValue();
        }
    }

    [Serializable]
    public class KWDBTable : GMTable<KWDBTableParam>
    {
        public KWDBTable(KWDBTableParam[] parameters) : base(parameters) { }
    }

    [Serializable]
    public class ZDTable : GMTable<ZDTable_Param>
    {
        public ZDTable(ZDTable_Param[] parameters) : base(parameters) { }
    }

    /// <summary>
    /// Opis zdarzenia z tablicy ZD: kod, opis i indeksy parametrów DP zapisywanych ze zdarzeniem
    /// </summary>
    [Serializable]
    public class ZDTable_Param : Param
    {
        public ZDTable_Param() { }

        public ZDTable_Param(UInt16 idx, byte code, string description, params UInt16[] parameters)
        {
            Index = idx;
            Code = code;
            Description = description;
            Parameters = parameters;
            using (var gmWr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                gmWr.WriteByte(code);
                gmWr.WriteZTStringValue(description);
                gmWr.WriteByte(ParametersNum);
                foreach (var p in parameters) gmWr.WriteWordValue(p);
                Data = gmWr.RawData;
            }
        }

        public byte Code { get; private set; }

        public string Description { get; private set; }

        public byte ParametersNum { get { return (byte)Parameters.Length; } }

        public UInt16[] Parameters { get; private set; }

        protected override void Init(IGazModemReader gmRd, IGMDataStorage device)
        {
            Code = gmRd.GetByte();
            Description = gmRd.GetASCIIZValue();
            Parameters = new UInt16[gmRd.GetByte()];
            for (int i = 0; i < Parameters.Length; i++) Parameters[i] = gmRd.GetWordValue();
        }

        public override string ToString()
        {
            return String.Format("{0}) {1}", Code, Description);
        }
    }

    /// <summary>
    /// Indeks parametru DP rejestrowanego w archiwum chwilowym
    /// </summary>
    [Serializable]
    public class MomentaryIndex : Param
    {
        public UInt16 DPTablePramIndex { get; private set; }

        protected override void Init(IGazModemReader gmRd, IGMDataStorage device)
        {
            DPTablePramIndex = gmRd.GetWordValue();
        }

        public override string ToString()
        {
            return String.Format("{0}) {1}", Index, DPTablePramIndex);
        }
    }

    /// <summary>
    /// Wartość bieżąca GM1: sama wartość w formacie parametru DP
    /// </summary>
    [Serializable]
    public class ValueItemGM1 : Param
    {
        public DPTable_Param DPParam { get; protected set; }

        public object Value { get; protected set; }

        protected override void Init(IGazModemReader gmRd, IGMDataStorage device)
        {
            DPParam = (device != null && device.DPTable != null) ? device.DPTable[Index] : null;
            if (DPParam != null)
                Value = gmRd.GetValue(DPParam.ValueCode);
        }

        public override string ToString()
        {
            return String.Format("{0}) {1} = {2}", Index, DPParam != null ? DPParam.Name : "", Value);
        }
    }

    /// <summary>
    /// Wartość GM2: bajt statusu i wartość w formacie parametru DP
    /// </summary>
    [Serializable]
    public class ValueItemGM2 : ValueItemGM1, IDPValue
    {
        public ValueItemGM2() { }

        public ValueItemGM2(StatusVal status, byte[] value, DPTable_Param dpParam)
        {
            Status = status;
            DPParam = dpParam;
            Index = dpParam.Index;
            Data = new byte[value.Length + 1];
            Data[0] = (byte)status;
            Array.Copy(value, 0, Data, 1, value.Length);
            Value = GazModemReaderWriterFactory.CreateGazModemReader(value, 0).GetValue(dpParam.ValueCode);
        }

        public StatusVal Status { get; private set; }

        protected override void Init(IGazModemReader gmRd, IGMDataStorage device)
        {
            DPParam = (device != null && device.DPTable != null) ? device.DPTable[Index] : null;
            Status = (StatusVal)gmRd.GetByte();
            if (DPParam != null)
                Value = gmRd.GetValue(DPParam.ValueCode);
        }

        public override string ToString()
        {
            return String.Format("{0} [{1}]", base.ToString(), Status);
        }
    }

    /// <summary>
    /// Zdarzenie GM2: czas i kod zdarzenia (tablica ZD)
    /// </summary>
    [Serializable]
    public class EventGM2 : Param
    {
        public DateTime? Time { get; private set; }

        public UInt16 Code { get; private set; }

        protected override void Init(IGazModemReader gmRd, IGMDataStorage device)
        {
            Time = gmRd.GetDateTime(GMDateTime.FullDateTime);
            Code = gmRd.GetWordValue();
        }

        public override string ToString()
        {
            return String.Format("{0}) {1:yyyy-MM-dd HH:mm:ss} {2}", Index, Time, Code);
        }
    }

    /// <summary>
    /// Rekord archiwum: numer próbki, czas i wartość
    /// </summary>
    public interface IRecordBase
    {
        uint SampleIdx { get; }
        DateTime SampleTime { get; }
        ValueItemGM2 Value { get; }
    }

    public abstract class RecordedDataBase : IRecordBase
    {
        protected RecordedDataBase() { }

        public uint SampleIdx { get; private set; }

        public DateTime SampleTime { get; private set; }

        public ValueItemGM2 Value { get; private set; }

        /// <summary>
        /// Odczytuje wartość (status i wartość) parametru DP o indeksie <paramref name="dpIdx"/>
        /// </summary>
        public void Initialize(IGazModemReader gmRd, ushort dpIdx, uint sampleIdx, DateTime time, IGMDataStorage storage)
        {
            SampleIdx = sampleIdx;
            SampleTime = time;
            Value = new ValueItemGM2();
            Value.Initialize(gmRd, dpIdx, storage);
        }

        public override string ToString()
        {
            return String.Format("{0} {1:yyyy-MM-dd HH:mm:ss} {2}", SampleIdx, SampleTime, Value);
        }
    }

    /// <summary>
    /// Tablica danych archiwalnych GM3: nagłówek N (rekordy), n (parametry), I (pierwszy indeks)
    /// </summary>
    public abstract class DataTableGM3<T> : GazModemResponseData where T : RecordedDataBase, new()
    {
        protected DataTableGM3() : base() { }

        protected DataTableGM3(byte[] data, IGMDataStorage storage = null) : base(data, storage) { }

        public byte RecordsNum { get; protected set; }

        public byte ParamsNum { get; protected set; }

        public UInt16 IdxStart { get; protected set; }

        public uint SampleIdx { get; protected set; }

        public T[] Records { get; protected set; }

        protected override void InitData(IGazModemReader gmRd, IGMDataStorage device = null)
        {
            RecordsNum = gmRd.GetByte();
            ParamsNum = gmRd.GetByte();
            IdxStart = gmRd.GetWordValue();
            Records = InitParams(gmRd, device);
        }

        protected abstract T[] InitParams(IGazModemReader gmRd, IGMDataStorage device = null);
    }

    /// <summary>
    /// Zmiana okresu odczytu
    /// </summary>
    public class FrequencyArgs : EventArgs
    {
        public FrequencyArgs(TimeSpan oldFrequency, TimeSpan newFrequency)
        {
            OldFrequency = oldFrequency;
            NewFrequency = newFrequency;
        }

        public TimeSpan OldFrequency { get; private set; }

        public TimeSpan NewFrequency { get; private set; }
    }

    /// <summary>
    /// Cykliczny odczyt wartości urządzenia GazModem-2
    /// </summary>
    public interface IGazModemValuesReader<T> where T : Param
    {
        TimeSpan Frequency { get; set; }
        bool IsBusy { get; }
        bool IsPaused { get; }
        void Start(TimeSpan frequency, ushort[] idxToRead);
        void Stop();
        void PauseResume();
        T[] ReadOnce(ushort[] idxToRead);
        event EventHandler ReadingStarted;
        event EventHandler<ExceptionArgs> ReadingStopped;
        event EventHandler<ValuesArgs<T>> ValuesRead;
        event EventHandler<FrequencyArgs> FrequencyChanged;
        event EventHandler Paused;
        event EventHandler SettingKWDB;
    }
}

namespace EvmeLix.Factories
{
    public static class GazModemValuesReaderFactory
    {
        /// <summary>
        /// Czytnik wartości: <paramref name="dataGet"/>(n, i) odczytuje n wartości od pozycji i tablicy KWDB
        /// </summary>
        public static IGazModemValuesReader<T> CreateValuesReader<T>(IGazModem2Device dev, Func<byte, ushort, T[]> dataGet, System.Threading.ManualResetEvent stopEv = null) where T : Param
        {
            return new GazModemValuesReader<T>(dev, dataGet, stopEv);
        }
    }
}
