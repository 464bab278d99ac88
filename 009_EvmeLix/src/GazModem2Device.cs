using System;
using System.Collections.Generic;
using EvmeLix.Factories;

namespace EvmeLix
{
    /// <summary>
    /// Urządzenie GazModem-2 pod adresem GMAddress: tabliczka (0x09), tablice DP (0x01), KWDB (0x05), indeksy danych chwilowych (0x25)
    /// i ich kolejność (zapis KWDB 0x06); trzyma odczytane tablice jako IGMDataStorage
    /// </summary>
    public class GazModem2Device : IGazModem2Device, IGMDataStorage
    {
        public const byte ReadDPTableCode = 0x01;
        public const byte ReadKWDBTableCode = 0x05;
        public const byte WriteKWDBTableCode = 0x06;
        public const byte InfoPlateCode = 0x09;
        public const byte ReadMomentaryIndexesCode = 0x25;

        public GazModem2Device(IDataProtocol<IFrame> protocol, ushort gmAddress)
        {
            DataProtocol = protocol;
            GMAddress = gmAddress;
        }

        public ushort GMAddress { get; private set; }
        public IDataProtocol<IFrame> DataProtocol { get; private set; }
        public DPTable DPTable { get; set; }
        public KWDBTable KWDBTable { get; set; }
        public MomentaryIndex[] MomentaryRecordedDPTableParamIndexes { get; set; }

        /// <summary>
        /// Dane odpowiedzi na funkcję <paramref name="code"/> albo null
        /// </summary>
        byte[] Request(byte code, byte[] data)
        {
            var ans = DataProtocol.Send(FrameFactory.CreateFrame(GMAddress, code, data), true);
            return (ans != null && ans.Code == (byte)(code + 0x80)) ? ans.Data : null;
        }

        /// <summary>
        /// Czyta całą tablicę porcjami po 255 (N, I); kończy na pustej porcji
        /// </summary>
        T[] ReadTable<T, TP>(byte code, Func<byte[], TP> parse) where TP : TableParams<T> where T : Param, new()
        {
            var list = new List<T>();
            while (true)
            {
                var data = Request(code, RawDataFactory.GetData(0xFF, (ushort)list.Count));
                if (data == null) return null;
                var part = parse(data).Parameters;
                if (part.Length == 0) return list.ToArray();
                list.AddRange(part);
            }
        }

        public DeviceInfo09 GetDeviceInfo09()
        {
            var data = Request(InfoPlateCode, new byte[0]);
            return data == null ? null : new DeviceInfo09(data, this);
        }

        public void RefreshDPTable()
        {
            var pars = ReadTable<DPTable_Param, DPTableParams>(ReadDPTableCode, d => new DPTableParams(d, this));
            if (pars != null) DPTable = new DPTable(pars);
        }

        public void RefreshMomentaryIndexes()
        {
            var pars = ReadTable<MomentaryIndex, MomentaryParams>(ReadMomentaryIndexesCode, d => new MomentaryParams(d, this));
            if (pars != null) MomentaryRecordedDPTableParamIndexes = pars;
        }

        public void RefreshKWDBTable()
        {
            var pars = ReadTable<KWDBTableParam, KWDBParams>(ReadKWDBTableCode, d => new KWDBParams(d, this));
            if (pars != null) KWDBTable = new KWDBTable(pars);
        }

        /// <summary>
        /// Zapisuje kolejność tablicy KWDB od pozycji <paramref name="startIdx"/>, po najwyżej
        /// <paramref name="maxInFrame"/> pozycji w ramce; po zapisie odczytuje tablicę ponownie
        /// </summary>
        public bool OrderParametersLong(byte startIdx, byte maxInFrame, ushort[] positions)
        {
            for (int i = 0; i < positions.Length; i += maxInFrame)
            {
                int n = Math.Min(maxInFrame, positions.Length - i);
                using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
                {
                    wr.WriteBytes(RawDataFactory.GetData((byte)n, (ushort)(startIdx + i)));
                    for (int j = 0; j < n; j++) wr.WriteWordValue(positions[i + j]);
                    var ans = Request(WriteKWDBTableCode, wr.RawData);
                    if (ans == null || !new BoolDataAnswer(ans).Result) return false;
                }
            }
            RefreshKWDBTable();
            return true;
        }
    }
}
