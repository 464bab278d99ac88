/*
 * Decodes KWDB table frames into parameters, stores them as the shared KWDB table and shows them
 * in a grid beside the DP table entries they point to. FillStorage and PreapareData both rebuild
 * dataStorage.KWDBTable from frame payloads, but FillStorage keeps only frames that Initialize
 * accepts. PreapareData then pairs each parameter with the DP record at its Position through
 * KWDBParamWrapper. The custom grid columns bind by name to the wrapper's Index, Position and Desc
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;

namespace CTS04DataAnalyzer
{
    /// <summary>
    /// Wrapping two records - from KWDB and DP - connected by ID
    /// </summary>
    public class KWDBParamWrapper
    {
        private KWDBTableParam kwdbParam;
        /// <summary>
        /// This may be null, and Desc then shows an empty string instead of the DP record's text.
        /// </summary>
        private DPTable_Param dpParam;

        /// <summary>
        /// DVRS description from DP
        /// </summary>
        public string Desc { get { return dpParam == null ? "" : dpParam.ToString(); } }
        /// <summary>
        /// DVRS index
        /// </summary>
        public UInt16 Index { get { return kwdbParam.Index; } }
        /// <summary>
        /// DVRS position
        /// </summary>
        public UInt16 Position { get { return kwdbParam.Position; } }

        public KWDBParamWrapper(KWDBTableParam kwdb, DPTable_Param dp)
        {
            this.kwdbParam = kwdb;
            this.dpParam = dp;
        }
    }

    public class KWDBTableDataItem : DataTableGM2DataItem, IStoragable
    {
        public KWDBTableDataItem(IGMDataStorage ds) :
            base(ds)
        {
        }

        public void FillStorage(List<IFrame> frames)
        {
            List<KWDBTableParam> list = new List<KWDBTableParam>();
            foreach (var frame in frames)
            {
                if (Initialize(frame))
                {
                    KWDBParams tempTable = new KWDBParams(frame.Data, null);
                    list.AddRange(tempTable.Parameters);
                }
            }
            // If no parameters were gathered, the storage keeps whatever KWDB table it held
            // before.
            if (list.Count > 0)
            {
                dataStorage.KWDBTable = new KWDBTable(list.ToArray());
            }
        }

        /// <summary>
        /// Unlike FillStorage, this parses every frame, with no Initialize check.
        /// </summary>
        protected override object PreapareData(List<IFrame> frames)
        {
            List<KWDBTableParam> kwdbParams = new List<KWDBTableParam>();
            foreach (var frame in frames)
            {
                KWDBParams tempTable = new KWDBParams(frame.Data, null);
                kwdbParams.AddRange(tempTable.Parameters);
            }
            if (kwdbParams.Count > 0)
            {
                dataStorage.KWDBTable = new KWDBTable(kwdbParams.ToArray());
            }
            List<KWDBParamWrapper> result = new List<KWDBParamWrapper>();
            foreach (var item in kwdbParams)
            {
                // The DP table must already be in dataStorage. If the lookup by Position throws
                // for any reason, the parameter is left out of the grid and no error is raised.
                try
                {
                    KWDBParamWrapper temp = new KWDBParamWrapper(item, dataStorage.DPTable[item.Position]);
                    result.Add(temp);
                }
                catch (Exception)
                {
                    continue;
                }
            }

            // Returns null rather than an empty array when no parameter matched a DP record.
            return result.Count == 0 ? null : result.ToArray();
        }

        protected override void PrepareDefaultDGV(DataGridView dgv)
        {
            base.PrepareDefaultDGV(dgv);
            // This runs after the base setup, so it takes precedence over any sizing mode the base
            // set.
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        protected override DataGridViewColumn[] PreapareCustomDgv()
        {
            DataGridViewTextBoxColumn indexBox = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn positionBox = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn descBox = new DataGridViewTextBoxColumn();

            indexBox.HeaderText = "Indeks";
            positionBox.HeaderText = "Indeks DP";
            descBox.HeaderText = "Element DP";

            // These names must match the KWDBParamWrapper property names exactly, so renaming
            // either side breaks the binding.
            indexBox.DataPropertyName = "Index";
            positionBox.DataPropertyName = "Position";
            descBox.DataPropertyName = "Desc";

            return new DataGridViewColumn[] { indexBox, positionBox, descBox };
        }

        public override string Title
        {
            get { return "Tablica KWDB GM2 (F=0x05)"; }
        }


        protected override byte FuncCode
        {
            get
            {
                // 0x85 is the title's 0x05 with its top bit set.
                return 0x85;
            }
        }
    }
}
