/*
 * Binds the generic TableParams parser to each GazModem row type, and decodes recorded and
 * current-value tables that depend on a device's DP and KWDB tables. TableParams reads a row-count
 * byte and a start-index word, then builds one row per count with consecutive indexes. The
 * momentary and daily tables instead match configured parameter indexes at or above IdxStart to
 * the values that follow a sample index and a timestamp per record. CurrentValuesGM2 resolves each
 * row through the KWDB table to a DP parameter position before decoding its value.
 */
using System;

namespace EvmeLix
{
    #region KWDBParams

    [Serializable]
    public class KWDBTableParam : Param
    {
        public KWDBTableParam()
        { }

        public KWDBTableParam(UInt16 idx, UInt16 position)
        {
            Index = idx;
            Position = position;

            // Data holds only the position word; the index is kept on the object but not encoded.
            using (IGazModemWriter gmWr = Factories.GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                gmWr.WriteWordValue(Position);

                Data = gmWr.RawData;
            }
        }

        public UInt16 Position { get; private set; }

        /// <summary>
        /// Each KWDB row is one word, read as the position. CurrentValuesGM2 then uses it to find
        /// the DP parameter whose Index equals it.
        /// </summary>
        protected override void Init(IGazModemReader gmRd, IGMDataStorage device)
        {
            Position = gmRd.GetWordValue();
        }

        public override string ToString()
        {
            return String.Format("{0}) {1}", Index, Position);
        }
    }

    /// <summary>
    /// These table classes add no parsing of their own; each fixes the row type for TableParams,
    /// which reads the count, the start index and the rows.
    /// </summary>
    public class KWDBParams : TableParams<KWDBTableParam>
    {
        public KWDBParams()
            : base()
        { }

        public KWDBParams(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }
    }

    #endregion

    #region ZDParams
    public class ZDParams : TableParams<ZDTable_Param>
    {
        public ZDParams()
            : base()
        { }

        public ZDParams(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }
    }

    #endregion

    #region DPTableParamsDescription

    public class DPTableParamsDescription : TableParams<DPTable_ParamDesc>
    {
        public DPTableParamsDescription()
            : base()
        { }

        public DPTableParamsDescription(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }
    }

    #endregion

    #region MomentaryRecordedParams

    public class MomentaryParams : TableParams<MomentaryIndex>
    {
        public MomentaryParams()
            : base()
        { }

        public MomentaryParams(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }
    }
    #endregion

    #region DPTableParams

    public class DPTableParams : TableParams<DPTable_Param>
    {
        public DPTableParams()
            : base()
        { }

        public DPTableParams(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }
    }
    #endregion

    #region RecordedParamValue

    public class DailyRecordedDataGM3 : RecordedDataBase
    {
        public DailyRecordedDataGM3() : base() { }
    }

    public class MomentaryRecordedData : RecordedDataBase
    {
        public MomentaryRecordedData() : base() { }
    }
    #endregion

    #region TableParamsBase

    public abstract class TableParams<T> : TableParamsBase<T> where T : Param, new()
    {
        public TableParams() : base() { }

        protected TableParams(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        /// <summary>
        /// The header order matters: one byte of row count, then a word holding the first row's
        /// index. Both must be read before InitParams runs, because it depends on them.
        /// </summary>
        protected override void InitData(IGazModemReader gmRd, IGMDataStorage device = null)
        {
            ItemsNum = gmRd.GetByte();
            StartIndex = gmRd.GetWordValue();

            Parameters = InitParams(gmRd, device);
        }

        protected virtual T[] InitParams(IGazModemReader gmRd, IGMDataStorage device = null)
        {
            // Rows get consecutive indexes starting at StartIndex; for example, ItemsNum 3 and
            // StartIndex 10 give rows 10, 11 and 12. ItemsNum is a byte, so at most 255 rows are
            // read, and a count of zero yields an empty array rather than null.
            ushort idx = StartIndex;
            System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();
            for (int i = 0; i < ItemsNum; i++)
            {
                // Each row is created empty and then filled from the reader; rows are read one
                // after another from the same stream.
                T par = new T();
                (par as Param).Initialize(gmRd, idx++, device);
                list.Add(par);
            }

            if (list.Count <= 0)
                return new T[0];
            return list.ToArray();
        }
    }
    #endregion

    #region CurrentValuesGM
    public class CurrentValuesGM1 : TableParams<ValueItemGM1>
    {
        public CurrentValuesGM1(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }
    }

    #endregion

    #region EventValuesGM
    public class EventsValuesGM2 : TableParams<EventGM2>
    {
        public EventsValuesGM2()
            : base()
        { }

