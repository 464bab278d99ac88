using System.Collections.Generic;
using System.Windows.Forms;
using EvmeLix;

namespace CTS04DataAnalyzer
{
    /// <summary>
    /// Element analizy zrzutu: przyjmuje swoje ramki i przygotowuje kontrolkę z ich danymi
    /// </summary>
    public interface IGMDataItem
    {
        string Title { get; }

        /// <summary>
        /// Przyjmuje ramkę, jeśli należy do tego elementu
        /// </summary>
        bool Initialize(IFrame frame);

        /// <summary>
        /// Kontrolka z danymi albo null, gdy nie ma czego pokazać
        /// </summary>
        Control InitData();
    }

    /// <summary>
    /// Element, który z przyjętych ramek uzupełnia tablice urządzenia
    /// </summary>
    public interface IStoragable
    {
        void FillStorage(List<IFrame> frames);
    }

    /// <summary>
    /// Tablice urządzenia odczytane ze zrzutu: DP, KWDB, ZD i indeksy danych chwilowych
    /// </summary>
    public class GMData : IGMDataStorage
    {
        public GMData(DPTable dpTable, KWDBTable kwdbTable, ZDTable zdTable, MomentaryIndex[] momentaryIndexes)
        {
            DPTable = dpTable;
            KWDBTable = kwdbTable;
            ZDTable = zdTable;
            MomentaryRecordedDPTableParamIndexes = momentaryIndexes;
        }

        public DPTable DPTable { get; set; }
        public KWDBTable KWDBTable { get; set; }
        public ZDTable ZDTable { get; set; }
        public MomentaryIndex[] MomentaryRecordedDPTableParamIndexes { get; set; }
    }

    /// <summary>
    /// Zakres bajtów [StartIdx, StopIdx)
    /// </summary>
    public class IndexRangeHelper
    {
        public IndexRangeHelper(int startIdx, int stopIdx)
        {
            StartIdx = startIdx;
            StopIdx = stopIdx;
        }

        public int StartIdx { get; private set; }
        public int StopIdx { get; private set; }
        public int Length { get { return StopIdx - StartIdx; } }
    }
}
