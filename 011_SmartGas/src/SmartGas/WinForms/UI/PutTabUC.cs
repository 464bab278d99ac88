/*
 * A user control that lets the user choose a row index range (nmFrom to nmTo) and a set of column
 * objects for a table object, builds prototype rows for that choice, shows them in an editable
 * grid and writes the edited text back. Init must run before the other members, since they all
 * read tabObj. Init fills the range and the checklist from the table's stored selections and then
 * renders the stored rows. The Show button rebuilds the rows on tabObj and renders them again.
 * Execute builds rows and options for the current choice, fills the rows with the grid's text and
 * stores both on tabObj.
 */
using SmartGas.WinForms.UI.Schedules;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SmartGas.Objects;
using SmartGas.Helpers;
using SmartGas.Common;
using SmartGas.Schedules;

namespace SmartGas.WinForms.UI
{
    public partial class PutTabUC : UserControl
    {
        //--- PRIVATE MEMBERs ---
        ObjTabList tabObj;
        /// <summary>
        /// Used only to look up object names for the row headers of the access-permissions table.
        /// </summary>
        StdObjSet objSet;

        //--- CONSTRUCTOR ---
        public PutTabUC()
        {
            InitializeComponent();           
            // Replaces the designer texts with resource strings; the HEX caption stays literal.
            label1.Text = Properties.Resources.Od;
            label2.Text = Properties.Resources.Do;
            groupBox1.Text = Properties.Resources.ZakresIndeksówWierszy;
            btnShow.Text = Properties.Resources.Pokaż;
            chckHEX.Text = "HEX";
            chckAll.Text = Properties.Resources.Wszystie;
            chckSaveData.Text = Properties.Resources.OszczD;
            dtg.RowHeadersWidth = 50;
            // The handler acts only on schedule tables; for other tables a double-click does
            // nothing.
            dtg.RowHeaderMouseDoubleClick += Dtg_RowHeaderMouseDoubleClick;
            DatagridViewExt.AddExportCSVToContextMenu(dtg);
        }
        /// <summary>
        /// Lazily yields one text column per Obj in the given row, with the header from Name and
        /// the tooltip from Description; callers call ToArray to build the columns.
        /// </summary>
        IEnumerable<DataGridViewTextBoxColumn> PreapareColumns(Obj[] rowDef)
        {
            foreach (var item in rowDef)
            {
                yield return new DataGridViewTextBoxColumn()
                {
                    HeaderText = item.Name,
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                    ToolTipText = item.Description
                };
            }
        }

        //--- PUBLIC METHODs ---
        public void Execute()
        {
            // Passing null means the selection comes only from the checklist's current check
            // states.
            var res = PreapareObject2(null);
            for (int rowIdx = 0; rowIdx < res.Item1.Length; rowIdx++)
            {
                var row = res.Item1[rowIdx];
                for (int colIdx = 0; colIdx < row.Length; colIdx++)
                {
                    // Each prototype value takes the text of the grid cell at the same row and
                    // column; an empty cell becomes an empty string.
                    row[colIdx].ValueStr = dtg[colIdx, rowIdx].Value == null ? "" : dtg[colIdx, rowIdx].Value.ToString();
                }
            }
            TableOption[] selToReal = res.Item2;            
            // With data saving on, when the column option lists exactly the ids of ObjToSave in
            // the same order, the option whose Code is 3 is left out of the stored selections.
            if (chckSaveData.Checked && res.Item2 != null)
            {
                var tOpt = new TableOptions(res.Item2);
                if (tOpt.Columns != null)
                {
                    // SequenceEqual here depends on order, unlike the sorted comparison in
                    // PreapareObject2.
                    if (((TBL_COLS)tOpt.Columns).Columns.SequenceEqual(tabObj.ObjToSave.Select(z => z.Id)))
                    {
                        var tmp = res.Item2.First(z => z.Code == 3);
                        selToReal = res.Item2.Except(new[] { tmp }).ToArray();
                    }
                }
            }
            tabObj.Selections = selToReal;
            tabObj.ObjSaved = res.Item1.ToList();            
        }
        public void Init(ObjTabList obj, StdObjSet stdObjSet)
        {
            objSet = stdObjSet;
            this.tabObj = obj;
            // Reset first, so a null obj leaves the range at 0 to 0, an empty checklist and no
            // render.
            nmFrom.Value = 0;
            nmTo.Value = 0;
            chckLbObjsChoice.Items.Clear();
            if (obj != null)
            {
                // Inicjacja zmiennych/listy wyboru obiektów dla konkretnego typu tablicy
                if (obj.Selections != null && obj.Selections.Length > 0)
                {
                    var idxSel = TableOptions.Find<TBL_ACC_IDX>(obj.Selections);
                    var colSel = TableOptions.Find<TBL_ACC_COLS>(obj.Selections);
                    if (idxSel != null)
                    {
                        nmFrom.Value = idxSel.StartIdx;
                        // A StopIdx of 0xFFFF is treated as open-ended when saved rows exist: the
                        // end becomes start plus row count minus one. For example, StartIdx 5 with
                        // 3 saved rows gives nmTo 7.
                        if (idxSel.StopIdx == 0xFF_FF && obj.ObjSaved != null && obj.ObjSaved.Count > 0)
                            nmTo.Value = idxSel.StartIdx + (obj.ObjSaved.Count - 1);
                        else
                            nmTo.Value = idxSel.StopIdx;
                    }
                    if (colSel != null)
                    {
                        chckLbObjsChoice.Items.AddRange(obj.ObjToSave);
                        for (int i = 0; i < obj.ObjToSave.Length; i++)
                        {
                            // An item is checked only if its Id appears in the stored column
                            // option.
                            chckLbObjsChoice.SetItemChecked(i, colSel.Columns.Contains(obj.ObjToSave[i].Id));
                        }
                    }
                    else
                    {
                        // With no column option, every column counts as chosen.
                        chckLbObjsChoice.Items.AddRange(obj.ObjToSave);
                        for (int i = 0; i < obj.ObjToSave.Length; i++)
                        {
                            chckLbObjsChoice.SetItemChecked(i, true);
                        }
                    }
                }
                else
                {
                    // With no stored selections, the range covers the saved rows from 0. For
                    // example, 4 rows give 0 to 3.
                    if (obj.ObjSaved != null && obj.ObjSaved.Count > 0)
                    {
                        nmFrom.Value = 0;
                        nmTo.Value = obj.ObjSaved.Count - 1;
                    }
                    chckLbObjsChoice.Items.AddRange(obj.ObjToSave);
                    for (int i = 0; i < obj.ObjToSave.Length; i++)
                    {
                        chckLbObjsChoice.SetItemChecked(i, true);
                    }
                }
                // Renders without rebuilding, so the rows already stored on tabObj are shown as
                // they are.
                RefreshElements(false);
            }
        }