        public EventsValuesGM2(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }
    }

    #endregion

    #region TableParamsBase

    public abstract class TableParamsBase<T> : GazModemResponseData where T : Param, new()
    {
        public TableParamsBase() : base() { }
        protected TableParamsBase(byte[] data, IGMDataStorage storage = null) : base (data, storage) { }

        /// <summary>
        /// Zwraca parametry.
        /// </summary>
        public T[] Parameters { get; protected set; }

        /// <summary>
        /// Zwraca liczbę wierszy nieprzetworzonej tablicy.
        /// </summary>
        public byte ItemsNum { get; protected set; }

        /// <summary>
        /// Zwraca indeks pierwszego wiersza tablicy.
        /// </summary>
        public UInt16 StartIndex { get; protected set; }

        public override string ToString()
        {
            System.Text.StringBuilder retStr = new System.Text.StringBuilder();
            retStr.AppendFormat("N={0} I={1}\n", ItemsNum, StartIndex);

            // Null entries are skipped, which matters for CurrentValuesGM2, where unresolved rows
            // stay null.
            foreach (T par in Parameters)
            {
                if (par != null)
                    retStr.AppendLine(par.ToString());

            }

            return retStr.ToString();
        }
    }
    #endregion

    #region Tablice danych

    public class MomentaryRecordedDataTable : DataTableGM3<MomentaryRecordedData>
    {
        public MomentaryRecordedDataTable() : base() { }

        public MomentaryRecordedDataTable(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        #region Fields

        public MomentaryValues[] MomentaryValuesGroups {get; private set;}
        
        #endregion

        protected override MomentaryRecordedData[] InitParams(IGazModemReader gmRd, IGMDataStorage device = null)
        {
            // Without a device there is no index list, so nothing is read, an empty array is
            // returned and MomentaryValuesGroups stays unset.
            if (device != null)
            {
                MomentaryIndex[] indexes = device.MomentaryRecordedDPTableParamIndexes;
                System.Collections.Generic.List<MomentaryIndex> list = new System.Collections.Generic.List<MomentaryIndex>();
                // Takes the first ParamsNum configured momentary indexes at or above IdxStart, in
                // the device's order. These name the values of each record in sequence.
                foreach (MomentaryIndex par in indexes)
                {
                    if (par.DPTablePramIndex >= IdxStart)
                    {
                        list.Add(par);
                        if (list.Count == ParamsNum) break;
                    }
                }
                // A reply that ends right after the header carries no samples and yields null, not
                // an empty array.
                if (gmRd.BaseStream.Position == gmRd.BaseStream.Length)
                {
                    return null;
                }

                // Records are numbered upward from SampleIdx; for example, SampleIdx 100 and
                // RecordsNum 3 tag the records 100, 101 and 102.
                SampleIdx = gmRd.GetDWordValue();
                uint sIdx = SampleIdx;

                System.Collections.Generic.List<MomentaryRecordedData> result = new System.Collections.Generic.List<MomentaryRecordedData>();
                MomentaryValuesGroups = new MomentaryValues[RecordsNum];
                for (int idxI = 0; idxI < RecordsNum; idxI++)
                {
                    ValueItemGM2[] values = new ValueItemGM2[ParamsNum];
                    // Each record starts with a six-byte full timestamp, followed by ParamsNum
                    // values in the order of the index list.
                    var time = gmRd.GetDateTime(GMDateTime.FullDateTime).Value;

                    for (int indxOffset = 0; indxOffset < ParamsNum; indxOffset++)
                    {
                        ushort prIdx = list[indxOffset].DPTablePramIndex;
                        MomentaryRecordedData param = new MomentaryRecordedData();
                        param.Initialize(gmRd, prIdx, sIdx, time, device);
                        values[indxOffset] = param.Value;
                        // The result is flat and record-major, with RecordsNum times ParamsNum
                        // entries, while MomentaryValuesGroups keeps one timestamped group per
                        // record.
                        result.Add(param);
                    }
                    MomentaryValuesGroups[idxI] = new MomentaryValues(time, values);

                    sIdx++;

                }
                return result.ToArray();
            }
            return new MomentaryRecordedData[0];

        }

        public override string ToString()
        {
            System.Text.StringBuilder retStr = new System.Text.StringBuilder();
            retStr.AppendFormat("N={0}, n={1}, I={2}\n", RecordsNum, ParamsNum, IdxStart);
            retStr.AppendFormat("Indeks próbki={0}\n", SampleIdx);

            foreach (var par in MomentaryValuesGroups)
            {
                if (par != null)
                    retStr.AppendLine(par.ToString());

            }

            return retStr.ToString();
        }

    }

