/*
 * Shows one table read from a device (an ObjTabList) in a virtual-mode DataGridView, plus a
 * details area below it. Init builds the columns, sets the row count and stores the shared state
 * (tabObj, objSet, objDescriptionService) that every handler reads. After that, the grid pulls
 * each cell through Dtg_CellValueNeeded from tabObj.ObjSaved. Changing the current cell runs
 * UpdateData, which fills the description, unit and raw-byte fields and, for compressed usage
 * objects, shows a growth archive chart in the second split panel. Double-clicking a row of a
 * schedule table edits that row in a ScheduleItem dialog.
 */
using SmartGas.Objects;
using SmartGas.Schedules;
using SmartGas.WinForms.MainModules.ArchiveManager.Client;
using SmartGas.WinForms.UI.Schedules;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;
using SmartGas.Common;
using SmartGas.Layers.Objects.StdList.Helpers;
using SmartGas.Archive;

namespace SmartGas.WinForms.UI
{
    public class GetTabUC : UserControl
    {
        /// <summary>Objekt z którego pochodzą odczyty
        /// </summary>
        private ObjTabList tabObj;
        /// <summary>Lista wszystkich obiektów
        /// </summary>
        private IStdObjList objSet;
        /// <summary>Usługa mapujaca indeksy obiektów na ich opisy i jednostki
        /// </summary>
        private IObjDescriptionService objDescriptionService;

        private IContainer components;
        private DataGridView dtg;
        private TextBox txtBytes;
        private Label lblUnit;
        private Label lblDesc;
        private GrowthArchiveUC growthArchiveUC1;
        private SplitContainer splitContainer1;

        public GetTabUC()
        {
            // The designer creates dtg here, so the handlers below can only be attached after this
            // call.
            InitializeComponent();

            dtg.RowHeaderMouseDoubleClick += Dtg_RowHeaderMouseDoubleClick;
            dtg.CellValueNeeded += Dtg_CellValueNeeded;
            CyroLia.WinForms.HelpersUC.Others.ExtensionMethods.DoubleBuffered(dtg, true);
            dtg.MultiSelect = false;

            dtg.AddExportCSVToContextMenu();
        }

