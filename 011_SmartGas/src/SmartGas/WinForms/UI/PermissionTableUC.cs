  /*
   * Shows the protocol's access levels in a virtual-mode grid where the user can check rows and
   * edit read and write levels, then turns the checked rows into get or put requests for the
   * permissions table. InitObjSet must run first: it builds the full list of objects, and it
   * subscribes to the permissions table so that each saved change flows back through
   * RefreshObjSave. RefreshObjSave copies the levels into the objects and calls Filter, which
   * rebuilds the visible list and the grid row count. The grid reads every cell from that visible
   * list through CellValueNeeded and writes edits back through CellValuePushed. Execute groups the
   * checked rows into runs of consecutive ids and builds one request per run.
   */
  using EvmeLix;
using EvmeLix.UI;
using NLog;
using SmartGas.Helpers;
using SmartGas.Layers.Objects;
using SmartGas.Layers.Objects.StdList.Helpers;
using SmartGas.Objects;
using SmartGas.WinForms.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SmartGas.WinForms.UI
{
    public partial class PermissionTableUC : UserControl
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Object set passed to InitObjSet; RefreshObjSave uses it to look up the ids of the
        /// read-level and write-level parameters.
        /// </summary>
        private StdObjSet objSet = null;

        /// <summary>
        /// Background colour for each level from 0 to 15, filled in the constructor; levels outside
        /// this range get pink in CellFormatting.
        /// </summary>
        private Dictionary<byte, System.Drawing.Color> colors;
        private DataGridViewColumn colChck;
        private DataGridViewColumn colId;
        private DataGridViewColumn colName;
        private DataGridViewColumn colRd;
        private DataGridViewColumn colWr;

        /// <summary>
        /// Permissions table of the object set: RefreshObjSave reads levels from it, and Execute
        /// overwrites its Selections and ObjSaved before preparing each request.
        /// </summary>
        private ObjTabFixed permissionTab = null;

        /// <summary>
        /// Rows now shown in the grid, a subset of objListAll chosen by the filter text; grid row
        /// indexes index into this array, and it stays null until Filter first runs.
        /// </summary>
        private AccessLvlObj[] objList = null;
        /// <summary>
        /// Every readable or writable object, sorted by Id; this array keeps the check state and
        /// levels that the UI edits.
        /// </summary>
        private AccessLvlObj[] objListAll = null;

        /// <summary>
        /// Makes concurrent RefreshObjSave calls run one at a time, so the level copy and the swap
        /// of objList don't overlap.
        /// </summary>
        private object lockObj = new object();

        /// <summary>
        /// Builds the five columns in code and turns on virtual mode, so the grid holds no row data
        /// of its own and asks the handlers below for every cell.
        /// </summary>
        public PermissionTableUC()
        {
            InitializeComponent();
            
            chckAll.Text = Resources.ZaznaczWszystkie;
            btnZero.Text = Resources.ZerujZaznaczone;

            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AllowUserToResizeRows = false;
            // The designer sets the grid read-only; clearing it here lets the column-level
            // ReadOnly flags decide which cells can be edited.
            dataGridView1.ReadOnly = false;
            dataGridView1.AutoGenerateColumns = false;

            

            colChck = new DataGridViewCheckBoxColumn();
            colChck.Width = 35;
            (colChck as DataGridViewCheckBoxColumn).TrueValue = true;
            (colChck as DataGridViewCheckBoxColumn).FalseValue = false;
            colChck.ReadOnly = false;

            colId = new DataGridViewTextBoxColumn();
            colId.HeaderText = "Id (hex)";
            colId.ReadOnly = true;
            colId.Width = 40;

            colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = Resources.Nazwa;
            colName.ReadOnly = true;
            colName.Width = 350;

            colRd = new DataGridViewTextBoxColumn();
            colRd.HeaderText = Resources.ReadLvl;
            colRd.Width = 50;
            colRd.ReadOnly = false;

            colWr = new DataGridViewTextBoxColumn();
            colWr.HeaderText = Resources.WriteLvl;
            colWr.Width = 50;
            colWr.ReadOnly = false;

            colors = new Dictionary<byte, System.Drawing.Color>();
            // The green channel falls by 11 for each level: level 0 gives 255, level 10 gives 145
            // and level 15 gives 90, so higher levels show a darker green.
            for (byte i = 0; i < 16; i++)
            {
                colors.Add(i, System.Drawing.Color.FromArgb(255, 0, 255 - i * 11, 0));
            }

            dataGridView1.Columns.Clear();
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                colChck,
                colId,
                colName,
                colRd,
                colWr
            });

            this.dataGridView1.CellFormatting += DataGridView1_CellFormatting;
            this.dataGridView1.RowPrePaint += DataGridView1_RowPrePaint;

            dataGridView1.MultiSelect = false;

            // Both handlers have to be attached before VirtualMode is turned on, because from then
            // on cell values come only from them.
            dataGridView1.CellValueNeeded += DataGridView1_CellValueNeeded;
            dataGridView1.CellValuePushed += DataGridView1_CellValuePushed;
            dataGridView1.VirtualMode = true;
        }

        /// <summary>
        /// Colours the read and write level cells by their value; a level of 0 keeps the row
        /// background set in RowPrePaint.
        /// </summary>
        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (objList != null && e.RowIndex < objList.Length)
                {
                    var obj = objList[e.RowIndex];
                    if (obj != null)
                    {
                        if (e.ColumnIndex == colRd.Index)
                        {
                            if (obj.ReadLvl > 0)
                            {
                                if (colors.ContainsKey(obj.ReadLvl))
                                {
                                    e.CellStyle.BackColor = colors[obj.ReadLvl];
                                    // Levels 11 to 15 are on the darkest greens, where black text
                                    // would be hard to read, so their text is white.
                                    if (obj.ReadLvl > 10)
                                    {
                                        e.CellStyle.ForeColor = System.Drawing.Color.White;
                                    }
                                    else
                                    {
                                        e.CellStyle.ForeColor = System.Drawing.Color.Black;
                                    }
                                }
                                else
                                {
                                    // A level above 15 has no entry in the colour table, so pink
                                    // marks it as out of the expected range.
                                    e.CellStyle.BackColor = System.Drawing.Color.Pink;
                                }
                            }
                        }
                        else if (e.ColumnIndex == colWr.Index)
                        {
                            if (obj.WriteLvl > 0)
                            {
                                if (colors.ContainsKey(obj.WriteLvl))
                                {
                                    e.CellStyle.BackColor = colors[obj.WriteLvl];
                                    if (obj.WriteLvl > 10)
                                    {
                                        e.CellStyle.ForeColor = System.Drawing.Color.White;
                                    }
                                    else
                                    {
                                        e.CellStyle.ForeColor = System.Drawing.Color.Black;
                                    }
                                }
                                else
                                {
                                    e.CellStyle.BackColor = System.Drawing.Color.Pink;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a fresh AccessLvlObj for each readable or writable object, so checks and levels
        /// start cleared; the grid shows nothing until RefreshObjSave or the filter box calls
        /// Filter.
        /// </summary>
        public void InitObjSet(StdObjSet set)
        {
            objSet = set;

            objListAll = objSet.GetAllObj()
                .Where(w => w.CanRead || w.CanWrite)
                .OrderBy(w => w.Id)
                .Select(w =>
                    {
                        var tmp = new AccessLvlObj();
                        tmp.Id = w.Id;
                        tmp.Name = w.Name;
                        tmp.Description = w.Description;
                        return tmp;
                    }
                )
                .ToArray();

            // From here on, each ObjSaved change on the permissions table reloads the levels
            // through PermissionTab_PropertyChanged.
            permissionTab = set.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS;
            permissionTab.PropertyChanged += PermissionTab_PropertyChanged;
        }

        private void PermissionTab_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ObjTabFixed.ObjSaved))
            {
                // Gives RefreshObjSave a copy of the table, so it reads a snapshot and not the
                // live table.
                var tmp = permissionTab.DeepClone();
                RefreshObjSave(tmp);
            }
        }

        /// <summary>
        /// Row i of tmp.ObjSaved belongs to the object whose Id is i plus the selection start
        /// index. For example, row 3 with StartIdx 0x40 maps to Id 0x43. With fromFile set, any row
        /// whose level changes is checked, so the next Execute sends it. Without a table argument
        /// it reads permissionTab itself.
        /// </summary>
        public void RefreshObjSave(ObjTabFixed tmp = null, bool fromFile = false)
        {
            if (tmp == null)
            {
                tmp = permissionTab;
            }

            try
            {
                lock (lockObj)
                {
                    var tabSel = new TableOptions(tmp.Selections);
                    // If there is no index range, no levels are copied, but the visible list is
                    // still rebuilt below.
                    if (tabSel.Index != null)
                    {
                        int i = 0;
                        while (i < tmp.ObjSaved.Count)
                        {
                            var obj = objListAll.FirstOrDefault(w => ((PermissionObj)w).Id == i + tabSel.Index.StartIdx);
                            if (obj != null)
                            {
                                var objRd = tmp.ObjSaved[i].FirstOrDefault(z => z.Id == objSet.ProtocolParamsGroup.ACCLVL_READ.Id);
                                var objWr = tmp.ObjSaved[i].FirstOrDefault(z => z.Id == objSet.ProtocolParamsGroup.ACCLVL_WRITE.Id);
                                if (objRd != null)
                                {

                                    if (fromFile && ((PermissionObj)obj).ReadLvl != (objRd as ObjVal<byte>).Value)
                                    {
                                        obj.IsChecked = true;
                                    }

                                    ((PermissionObj)obj).ReadLvl = (objRd as ObjVal<byte>).Value;
                                }

                                if (objWr != null)
                                {
                                    if (fromFile && ((PermissionObj)obj).WriteLvl != (objWr as ObjVal<byte>).Value)
                                    {
                                        obj.IsChecked = true;
                                    }

                                    ((PermissionObj)obj).WriteLvl = (objWr as ObjVal<byte>).Value;
                                }
                            }
                            i++;
                        }
                    }

                    // Rebuilds objList and the row count so the grid shows the new levels.
                    Filter();
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Switches the control between read mode (levels cannot be edited and the zero button is
        /// hidden) and write mode.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsGet
        {
            get
            {
                return isGet;
            }
            set
            {
                isGet = value;
                btnZero.Visible = !isGet;

                colRd.ReadOnly = IsGet;
                colWr.ReadOnly = isGet;
                dataGridView1.Invalidate(true);
            }
        }

        /// <summary>
        /// Checked rows get a light yellow background; CellFormatting can still override the colour
        /// of the level cells.
        /// </summary>
        private void DataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex >= 0 && objList.Length > e.RowIndex)
            {
                if (objList[e.RowIndex].IsChecked)
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;
                }
                else
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                }
            }
        }

        /// <summary>
        /// Stores an edited cell back into the visible object; changing either level also checks
        /// the row, so Execute includes it.
        /// </summary>
        private void DataGridView1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && objList.Length > e.RowIndex)
            {
                try
                {
                    var obj = objList[e.RowIndex];

                    if (e.ColumnIndex == colChck.Index)
                    {
                        obj.IsChecked = Convert.ToBoolean(e.Value);
                    }
                    else if (e.ColumnIndex == colRd.Index)
                    {
                        // Convert.ToByte throws for text that is not a number or is outside
                        // 0..255; the catch logs it and leaves the old level in place.
                        obj.ReadLvl = Convert.ToByte(e.Value);
                        obj.IsChecked = true;
                    }
                    else if (e.ColumnIndex == colWr.Index)
                    {
                        obj.WriteLvl = Convert.ToByte(e.Value);
                        obj.IsChecked = true;
                    }

                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Setting the check box fires chckAll_CheckedChanged, which checks every visible row.
        /// </summary>
        public void SelectAll()
        {
            chckAll.Checked = true;
        }

        /// <summary>
        /// Works on the visible rows only. Consecutive ids are grouped into one segment, so checked
        /// ids 0x10, 0x11, 0x12 and 0x20 give two segments, 0x10..0x12 and 0x20, and one request is
        /// built for each.
        /// </summary>
        public IObjBase[] Execute(bool isGet = false)
        {
            var objSelected = objList.Where(w => w.IsChecked).ToArray();
            // With nothing checked, a put returns no requests, while a get reads every visible
            // row.
            if (objSelected.Length == 0)
            {
                if (!isGet)
                {
                    return new IObjBase[] { };
                }
                else
                {
                    objSelected = objList;
                }
            }

            List<IObjBase> objs = new List<IObjBase>();

            var segments = new List<List<Tuple<ushort,byte,byte>>>();
            var tmpSeg = new List<Tuple<ushort, byte, byte>>();
            for (int i = 0; i < objSelected.Length; i++)
            {
                // A new segment starts whenever the id does not follow the previous id in the
                // segment; this relies on objSelected keeping the ascending id order of
                // objListAll.
                if (i == 0 || tmpSeg.Last().Item1 + 1 == ((PermissionObj)objSelected[i]).Id)
                {
                    tmpSeg.Add(new Tuple<ushort, byte, byte>((((PermissionObj)objSelected[i]).Id),
                        (((PermissionObj)objSelected[i]).ReadLvl), (((PermissionObj)objSelected[i]).WriteLvl)));
                }
                else
                {
                    segments.Add(tmpSeg);

                    tmpSeg = new List<Tuple<ushort, byte, byte>>();
                    tmpSeg.Add(new Tuple<ushort, byte, byte>((((PermissionObj)objSelected[i]).Id),
                        (((PermissionObj)objSelected[i]).ReadLvl), (((PermissionObj)objSelected[i]).WriteLvl)));
                }
            }

            // Adds the last open segment, which the loop never closes.
            if (tmpSeg.Count > 0)
            {
                segments.Add(tmpSeg);
            }
            foreach (var seg in segments)
            {
                // Item1 is indexed by position in the segment, so it has to hold one row per id
                // from the first id to the last; column 0 gets the read level and column 1 gets
                // the write level.
                var objsTuple = SmartGasHelpers.CreatePrototypeTabObjects(
                    permissionTab,
                    seg.First().Item1, seg.Last().Item1
                );

                for (int i = 0; i < seg.Count; i++)
                {
                    objsTuple.Item1[i][0].ValueStr = seg[i].Item2.ToString();
                    objsTuple.Item1[i][1].ValueStr = seg[i].Item3.ToString();
                }

                // permissionTab is reused for each segment, so every request is prepared right
                // after its own selection and rows are set.
                permissionTab.Selections = objsTuple.Item2;
                permissionTab.ObjSaved = objsTuple.Item1.ToList();

                IObjBase resTab = null;
                if (isGet)
                {
                    resTab = permissionTab.PreapareGetRequest();
                }
                else
                {
                    resTab = permissionTab.PreaparePutRequest();
                }

                objs.Add(resTab);
            }

            if (objs.Count > 0)
            {
                return objs.ToArray();
            }

            return new IObjBase[] { };
            
        }

        /// <summary>
        /// Returns the objListAll array itself, so callers see and share the same live objects.
        /// </summary>
        public AccessLvlObj[] GetCurrentAccesLvls()
        {
            return objListAll;
        }

        /// <summary>
        /// Supplies each virtual cell from the visible object at that row; the id is shown as
        /// three-digit hex, so 26 is shown as "01a".
        /// </summary>
        private void DataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && objList.Length > e.RowIndex)
            {
                var obj = objList[e.RowIndex];

                if (e.ColumnIndex == colChck.Index)
                {
                    e.Value = obj.IsChecked;
                }
                else if (e.ColumnIndex == colId.Index)
                {
                    e.Value = ((PermissionObj)obj).Id.ToString("x3");
                }
                else if (e.ColumnIndex == colName.Index)
                {
                    e.Value = obj.Name;
                }
                else if (e.ColumnIndex == colRd.Index)
                {
                    e.Value = ((PermissionObj)obj).ReadLvl;
                }
                else if (e.ColumnIndex == colWr.Index)
                {
                    e.Value = ((PermissionObj)obj).WriteLvl;
                }
            }
        }

        /// <summary>
        /// Changes the check state of visible rows only; rows hidden by the filter keep their
        /// state.
        /// </summary>
        private void chckAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (var item in objList)
            {
                item.IsChecked = chckAll.Checked;
            }

            dataGridView1.Invalidate(true);
        }

        /// <summary>
        /// Each object is matched on its hex id followed by its lowercase name. For example, Id
        /// 0x1A named "Pressure" gives "01a pressure", which matches the filter text "01a" or
        /// "press". An empty filter shows every object.
        /// </summary>
        private void Filter()
        {
            if (String.IsNullOrEmpty(txtFilter.Text))
            {
                objList = objListAll;
                dataGridView1.RowCount = objList.Length;
                dataGridView1.Invalidate(true);
                return;
            }

            objList = objListAll.Where(w => 
                (String.Format("{0:x3}", ((PermissionObj)w).Id) + 
                " " + w.Name.ToLower()).Contains(txtFilter.Text.ToLower())
            ).ToArray();

            dataGridView1.RowCount = objList.Length;
            dataGridView1.Invalidate(true);
        }
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            Filter();
        }

        /// <summary>
        /// Works on objListAll, so checked rows hidden by the filter are also set to 0.
        /// </summary>
        private void btnZero_Click(object sender, EventArgs e)
        {
            foreach (var obj in objListAll)
            {
                if (obj.IsChecked)
                {
                    ((PermissionObj)obj).ReadLvl = 0;
                    ((PermissionObj)obj).WriteLvl = 0;
                }
            }

            dataGridView1.Invalidate(true);
        }

        private bool isGet;
        /// <summary>
        /// Shows the description of the row that holds the first selected cell, or clears the box
        /// when nothing is selected.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            txtDesc.Text = "";
            if (dataGridView1.SelectedCells.Count > 0)
            {
                var cell = dataGridView1.SelectedCells[0];
                if (cell.RowIndex < objList.Length)
                {
                    txtDesc.Text = objList[cell.RowIndex].Description;
                }
            }
        }
    }
}
