/*
 * Shows the frames the base class collected in a DataGridView. InitData gets a data source from
 * the subclass, applies the shared grid settings, then adds the subclass's columns.
 */
namespace CTS04DataAnalyzer
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using EvmeLix;

    public abstract class DataTableGM2DataItem : DataGM2DataItem
    {
        protected IGMDataStorage dataStorage;

        protected DataTableGM2DataItem(IGMDataStorage ds)
        {
            this.dataStorage = ds;
        }

        protected abstract object PreapareData(List<IFrame> frames);
        protected abstract DataGridViewColumn[] PreapareCustomDgv();

        protected virtual void PrepareDefaultDGV(DataGridView dgv)
        {
            dgv.Dock = DockStyle.Fill;
            // Clearing the columns and turning off auto-generation limit the grid to the columns
            // that PreapareCustomDgv supplies.
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.MultiSelect = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToAddRows = false;
            dgv.RowHeadersVisible = false;
            dgv.AllowUserToResizeColumns = false;
            dgv.AllowUserToResizeRows = false;
        }

        public override System.Windows.Forms.Control InitData()
        {
            object o = PreapareData(frames);
            // A null source means there is nothing to show, so no grid is created and the caller
            // gets null.
            if (o != null)
            {
                var dgv = new DataGridView();
                PrepareDefaultDGV(dgv);
                var cols = this.PreapareCustomDgv();
                dgv.Columns.AddRange(cols);
                // The source is set after the columns exist, so binding uses their
                // DataPropertyName values. Each call builds a new grid.
                dgv.DataSource = o;
                return dgv;
            }

            return null;
        }
    }
}