        //--- PRIVATE METHODs ---
        private void RefreshElements(bool preapareObjStruc, ItemCheckEventArgs e = null)
        {
            //--- Bieżąca INIT (przygotowanie selekcji) dla danego typu tablicy
            if (preapareObjStruc)
            {
                // Only the Show button passes true. This rebuilds tabObj.ObjSaved for the current
                // range and checks before it is rendered.
                PreapareObject(e);            
            }
            dtg.Columns.Clear();
            //--- Bieżąca wizualizacja danych
            if (tabObj.ObjSaved != null && tabObj.ObjSaved.Count > 0)
            {
                // The column headers come from the first row, so every row is shown with that
                // row's layout.
                dtg.Columns.AddRange(PreapareColumns(tabObj.ObjSaved[0]).ToArray());
            }
            // Setting RowCount creates the rows before the cell assignments below index into them.
            dtg.RowCount = tabObj.ObjSaved == null ? 0 : tabObj.ObjSaved.Count;
            for (int rIdx = 0; tabObj.ObjSaved != null && rIdx < tabObj.ObjSaved.Count; rIdx++)
            {
                for (int colIdx = 0; colIdx < tabObj.ObjSaved[rIdx].Length; colIdx++)
                {
                    dtg[colIdx, rIdx].Value = tabObj.ObjSaved[rIdx][colIdx].ValueStr;
                }
            }
            // For the access-permissions table, the row header shows the index as three-digit hex
            // plus the name of the objSet object with that Id. For example, with nmFrom at 16, row
            // 2 shows 0x012. Other tables show the index in decimal.
            var wppAPSesForm = tabObj.Id == SmartGasDic.WPP_ACCESS_PERMISSIONS;
            for (int idx2 = 0; idx2 < dtg.Rows.Count; idx2++)
            {
                // The header number is the grid row offset by the start of the range.
                int idxWithOffset = (int)(nmFrom.Value + idx2);
                if (wppAPSesForm)
                {
                    var d = objSet.GetAllObj().FirstOrDefault(z => z.Id == idxWithOffset);
                    if (d != null)
                    {
                        dtg.Rows[idx2].HeaderCell.Value = string.Format("0x{0:X3} {1}", idxWithOffset, d.Name);
                    }
                    else
                    {
                        dtg.Rows[idx2].HeaderCell.Value = string.Format("0x{0:X3}", idxWithOffset);
                    }
                }
                else
                {
                    dtg.Rows[idx2].HeaderCell.Value = string.Format("{0}", idxWithOffset);
                }
            }
        }
        /// <summary>
        /// Builds rows and options through SmartGasHelpers without changing tabObj, unlike
        /// PreapareObject, which rebuilds the rows stored on tabObj.
        /// </summary>
        private Tuple<Obj[][], TableOption[]> PreapareObject2(ItemCheckEventArgs e)
        {
            List<UInt16> ls = new List<ushort>();
            for (int i = 0; i < chckLbObjsChoice.Items.Count; i++)
            {
                // An indeterminate item counts as chosen, just like a checked one.
                if (chckLbObjsChoice.GetItemCheckState(i) != CheckState.Unchecked)
                {
                    ls.Add((chckLbObjsChoice.Items[i] as Obj).Id);
                }
            }
            // ItemCheck arguments describe a change the checklist has not applied yet, so the
            // pending new state is applied to the list by hand.
            if (e != null)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    ls.Add((chckLbObjsChoice.Items[e.Index] as Obj).Id);
                }
                else
                {
                    ls.Remove((chckLbObjsChoice.Items[e.Index] as Obj).Id);
                }
            }
            // The comparison sorts both sides, so it is true when every ObjToSave id is chosen,
            // whatever the order.
            if (tabObj.ObjToSave.Select(s => s.Id).OrderBy(w => w).SequenceEqual(ls.OrderBy(z => z)))
            {
                if (chckSaveData.Checked)
                {
                    // When all columns are chosen and data saving is on, no column list is passed.
                    return SmartGasHelpers.CreatePrototypeTabObjects(tabObj,
                                                                        (ushort)nmFrom.Value, (ushort)nmTo.Value,
                                                                        null);
                }
                return SmartGasHelpers.CreatePrototypeTabObjects(tabObj,
                                                                    (ushort)nmFrom.Value, (ushort)nmTo.Value,
                                                                    ls.ToArray());
            }
            return SmartGasHelpers.CreatePrototypeTabObjects(tabObj,
                                                                (ushort)nmFrom.Value, (ushort)nmTo.Value,
                                                                ls.ToArray());
        }
        /// <summary>
        /// Rebuilds tabObj's rows in place. It passes null instead of an id list when every
        /// ObjToSave column is chosen.
        /// </summary>
        private void PreapareObject(ItemCheckEventArgs e)
        {
            List<UInt16> ls = new List<ushort>();
            for (int i = 0; i < chckLbObjsChoice.Items.Count; i++)
            {
                if (chckLbObjsChoice.GetItemCheckState(i) != CheckState.Unchecked)
                {
                    ls.Add((chckLbObjsChoice.Items[i] as Obj).Id);
                }
            }
            if (e != null)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    ls.Add((chckLbObjsChoice.Items[e.Index] as Obj).Id);
                }
                else
                {
                    ls.Remove((chckLbObjsChoice.Items[e.Index] as Obj).Id);
                }
            }
            if (tabObj.ObjToSave.Select(s => s.Id).OrderBy(w => w).SequenceEqual(ls.OrderBy(z => z)))
            {
                tabObj.PreaparePrototypeTabObjects((ushort)nmFrom.Value, (ushort)nmTo.Value, null);
            }
            else
            {
                tabObj.PreaparePrototypeTabObjects((ushort)nmFrom.Value, (ushort)nmTo.Value, ls.ToArray());
            }            
        }

        //--- EVENTS ---

        private void Dtg_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (tabObj.Id == SmartGasDic.SCHEDULE_TABLE)
            {
                Form frm = new Form()
                {
                    MaximizeBox = false,
                    Size = new Size(800, 400)
                };
                var newUI = new ScheduleItem();
                // The grid row index is passed as a Byte, together with that row's objects.
                newUI.InitObjects(new ScheduleModel((Byte)e.RowIndex, tabObj.ObjSaved[e.RowIndex]));
                newUI.Dock = DockStyle.Fill;
                frm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                frm.Controls.Add(newUI);
                frm.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the editor closes. Only then are its values written back
                // to the row objects and copied into that grid row, so the grid shows the edited
                // text.
                frm.ShowDialog(this);
                newUI.PreapareObjectsBack();
                for (int i = 0; i < tabObj.ObjSaved[e.RowIndex].Length; i++)
                {
                    dtg[i,e.RowIndex].Value = tabObj.ObjSaved[e.RowIndex][i].ValueStr;
                }
            }
        }

        //--- UI EVENTS ---
        private void chckLbObjsChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the highlight after each click, so the check marks (toggled by CheckOnClick)
            // are the only visible state.
            chckLbObjsChoice.ClearSelected();
        }
        private void btnShow_Click(object sender, EventArgs e)
        {
            RefreshElements(true);
        }
        private void chckHEX_CheckedChanged(object sender, EventArgs e)
        {
            // Switches only the display base of both range boxes; their Value is unchanged.
            nmFrom.Hexadecimal = chckHEX.Checked;
            nmTo.Hexadecimal = chckHEX.Checked;
        }
        private void chckAll_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every item to the state of the all box, so unchecking it clears every column.
            for (int i = 0; i < chckLbObjsChoice.Items.Count; i++)
            {
                chckLbObjsChoice.SetItemChecked(i, chckAll.Checked);                
            }
        }

        /// <summary>
        /// Disposes the designer components container, if one exists, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