        private void Dtg_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Negative indices come from header cells. Rows at or beyond ObjSaved.Count are left
            // empty.
            if (e.ColumnIndex > -1 && e.RowIndex > -1 && tabObj != null && tabObj.ObjSaved.Count > e.RowIndex)
            {
                // na wypadek gdybysmy probowali wyciagnac zwykly tab
                TBL_ACC_IDX idxs = TableOptions.Find<TBL_ACC_IDX>(tabObj.Selections);

                // Column 0 is the index column; every other column holds data.
                if (e.ColumnIndex == 0)
                {
                    // Access-permission tables show each row as a three-digit hex id. For example,
                    // StartIdx 0x100 on row 5 gives "0x105", followed by the object's name when
                    // objSet holds an object with that id. Without TBL_ACC_IDX, the row index
                    // itself is used as the id.
                    if (tabObj.Id == SmartGasDic.WPP_ACCESS_PERMISSIONS)
                    {
                        e.Value = "0x" + e.RowIndex.ToString("x3");
                        if (idxs != null)
                        {
                            string OBJNAME = "";
                            // Scans the whole object list each time this cell is requested.
                            Obj o = objSet.GetAllObj().FirstOrDefault(z => z.Id == idxs.StartIdx + e.RowIndex);
                            if (o != null)
                                OBJNAME = " " + o.Name;
                            e.Value = "0x" + (idxs.StartIdx + e.RowIndex).ToString("x3") + OBJNAME;
                        }
                        else 
                        {
                            string OBJNAME = "";
                            Obj o = objSet.GetAllObj().FirstOrDefault(z => z.Id == e.RowIndex);
                            if (o != null)
                                OBJNAME = " " + o.Name;
                            e.Value = "0x" + (e.RowIndex).ToString("x3") + OBJNAME;
                        }
                    }
                    else
                    {
                        // Other tables show a decimal index, offset by StartIdx when TBL_ACC_IDX
                        // is present.
                        if (idxs != null)
                            e.Value = (idxs.StartIdx + e.RowIndex).ToString();
                        else
                            e.Value = (e.RowIndex).ToString(); 
                    }
                }
                else
                {
                    // Data columns are shifted by one: grid column c maps to element c-1 of the
                    // row's object array. Rows with fewer elements show "read error". Any
                    // exception leaves the cell empty.
                    try
                    {
                        if (tabObj.ObjSaved != null && e.RowIndex < tabObj.ObjSaved.Count && tabObj.ObjSaved[e.RowIndex].Length > e.ColumnIndex - 1)
                        {
                            // Ids in the compressed usage range show their ValueStr directly. All
                            // others go through objDescriptionService, which also receives the
                            // whole row as context.
                            if (tabObj.ObjSaved[e.RowIndex][e.ColumnIndex - 1].Id >= SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED && tabObj.ObjSaved[e.RowIndex][e.ColumnIndex - 1].Id <= SmartGasDic.MONTH_ENERGY_USAGE_COMPRESSED)
                            {
                                e.Value = tabObj.ObjSaved[e.RowIndex][e.ColumnIndex - 1].ValueStr;
                            }
                            else
                            {
                                e.Value = objDescriptionService.GetDescription(tabObj.ObjSaved[e.RowIndex][e.ColumnIndex - 1], tabObj.ObjSaved[e.RowIndex]);
                            }
                        }
                        else
                        {
                            e.Value = "read error";
                        }

                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Yields the index column first, then one column per object. If the table options carry an
        /// explicit column list, that list replaces ObjToSave and its order is used. Ids missing
        /// from ObjToSave give null entries, and these get no column.
        /// </summary>
        private IEnumerable<DataGridViewColumn> PreapareColumns(ObjTabList tabObj)
        {
            var options = new TableOptions(tabObj.Selections);

            var objects = tabObj.ObjToSave.ToList();

            // na wypadek gdybysmy probowali wyciagnac zwykly tab
            if (options.Columns != null && options.Columns.Columns != null)
            {
                objects = new List<Obj>();
                foreach (var o in options.Columns.Columns)
                {
                    objects.Add(tabObj.ObjToSave.FirstOrDefault(w => w.Id == o));
                }
            }

            DataGridViewTextBoxColumn c;

            c = new DataGridViewTextBoxColumn();
            c.Width = 50;
            if (tabObj.Id == SmartGasDic.WPP_ACCESS_PERMISSIONS)
            {
                c.HeaderText = "Id (Hex)";
                c.Width = 400;
            }
            else
            {
                c.HeaderText = "Indeks";
            }
            yield return c;
            foreach (var o in objects)
            {
                if (o != null)
                {
                    c = new DataGridViewTextBoxColumn();
                    // An object with Id 42 gets a header ending in "(0x02a)".
                    c.HeaderText = string.Format("{0} (0x{1})", o.Name, o.Id.ToString("x3"));
                    c.HeaderCell.Style.Font = new Font(this.Font.FontFamily, 8f, FontStyle.Bold);
                    c.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    c.HeaderCell.ToolTipText = o.Description;

                    // Compressed usage columns are 300 pixels wide; all other data columns are
                    // 150.
                    if (o.Id >= SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED && o.Id <= SmartGasDic.MONTH_ENERGY_USAGE_COMPRESSED)
                    {
                        c.Width = 300;
                    }
                    else
                    {
                        c.Width = 150;
                    }

                    yield return c;
                }
            }
        }

        /// <summary>
        /// Acts only on schedule tables. The dialog gets a ScheduleModel built from the row index,
        /// cast to byte (row 300 becomes 44), and from the row's objects. After the modal dialog
        /// closes, PreapareObjectsBack runs, and then the row's cells are rewritten from ObjSaved.
        /// </summary>
        private void Dtg_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (tabObj.Id == SmartGasDic.SCHEDULE_TABLE)
            {
                var form = new Form() { MaximizeBox = false };
                var item = new ScheduleItem();
                item.InitObjects(new ScheduleModel((byte)e.RowIndex, tabObj.ObjSaved[e.RowIndex]));
                item.Dock = DockStyle.Fill;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;

                form.Controls.Add(item);
                form.StartPosition = FormStartPosition.CenterParent;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.ShowDialog(this);
                item.PreapareObjectsBack();
                for (int i = 0; i < tabObj.ObjSaved[e.RowIndex].Length; i++)
                {
                    // Uses the same offset as Dtg_CellValueNeeded: element i goes to grid column i
                    // + 1.
                    dtg[i + 1, e.RowIndex].Value = tabObj.ObjSaved[e.RowIndex][i].ValueStr;
                }
            }
        }

        /// <summary>
        /// Resets the grid and hides the chart panel. A null tabObj leaves the grid empty. Columns
        /// are added before VirtualMode and RowCount are set, so cell requests find their columns.
        /// The final UpdateData call targets cell (0, 0), an index cell, so only the
        /// access-permission branch can fill the details there.
        /// </summary>
        public void Init(ObjTabList tabObj, IStdObjList objS, IObjDescriptionService objDescSrvc)
        {
            splitContainer1.Panel2Collapsed = true;

            this.objDescriptionService = objDescSrvc;
            this.objSet = objS;

            this.tabObj = tabObj;

            dtg.ReadOnly = true;
            dtg.Rows.Clear();
            dtg.Columns.Clear();
            dtg.RowCount = 0;

            if (tabObj != null)
            {
                dtg.Columns.AddRange(PreapareColumns(tabObj).ToArray());
                dtg.VirtualMode = true;
                // One grid row per saved record in ObjSaved.
                dtg.RowCount = tabObj.ObjSaved.Count;

                this.UpdateData(new DataGridViewCellEventArgs(0, 0));
            }
        }

        /// <summary>
        /// MultiSelect is off, so SelectedCells[0] is the single selected cell.
        /// </summary>
        private void dtg_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dtg.SelectedCells.Count > 0)
            {
                this.UpdateData(new DataGridViewCellEventArgs(dtg.SelectedCells[0].ColumnIndex, dtg.SelectedCells[0].RowIndex));
            }
        }

