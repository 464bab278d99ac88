/*
 * Shows access level objects in a grid the control does not store itself (virtual mode). Each row
 * has a checkbox, a hex id, a name, a read level and a write level. InitObjSet stores the full
 * array in objListAll, sets up the filter control and calls Filter, which copies into objList
 * those objects whose ids the filter currently passes and sets the row count. The grid asks for
 * cell values through CellValueNeeded and hands edits back through CellValuePushed, which write
 * into the same object instances held by both arrays. The zero and set buttons change every
 * checked object in objListAll, including rows hidden by the filter, while the check-all box
 * changes only the visible rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SmartGas.WinForms.Properties;
using EvmeLix.WinForms;
using SmartGas.Layers.Objects.StdList.Helpers;
using NLog;
using SmartGas.Objects;

namespace SmartGas.WinForms.UI
{
    public partial class PermissionTableUC3 : UserControl
    {
        /// <summary>
        /// Used only to record value conversion failures in DataGridView1_CellValuePushed.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        #region Prywatne

        /// <summary>
        /// Filled in the constructor with keys 0 to 15, so any level above 15 finds no colour.
        /// </summary>
        private Dictionary<byte, Color> colors; // <idxPoziomu, kolor>

        /// <summary>
        /// The columns are built in code because AutoGenerateColumns is off; the handlers compare
        /// e.ColumnIndex with each column's Index to tell which field a cell shows.
        /// </summary>
        private DataGridViewColumn colChck;
        private DataGridViewColumn colId;
        private DataGridViewColumn colName;
        private DataGridViewColumn colRd;
        private DataGridViewColumn colWr;

        /// <summary>
        /// Wyświetlana lista tak, jak w datagridview
        /// </summary>
        AccessLvlObj[] objList;
        
        /// <summary>
        /// Wszystkie pobrane z bazy danych
        /// </summary>
        AccessLvlObj[] objListAll;

        #endregion

        public PermissionTableUC3()
        {
            InitializeComponent();

            chckAll.Text = Resources.ZaznaczWszystkie;
            btnZero.Text = Resources.ZerujZaznaczone;
            button1.Text = Resources.Ustaw;

            dataGridView1.RowHeadersVisible = false;
            
            dataGridView1.AllowUserToResizeRows = false;
            // The designer makes the grid read-only; turning that off lets the checkbox and level
            // columns be edited, while the id and name columns stay read-only through their own
            // settings.
            dataGridView1.ReadOnly = false;


            dataGridView1.AutoGenerateColumns = false;

            // TrueValue and FalseValue make the pushed checkbox value a bool that
            // Convert.ToBoolean accepts.
            colChck = new DataGridViewCheckBoxColumn { Width = 35 };
            ((DataGridViewCheckBoxColumn)colChck).TrueValue = true;
            ((DataGridViewCheckBoxColumn)colChck).FalseValue = false;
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

            

            // utworzenie koloru dla poszczególnych poziomów uprawnienia
            colors = new Dictionary<byte, Color>();
            // The green channel is 255 - 11*i and red and blue are 0, so level 1 is (0,244,0) and
            // level 15 is (0,90,0); higher levels get darker.
            for (byte i = 0; i < 16; i++)
            {
                byte r = 0;
                byte g = (byte)(0xff - (i * 11));
                byte b = 0;
                colors.Add(i, Color.FromArgb(0xff, r, g, b));
            }

            // dodanie kolumn do panelu listy
            dataGridView1.Columns.Clear();
            // The order here sets the Index values the handlers compare against: 0 checkbox, 1 id,
            // 2 name, 3 read, 4 write.
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { colChck, colId, colName, colRd, colWr });

            dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(DataGridView1_CellFormatting);
            dataGridView1.RowPrePaint += new DataGridViewRowPrePaintEventHandler(DataGridView1_RowPrePaint);
            
            dataGridView1.MultiSelect = false;
            
            // In virtual mode the grid stores no cell values; these two handlers supply values
            // from objList and write edits back into it.
            dataGridView1.CellValueNeeded += new DataGridViewCellValueEventHandler(DataGridView1_CellValueNeeded);
            dataGridView1.CellValuePushed += new DataGridViewCellValueEventHandler(DataGridView1_CellValuePushed);

            btnZero.Visible = true;
            colRd.ReadOnly = false;
            colWr.ReadOnly = false;

            //usprawnienie renderowania DGV
            CyroLia.WinForms.HelpersUC.Others.ExtensionMethods.DoubleBuffered(dataGridView1, true);
            // The row count stays 0 until Filter sets it, so no cell events reach objList before
            // InitObjSet has run.
            dataGridView1.VirtualMode = true;
            DatagridViewExt.AddExportCSVToContextMenu(dataGridView1);
        }

        /// <summary>
        /// Przerysowanie komórki bezpośrednio po jej modyfikacji
        /// </summary>
        void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the read and write cells are styled here; the yellow or white row background
            // comes from RowPrePaint. A level of 0 keeps the default style, levels 1 to 15 get
            // their colour from the table, and any other value turns the cell pink.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (objList != null && e.RowIndex < objList.Length)
                {
                    AccessLvlObj obj = objList[e.RowIndex];
                    if (obj != null)
                    {
                        if (e.ColumnIndex == colRd.Index)
                        {
                            if (obj.ReadLvl > 0)
                            {
                                if (colors.ContainsKey(obj.ReadLvl))
                                {
                                    e.CellStyle.BackColor = colors[obj.ReadLvl];
                                    // Above level 10 the green is dark enough to need white text;
                                    // for example level 11 gives green 255 - 121 = 134.
                                    if (obj.ReadLvl > 10)
                                        e.CellStyle.ForeColor = Color.White;
                                    else
                                        e.CellStyle.ForeColor = Color.Black;
                                }
                                else
                                    e.CellStyle.BackColor = Color.Pink;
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
                                        e.CellStyle.ForeColor = Color.White;
                                    else
                                        e.CellStyle.ForeColor = Color.Black;
                                }
                                else
                                    e.CellStyle.BackColor = Color.Pink;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The filter control is given every object from sg.ObjSet, not only the ones in set; only
        /// objects present in both end up in the grid.
        /// </summary>
        public void InitObjSet(AccessLvlObj[] set,SmartGasBase sg)
        {
            objListAll = set;
            filtrate1.Initialize(sg.ObjSet.GetAllObj(),sg);
            filtrate1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Filtrate1_PropertyChanged);
            Filter();
        }

        /// <summary>
        /// Zmieniono filtrowanie obiektów
        /// </summary>
        private void Filtrate1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to FilteredObjs rebuild the visible list.
            if (e.PropertyName == "FilteredObjs")
            {
                Filter();
            }
        }

        /// <summary>
        /// Wybór (zaznaczenie) obiektów o określonych ID
        /// </summary>
        public void SelectIds(UInt16[] id, bool isChecked)
        {
            // Marks matching objects in the full list, including ones the filter hides. A null id
            // array changes nothing.
            if (id != null)
            {
                foreach (AccessLvlObj acc in objListAll)
                    if (id.Contains(acc.Id))
                        acc.IsChecked = isChecked;
                        
                dataGridView1.Invalidate(true);
            }
        }


        void DataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // A checked row is painted yellow before its cells are drawn, so the highlight follows
            // IsChecked even when it was set in code.
            if (e.RowIndex >= 0 && objList.Length > e.RowIndex)
            {
                if (objList[e.RowIndex].IsChecked)
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                else
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Converts the edited text back into the object. Editing a level also checks the row, so
        /// the zero and set buttons will include it. Text that is not a number or is above 255 (for
        /// example "300") makes Convert.ToByte throw; the error is logged and the old level stays.
        /// </summary>
        void DataGridView1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            //zmiana checkbox'ów w datagridview1
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                if (objList.Length > e.RowIndex)
                {
                    try
                    {
                        AccessLvlObj obj = objList[e.RowIndex];

                        if (e.ColumnIndex == colChck.Index)
                        {
                            obj.IsChecked = Convert.ToBoolean(e.Value);
                        }
                        else if (e.ColumnIndex == colRd.Index)
                        {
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


        }

        /// <summary>
        /// Setting Checked runs chckAll_CheckedChanged only if the box was unchecked before.
        /// </summary>
        public void SelectAll()
        {
            chckAll.Checked = true;
        }


        void DataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            //odpowiedź dla datagridview1 na zapotrzebowanie danych
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && objList.Length > e.RowIndex)
            {
                AccessLvlObj obj = objList[e.RowIndex];
                #region Zaznaczanie rekordów 
                if (e.ColumnIndex == colChck.Index)
                {
                    if (obj.IsChecked)
                        e.Value = true;
                    else
                        e.Value = false;
                }
                #endregion
                
                else if (e.ColumnIndex == colId.Index)
                {
                    // Formats the id as at least three lower-case hex digits; for example 42 shows
                    // as "02a".
                    e.Value = obj.Id.ToString("x3");
                }

                else if (e.ColumnIndex == colName.Index)
                {
                    e.Value = obj.Name;
                }

                else if (e.ColumnIndex == colRd.Index)
                {
                    e.Value = obj.ReadLvl;
                }
                else if (e.ColumnIndex == colWr.Index)
                {
                    e.Value = obj.WriteLvl;
                }
            }
            
        }

        /// <summary>
        /// Only the filtered rows are checked or unchecked, but the panel's visibility is worked
        /// out over all objects, so it stays shown if hidden rows are still checked.
        /// </summary>
        private void chckAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (AccessLvlObj obj in objList)
                obj.IsChecked = chckAll.Checked;    // wg zaznaczenia CheckedAll

            pnlMulti.Visible = objListAll.Any(z => z.IsChecked);

            dataGridView1.Invalidate(true);
        }

        /// <summary>
        /// Zastosowanie filtra na ID obiektów i odświeżenie zawartości datagrid'a
        /// </summary>
        public void Filter()
        {
            // Keeps the order of objListAll and keeps each object whose Id appears among the
            // filter's FilteredObjs.
            objList = objListAll.Where(w => filtrate1.FilteredObjs.Select(z => z.Id).Contains(w.Id)).ToArray();

            // Changing RowCount makes the grid ask for the values again through CellValueNeeded.
            dataGridView1.RowCount = objList.Length;
            dataGridView1.Invalidate(true);
        }


        /// <summary>
        /// Sets both levels to 0 for every checked object, visible or not.
        /// </summary>
        private void btnZero_Click(object sender, EventArgs e)
        {
            foreach (AccessLvlObj pObj in objListAll)
                if (pObj.IsChecked)
                {
                    pObj.ReadLvl = 0;
                    pObj.WriteLvl = 0;
                }
            dataGridView1.Invalidate(true);

        }


        /// <summary>
        /// With MultiSelect off, the first selected cell gives the current row, and that row's
        /// Description is shown; with no selection the box is cleared.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            txtDesc.Text = "";
            if (dataGridView1.SelectedCells.Count > 0)
            {
                DataGridViewCell dgvc = dataGridView1.SelectedCells[0];
                if (dgvc.RowIndex < objList.Length)
                    txtDesc.Text = objList[dgvc.RowIndex].Description;
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colChck.Index)
            {
                // Commits the checkbox edit right away so CellValuePushed updates IsChecked before
                // the panel's visibility is worked out.
                dataGridView1.EndEdit();
                pnlMulti.Visible = objListAll.Any(z => z.IsChecked);
            }
        }

        /// <summary>
        /// Copies the two spinner values (0 to 14, as set in the designer) into the read and write
        /// levels of every checked object, visible or not.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (AccessLvlObj obj in objListAll)
                if (obj.IsChecked)
                {
                    obj.ReadLvl = (byte)nmRead.Value;
                    obj.WriteLvl = (byte)nmWrite.Value;
                }
            dataGridView1.Invalidate(true);
        }

    }
}