    public class MomentaryValues
    {
        public MomentaryValues(DateTime time, ValueItemGM2[] vals)
        {
            Time = time;
            Values = vals;
        }

        public DateTime Time {get; private set;}

        public ValueItemGM2[] Values { get; private set; }

        public override string ToString()
        {
            System.Text.StringBuilder retStr = new System.Text.StringBuilder();
            retStr.AppendLine(Time.ToString("yyyy-MM-dd HH:mm:ss"));
            foreach (var valItem in Values)
            {
                retStr.AppendLine(valItem.ToString());
            }

            return retStr.ToString();
        }
    }
    #endregion

    public class DailyRecordedDataTable : DataTableGM3<DailyRecordedDataGM3>
    {
        public DailyRecordedDataTable() : base() { }

        public DailyRecordedDataTable(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }


        protected override DailyRecordedDataGM3[] InitParams(IGazModemReader gmRd, IGMDataStorage device = null)
        {
            // Works like the momentary table, but takes its parameter list from the DP table's
            // daily-recorded view and reads a four-byte daily timestamp per record; it keeps no
            // per-record groups.
            DPTable_Param[] indexes = device.DPTable.DailyRecordedParameters;
            System.Collections.Generic.List<DPTable_Param> list = new System.Collections.Generic.List<DPTable_Param>();
            foreach (DPTable_Param par in indexes)
            {
                if (par.Index >= IdxStart)
                {
                    list.Add(par);
                    if (list.Count == ParamsNum) break;
                }
            }
            if (gmRd.BaseStream.Position == gmRd.BaseStream.Length)
            {
                return null;
            }

            SampleIdx = gmRd.GetDWordValue();
            uint sIdx = SampleIdx;

            System.Collections.Generic.List<DailyRecordedDataGM3> result = new System.Collections.Generic.List<DailyRecordedDataGM3>();
            for (int idxI = 0; idxI < RecordsNum; idxI++)
            {
                var time = gmRd.GetDateTime(GMDateTime.DailyDateTime).Value;

                for (int indxOffset = 0; indxOffset < ParamsNum; indxOffset++)
                {
                    ushort prIdx = list[indxOffset].Index;
                    DailyRecordedDataGM3 param = new DailyRecordedDataGM3();
                    param.Initialize(gmRd, prIdx, sIdx, time, device);
                    result.Add(param);
                }
                // The sample index advances once per record, so every value in a record shares one
                // sample index and one timestamp.
                sIdx++;                

            }
            return result.ToArray();
        }
    }


    #region CurrentValuesGM
    public class CurrentValuesGM2 : TableParams<ValueItemGM2>
    {
        public CurrentValuesGM2()
            : base()
        { }

        public CurrentValuesGM2(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        protected override ValueItemGM2[] InitParams(IGazModemReader gmRd, IGMDataStorage device = null)
        {
            ushort idx = StartIndex;
            // The array always has ItemsNum slots. Slots stay null when there is no device or
            // table, and for every row after one that fails to resolve.
            ValueItemGM2[] items = new ValueItemGM2[ItemsNum];
            if (device != null)
            {
                if (device.KWDBTable != null && device.DPTable != null)
                {
                    for (int i = 0; i < ItemsNum; i++)
                    {
                        // Maps the row index through the KWDB table to a DP position. For example,
                        // with StartIndex 4 and KWDB row 4 holding position 17, the first value is
                        // initialized as DP parameter 17.
                        KWDBTableParam kwdbParam = Array.Find<KWDBTableParam>(device.KWDBTable.Parameters, (delegate(KWDBTableParam par) { return par.Index == idx; }));
                        // Stops at the first row missing from either table, so the later values
                        // are neither read from the stream nor stored.
                        if (kwdbParam == null) break;
                        DPTable_Param dpParam = Array.Find<DPTable_Param>(device.DPTable.Parameters, (delegate(DPTable_Param par) { return par.Index == kwdbParam.Position; }));
                        if (dpParam == null) break;
                        ushort position = kwdbParam.Position;
                        ValueItemGM2 vitem = new ValueItemGM2();
                        vitem.Initialize(gmRd, position, device);
                        // idx advances only after a row resolves. The lookup delegates capture idx
                        // but run at once inside Array.Find, so each lookup sees the current
                        // value.
                        items[i] = (vitem); idx++;
                    }
                }

            }
            return items;
        }
    }

    #endregion
}
