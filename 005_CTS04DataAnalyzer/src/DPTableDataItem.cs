/*
 * Turns frames with function code 0x81 into a DP parameter table, both for the shared data storage
 * and for an on-screen grid. FillStorage and PreapareData each parse frame data with DPTableParams
 * and join all parameters in frame order. They replace dataStorage.DPTable only when at least one
 * parameter was found.
 */
namespace CTS04DataAnalyzer
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using EvmeLix;

    public class DPTableDataItem : DataTableGM2DataItem, IStoragable
    {
        public override string Title
        {
            get
            {
                return "Tablica DP GM2 (F=0x01)";
            }
        }

        protected override byte FuncCode
        {
            get
            {
                return 0x81;
            }
        }

        public DPTableDataItem(IGMDataStorage ds)
            : base(ds)
        {
        }

        #region IStoragable Members

        /// <summary>
        /// Calls Initialize on every frame, so matching frames are also appended to the base frame
        /// list, which InitData later uses. Example: two 0x81 frames holding 3 and 2 parameters
        /// give a DPTable of 5.
        /// </summary>
        public void FillStorage(List<IFrame> frames)
        {
            List<DPTable_Param> parameters = new List<DPTable_Param>();
            foreach (var item in frames)
            {
                if (this.Initialize(item))
                {
                    var @new = new DPTableParams(item.Data, null);
                    parameters.AddRange(@new.Parameters);
                }
            }

            // With no parameters, the existing DPTable is left as it was.
            if (parameters.Count > 0)
            {
                this.dataStorage.DPTable = new DPTable(parameters.ToArray());
            }
        }

        #endregion

        /// <summary>
        /// These frames were already filtered by Initialize, so no code check is repeated here.
        /// Returning null tells InitData to build no grid.
        /// </summary>
        protected override object PreapareData(List<IFrame> frames)
        {
            List<DPTable_Param> parameters = new List<DPTable_Param>();
            foreach (var item in frames)
            {
                var @new = new DPTableParams(item.Data, null);
                parameters.AddRange(@new.Parameters);
            }

            if (parameters.Count > 0)
            {
                this.dataStorage.DPTable = new DPTable(parameters.ToArray());
            }

            if (parameters.Count > 0)
                return parameters.ToArray();
            return null;
        }

        protected override void PrepareDefaultDGV(DataGridView dgv)
        {
            base.PrepareDefaultDGV(dgv);

            // Columns size to their full cell contents because the base settings stop users from
            // resizing them.
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        protected override DataGridViewColumn[] PreapareCustomDgv()
        {
            var column1 = new DataGridViewTextBoxColumn();
            var column2 = new DataGridViewTextBoxColumn();
            var column3 = new DataGridViewTextBoxColumn();
            var column4 = new DataGridViewTextBoxColumn();
            var column5 = new DataGridViewTextBoxColumn();

            column1.HeaderText = "Indeks";
            column2.HeaderText = "Oznaczenie";
            column3.HeaderText = "Jednostka";
            column4.HeaderText = "Wykładnik";
            column5.HeaderText = "Informacje";

            // These names must match properties of DPTable_Param. Column auto-generation is off,
            // so only these five columns appear.
            column1.DataPropertyName = "Index";
            column2.DataPropertyName = "Name";
            column3.DataPropertyName = "Unit";
            column4.DataPropertyName = "Exp";
            column5.DataPropertyName = "ExtraByte";

            return new DataGridViewColumn[] { column1, column2, column3, column4, column5 };
        }
    }
}
