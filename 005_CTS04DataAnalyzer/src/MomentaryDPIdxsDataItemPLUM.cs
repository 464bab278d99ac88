/*
 * Works like MomentaryDPIdxsDataItem, but parses each frame with MomentaryParamsPlum: a count byte
 * followed by that many MomentaryIndex records. MomentaryDPIdxsDataItemPLUM joins the indexes from
 * all frames into one array, which is shown in a two-column grid and, when not empty, stored in
 * dataStorage. FillStorage does the same storing for frames that pass Initialize, without
 * producing grid data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvmeLix;

namespace CTS04DataAnalyzer
{
    public class MomentaryDPIdxsDataItemPLUM : DataTableGM2DataItem, IStoragable
    {
        public MomentaryDPIdxsDataItemPLUM(IGMDataStorage ds)
            : base(ds)
        {
            
        }

        protected override object PreapareData(List<EvmeLix.IFrame> frames)
        {
            var idxList = new List<MomentaryIndex>();
            foreach (var f in frames)
            {
                var m = new MomentaryParamsPlum(f.Data);
                idxList.AddRange(m.Indexes);
            }

            // When the result is empty, the storage keeps whatever array it already held.
            if (idxList.Count > 0)
                dataStorage.MomentaryRecordedDPTableParamIndexes = idxList.ToArray();

            return (idxList.Count > 0) ? idxList.ToArray() : null;
        }

        protected override void PrepareDefaultDGV(DataGridView dgv)
        {
            base.PrepareDefaultDGV(dgv);
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        protected override DataGridViewColumn[] PreapareCustomDgv()
        {
            DataGridViewTextBoxColumn DataIndex = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn DPTablePramIndex = new DataGridViewTextBoxColumn();

            DataIndex.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            DPTablePramIndex.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            DataIndex.HeaderText = "Indeks";
            DPTablePramIndex.HeaderText = "Indeks DP";

            DataIndex.DataPropertyName = "Index";
            DPTablePramIndex.DataPropertyName = "DPTablePramIndex";

            return new DataGridViewColumn[] { DataIndex, DPTablePramIndex };
        }

        public void FillStorage(List<EvmeLix.IFrame> frames)
        {
            List<MomentaryIndex> idxList = new List<MomentaryIndex>();
            foreach (var f in frames)
            {
                // Frames that fail the inherited Initialize check are skipped rather than parsed.
                if (Initialize(f))
                {
                    MomentaryParamsPlum m = new MomentaryParamsPlum(f.Data);
                    idxList.AddRange(m.Indexes);
                }
            }

            if (idxList.Count > 0)
                dataStorage.MomentaryRecordedDPTableParamIndexes = idxList.ToArray();
        }

        public override string Title
        {
            get { return "by PLUM Indeksy DP danych rejestrwanych chwilowo GM3 (F=0x25)"; }
        }

        protected override byte FuncCode
        {
            get { return 0xA5; }
        }
    }

    /// <summary>
    /// Parses a response body as a count byte followed by that many MomentaryIndex entries, read in
    /// order from the same reader.
    /// </summary>
    public class MomentaryParamsPlum : GazModemResponseData
    {
        public MomentaryParamsPlum() 
            : base()
        { }

        public MomentaryParamsPlum(byte[] data, IGMDataStorage storage = null)
            : base(data, storage)
        { }

        public byte Num { get; private set; }
        public MomentaryIndex[] Indexes { get; private set; }

        protected override void InitData(IGazModemReader gmRD, IGMDataStorage device = null)
        {
            // The count is a single byte, so one frame carries at most 255 indexes; a count of
            // zero gives an empty Indexes array.
            Num = gmRD.GetByte();

            Indexes = new MomentaryIndex[Num];

            for (ushort i = 0; i < Num; i++)
            {
                var idx = new MomentaryIndex();
                // Each entry reads from the shared gmRD in turn and receives its position i, so
                // the order matters; with Num=3 the entries get positions 0, 1 and 2.
                idx.Initialize(gmRD, i, device);
                Indexes[i] = idx;
            }
        }

        /// <summary>
        /// Produces an "N=&lt;count&gt;" line followed by one line per DPTablePramIndex; for Num=2
        /// that is three lines.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("N={0}", Num.ToString()));
            foreach(var x in Indexes)
            {
                sb.AppendLine(x.DPTablePramIndex.ToString());
            }

            return sb.ToString();
        }
    }
}
