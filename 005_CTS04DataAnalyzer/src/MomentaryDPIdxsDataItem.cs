/*
 * Reads the index list of momentarily recorded data from GazModem response frames, shows it in a
 * two-column grid and saves it to the shared data storage. PreapareData and FillStorage each parse
 * frames with MomentaryParams and join every frame's Parameters in frame order. Each writes
 * dataStorage.MomentaryRecordedDPTableParamIndexes only when at least one index was found, so an
 * empty result leaves any earlier stored array in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;

namespace CTS04DataAnalyzer
{
    public class MomentaryDPIdxsDataItem : DataTableGM2DataItem, IStoragable
    {
        public MomentaryDPIdxsDataItem(IGMDataStorage ds)
            : base(ds)
        {
            
        }

        protected override object PreapareData(List<EvmeLix.IFrame> frames)
        {
            List<MomentaryIndex> idxList = new List<MomentaryIndex>();

            foreach (var f in frames)
            {
                MomentaryParams m = new MomentaryParams(f.Data);
                idxList.AddRange(m.Parameters);
            }

            // Storage is written while the display data is being prepared, so building the view
            // also updates it.
            if (idxList.Count > 0)
                dataStorage.MomentaryRecordedDPTableParamIndexes = idxList.ToArray();
            
            // An empty result is returned as null rather than as an empty array.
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

            // DataPropertyName binds each column to the property of that name on the bound row
            // objects.
            DataIndex.DataPropertyName = "Index";
            DPTablePramIndex.DataPropertyName = "DPTablePramIndex";

            return new DataGridViewColumn[] { DataIndex, DPTablePramIndex };
        }

        public void FillStorage(List<EvmeLix.IFrame> frames)
        {
            List<MomentaryIndex> idxList = new List<MomentaryIndex>();
            foreach (var f in frames)
            {
                // Unlike PreapareData, this parses only the frames that pass the inherited
                // Initialize check.
                if (Initialize(f))
                {
                    MomentaryParams m = new MomentaryParams(f.Data);
                    idxList.AddRange(m.Parameters);
                }
            }

            if (idxList.Count > 0)
                dataStorage.MomentaryRecordedDPTableParamIndexes = idxList.ToArray();
        }

        public override string Title
        {
            get { return "Indeksy DP danych rejestrwanych chwilowo GM3 (F=0x25)"; }
        }

        protected override byte FuncCode
        {
            get { return 0xA5; }
        }
    }
}
