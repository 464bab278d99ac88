/*
 * Shows an ObjTabList as a virtual-mode DataGridView: columns come from ObjToSave and each row is
 * one Obj array in ObjSaved. The grid holds no cell data itself. CellValueNeeded reads ValueStr
 * from the matching Obj, and CellValuePushed writes edits back and calls RefreshValues. Init binds
 * a list and subscribes to its PropertyChanged, so a new ObjSaved resizes and repaints the grid.
 * Row headers show row numbers, shifted by the selection start index when Selections has one. The
 * Reset button rebuilds MaxElements rows of blank values.
 */
using SmartGas;
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;

namespace CyroLia.WinForms.UI
{
    public partial class GetPutAllTabUC : UserControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private ObjTabList tabObj;

        public GetPutAllTabUC()
        {
            InitializeComponent();

            btnReset.Text = "Reset";

            // Widened so the numbers drawn in dtg_RowPostPaint fit in the row header.
            this.dtg.RowHeadersWidth = 50;

            this.dtg.CellValueNeeded += Dtg_CellValueNeeded;
            this.dtg.CellValuePushed += Dtg_CellValuePushed;
            this.dtg.VirtualMode = true;
        }

        void Dtg_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // The grid may ask for cells before Init or after ObjSaved shrinks, so the row and
            // column are checked against the current data first.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                if (tabObj != null)
                    if (tabObj.ObjSaved.Count > e.RowIndex)
                        if (tabObj.ObjSaved[e.RowIndex].Length > e.ColumnIndex)
                        {
                            Obj obj = tabObj.ObjSaved[e.RowIndex][e.ColumnIndex];
                            if (e.Value == null)
                            {
                                // Clearing a cell stores an empty string instead of null.
                                obj.ValueStr = "";
                            }
                            else
                            {
                                try
                                {
                                    // A value the Obj rejects is only logged; the grid then shows
                                    // the value read back through CellValueNeeded.
                                    obj.ValueStr = e.Value.ToString();
                                }
                                catch (Exception ex)
                                {
                                    logger.Log(NLog.LogLevel.Error, ex);
                                }

                            }

                            tabObj.RefreshValues();

                        }
        }

        void Dtg_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                if (tabObj != null)
                    if (tabObj.ObjSaved.Count > e.RowIndex)
                        if (tabObj.ObjSaved[e.RowIndex].Length > e.ColumnIndex)
                        {

                            Obj obj = tabObj.ObjSaved[e.RowIndex][e.ColumnIndex];


                            e.Value = obj.ValueStr;
                        }

        }

        /// <summary>
        /// Columns are created lazily, one per template Obj, using its Name as the header and its
        /// Description as the tooltip.
        /// </summary>
        IEnumerable<DataGridViewTextBoxColumn> PreapareColumns(Obj[] rowDef)
        {
            foreach (var record in rowDef)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();

                column.HeaderText = record.Name;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                column.ToolTipText = record.Description;

                yield return column;
            }
        }

        public void Init(ObjTabList obj)
        {

            // Detaching from the previous list keeps its later changes from resizing this grid.
            if (tabObj != null)
                tabObj.PropertyChanged -= TabObj_PropertyChanged;

            // Rows are cleared while the old list is still bound, and columns are rebuilt before
            // RowCount is set, so cell requests always meet matching data.
            this.dtg.Rows.Clear();

            this.tabObj = obj;

            this.dtg.Columns.Clear();
            this.dtg.Columns.AddRange(PreapareColumns(obj.ObjToSave).ToArray());


            this.dtg.RowCount = (int)obj.ObjSaved.Count;

            this.dtg.Invalidate(true);

            this.tabObj.PropertyChanged += TabObj_PropertyChanged;
        }

        private void TabObj_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ObjSaved")
            {
                // Invoke runs the update on the control's thread, so the handler also works when
                // ObjSaved changes on another thread.
                this.Invoke((MethodInvoker)(() =>
                {

                    dtg.RowCount = (int)tabObj.ObjSaved.Count;

                    if (tabObj.Selections != null)
                    {
                        TableOptions tableOptions = new TableOptions(tabObj.Selections);
                        // Reset is offered only while the selection describes an index range.
                        btnReset.Visible = tableOptions.Index != null;
                    }
                    else
                        btnReset.Visible = false;

                    this.dtg.Invalidate(true);
                }));
            }
        }

        private void dtg_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dataGridView = (sender as DataGridView);
            // Row numbers start at 0; with a selection index starting at 10, row 0 is labelled
            // "10".
            var rowNumber = e.RowIndex.ToString();

            if (tabObj.Selections != null)
            {
                TableOptions tableOptions = new TableOptions(tabObj.Selections);


                if (tableOptions.Index != null)
                    rowNumber = (e.RowIndex + tableOptions.Index.StartIdx).ToString();
            }

            StringFormat centerFormat = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            // Only the header cell is covered, by the row's height and the header width.
            Rectangle headerBounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, dataGridView.RowHeadersWidth, e.RowBounds.Height);
            e.Graphics.DrawString(rowNumber, this.Font, SystemBrushes.ControlText, headerBounds, centerFormat);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            this.tabObj.Selections = null;
            List<Obj[]> o = new List<Obj[]>();

            // Each of the MaxElements rows gets its own DeepClone of every column template with a
            // blank value; Selections is cleared first so row numbers start from 0 again.
            for (int i = 0; i < tabObj.MaxElements; i++)
            {
                List<Obj> o2 = new List<Obj>();

                foreach (var item in tabObj.ObjToSave)
                {
                    Obj o3 = SerializerHelpers.DeepClone(item);
                    o3.ValueStr = "";
                    o2.Add(o3);
                }

                o.Add(o2.ToArray());
            }

            tabObj.ObjSaved = o;
        }
    }
}