        /// <summary>
        /// Clears all detail fields and collapses the chart first, so a cell that matches no branch
        /// shows nothing.
        /// </summary>
        private void UpdateData(DataGridViewCellEventArgs e)
        {
            lblDesc.Text = "";
            lblUnit.Text = "";
            txtBytes.Text = "";
            splitContainer1.Panel2Collapsed = true;

            // Applies only to data cells; the column index is shifted by one as in
            // Dtg_CellValueNeeded.
            if (e.ColumnIndex - 1 >= 0 && e.RowIndex >= 0 && e.RowIndex < tabObj.ObjSaved.Count && e.ColumnIndex - 1 < tabObj.ObjSaved[e.RowIndex].Length)
            {
                var o = tabObj.ObjSaved[e.RowIndex][e.ColumnIndex - 1];
                lblDesc.Text = o.Description;
                lblUnit.Text = o.Unit;

                // Bytes {0x01, 0xAB} give "0x01AB". An empty array gives just "0x", which is
                // cleared below.
                txtBytes.Text = "0x" + BitConverter.ToString(o.RawValue).Replace("-", "");
                if (txtBytes.Text == "0x")
                    txtBytes.Text = "";

                if (o.Id >= SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED && o.Id <= SmartGasDic.MONTH_ENERGY_USAGE_COMPRESSED)
                {
                    try
                    {
                        // Passes the whole row's objects to prepareArchiveData. The panel is
                        // uncovered only if that call succeeds; on failure a message is shown and
                        // the panel stays collapsed.
                        growthArchiveUC1.FillWithData(new[] { SmartGasDAO.prepareArchiveData(tabObj.ObjSaved[e.RowIndex].ToArray(), null) }, false, true);
                        splitContainer1.Panel2Collapsed = false;
                    }
                    catch (Exception ex)
                    {
                        EvmeLix.Helpers.ShowExceptionMessage(this, ex);
                    }
                }
            }
            // On the index column of an access-permission table, the details show the object the
            // row refers to. For example, id 261 shows "0x105 (261)". This branch needs
            // TBL_ACC_IDX; it has no row-index fallback like Dtg_CellValueNeeded.
            if (tabObj.Id == SmartGasDic.WPP_ACCESS_PERMISSIONS && e.ColumnIndex == 0 && e.RowIndex >= 0 && e.RowIndex < tabObj.ObjSaved.Count)
            {
                // na wypadek gdybysmy probowali wyciagnac zwykly tab
                TBL_ACC_IDX idxs = TableOptions.Find<TBL_ACC_IDX>(tabObj.Selections);

                if (idxs != null)
                {
                    Obj o = objSet.GetAllObj().FirstOrDefault(w => w.Id == (idxs.StartIdx + e.RowIndex));
                    if (o != null)
                    {
                        lblDesc.Text = o.Description;
                        lblUnit.Text = o.Unit;
                        txtBytes.Text = "0x" + o.Id.ToString("x3") + " (" + o.Id + ")";
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer components container before the base control is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the grid in Panel1 and the chart in Panel2. Panel2 keeps its size on resize and
        /// starts collapsed. The bytes box and the labels are anchored to the bottom.
        /// CurrentCellChanged is wired here; the other grid handlers are wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtg = new System.Windows.Forms.DataGridView();
            this.txtBytes = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.growthArchiveUC1 = new SmartGas.WinForms.MainModules.ArchiveManager.Client.GrowthArchiveUC();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.dtg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtg
            // 
            this.dtg.AllowUserToAddRows = false;
            this.dtg.AllowUserToDeleteRows = false;
            this.dtg.AllowUserToOrderColumns = true;
            this.dtg.AllowUserToResizeRows = false;
            this.dtg.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dtg.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg.Location = new System.Drawing.Point(0, 0);
            this.dtg.MultiSelect = false;
            this.dtg.Name = "dtg";
            this.dtg.RowHeadersVisible = false;
            this.dtg.Size = new System.Drawing.Size(706, 218);
            this.dtg.TabIndex = 2;
            this.dtg.CurrentCellChanged += new System.EventHandler(this.dtg_CurrentCellChanged);
            // 
            // txtBytes
            // 
            this.txtBytes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBytes.Location = new System.Drawing.Point(0, 219);
            this.txtBytes.Name = "txtBytes";
            this.txtBytes.ReadOnly = true;
            this.txtBytes.Size = new System.Drawing.Size(373, 20);
            this.txtBytes.TabIndex = 7;
            // 
            // lblUnit
            // 
            this.lblUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit.Location = new System.Drawing.Point(381, 221);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(328, 18);
            this.lblUnit.TabIndex = 6;
            // 
            // lblDesc
            // 
            this.lblDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDesc.AutoEllipsis = true;
            this.lblDesc.Location = new System.Drawing.Point(1, 240);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(708, 62);
            this.lblDesc.TabIndex = 5;
            // 
            // growthArchiveUC1
            // 
            this.growthArchiveUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.growthArchiveUC1.Location = new System.Drawing.Point(0, 0);
            this.growthArchiveUC1.Name = "growthArchiveUC1";
            this.growthArchiveUC1.Size = new System.Drawing.Size(96, 100);
            this.growthArchiveUC1.TabIndex = 10;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dtg);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.growthArchiveUC1);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(706, 218);
            this.splitContainer1.SplitterDistance = 270;
            this.splitContainer1.TabIndex = 11;
            // 
            // GetTabUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.txtBytes);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.lblDesc);
            this.Name = "GetTabUC";
            this.Size = new System.Drawing.Size(709, 292);
            ((System.ComponentModel.ISupportInitialize)(this.dtg)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
