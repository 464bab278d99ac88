/*
 * Presents a checkable, searchable list of objects next to a read-only description pane. Init
 * either wraps raw objects or takes ready SelectableObj items and stores them in orginalObjects.
 * filter then puts the matching subset into filteredObjects, whose setter rebinds the grid, and
 * the all-checkbox checks that subset. The search box reruns filter on every text change, and
 * selecting a row shows that item's description. SelectedObjects returns only items that are both
 * checked and currently shown.
 */
using EvmeLix;
using SmartGas.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SmartGas.WinForms
{
    public partial class ObjectsSelectionUC : UserControl
    {
        /// <summary>
        /// Backing store for filteredObjects; it is written only through that property, so the grid
        /// is rebound on every change.
        /// </summary>
        private SelectableObj[] m_filteredObjects;

        public ObjectsSelectionUC()
        {
            InitializeComponent();

            chckAll.Text = Properties.Resources.Wszystkie;
            // The three columns come from the designer and are bound by DataPropertyName, so the
            // grid shows only those three.
            dataGridView1.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Wraps the raw objects as unchecked items in display order, shows them under the current
        /// search text, then checks all. Setting chckAll.Checked raises CheckedChanged only when
        /// the value actually changes. The box starts unchecked, so the first call checks every
        /// shown item.
        /// </summary>
        public void Init(Objects.Obj[] objects)
        {
            orginalObjects = changeSelectionOrder(objects);

            filter();

            chckAll.Checked = true;
        }

        /// <summary>
        /// Keeps the input order but moves the two compressed usage objects to the end. For
        /// example, ids [compressedVolume, A, B] become [A, B, compressedVolume], and every item
        /// starts unchecked.
        /// </summary>
        private SelectableObj[] changeSelectionOrder(Objects.Obj[] objects)
        {
            //list without compressed volume and energy
            List<SelectableObj> list = objects.Where(z => z.Id != SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED && z.Id != SmartGasDic.PERIOD_ENERGY_USAGE_COMPRESSED)
                .Select(w => new SelectableObj(w, false)).ToList();

            //only compressed volume and energy
            List<SelectableObj> compressedObjs = objects.Where(w => w.Id == SmartGasDic.PERIOD_VOLUME_USAGE_COMPRESSED
                                                                     || w.Id == SmartGasDic.PERIOD_ENERGY_USAGE_COMPRESSED)
                .Select(w => new SelectableObj(w, false))
                .ToList();

            list.AddRange(compressedObjs);

            return list.ToArray();
        }

        /// <summary>
        /// Takes already wrapped items as they are, keeping their order and their current IsChecked
        /// values until the all-checkbox handler changes them.
        /// </summary>
        public void Init(SelectableObj[] objects)
        {
            orginalObjects = objects;

            filter();

            chckAll.Checked = true;
        }

        /// <summary>
        /// Recomputes filteredObjects from orginalObjects using the search box text; each
        /// assignment rebinds the grid.
        /// </summary>
        private void filter()
        {
            string filterTxt = cueTextBox1.Text;

            if (string.IsNullOrEmpty(filterTxt))
            {
                // With no search text the original array itself is shown, so the filtered and
                // original sets hold the very same items.
                filteredObjects = orginalObjects;
                return;
            }
            else
            {
                // Matches case-insensitively as a substring of "Id Name", where Id is the hex
                // form. For example, an object with id 26 named "Gas" is tested as "01a gas", so
                // typing "1A G" keeps it.
                filteredObjects = orginalObjects.Where(w => (w.Id + " " + w.Name.ToString()).ToLower().Contains(filterTxt.ToLower())).ToArray();
            }
        }


        private SelectableObj[] orginalObjects;

        /// <summary>
        /// Setting this replaces the grid's DataSource, so every filter run rebuilds the rows that
        /// are shown.
        /// </summary>
        private SelectableObj[] filteredObjects
        {
            get
            {
                return m_filteredObjects;
            }

            set
            {
                m_filteredObjects = value;

                dataGridView1.DataSource = filteredObjects;
            }
        }

        /// <summary>
        /// Exposes the full list, including items hidden by the search, together with their check
        /// state.
        /// </summary>
        public SelectableObj[] OrginalObjects
        {
            get
            {
                return orginalObjects;
            }
        }

        /// <summary>
        /// A checked item that the current search text hides is left out of the result.
        /// </summary>
        public Objects.Obj[] SelectedObjects
        {
            get
            {
                return filteredObjects.Where(w => w.IsChecked).Select(z => z.Obj).ToArray();
            }
        }

        /// <summary>
        /// Applies the all-checkbox state only to the items currently shown, and hidden items keep
        /// their state. The comparison skips items already in that state, so their IsChecked
        /// setter, which notifies on every set, is not called for them.
        /// </summary>
        private void chckAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (var item in filteredObjects)
            {
                if (item.IsChecked != chckAll.Checked)
                {
                    item.IsChecked = chckAll.Checked;
                }
            }

            //ponieważ "Bindings" pozostaje bez zmian a IsChecked jest modyfikowane za kodu
            dataGridView1.InvalidateColumn(0);
        }

        private void cueTextBox1_TextChanged(object sender, EventArgs e)
        {
            filter();
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected. The pane is cleared first so that it
        /// stays empty when no row is selected.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            txtDesc.Text = "";

            if (dataGridView1.SelectedRows.Count > 0)
            {
                txtDesc.Text = (dataGridView1.SelectedRows[0].DataBoundItem as SelectableObj).Description;
            }
        }

        /// <summary>
        /// Colours each row just before it paints: checked items yellow, others alternating light
        /// gray and white by row index (row 0 gray, row 1 white). The row style set here takes
        /// precedence over the grid's alternating style from the designer.
        /// </summary>
        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            DataGridView list = sender as DataGridView;
            if (list != null)
            {
                var row = list.Rows[e.RowIndex].DataBoundItem;

                if (row != null)
                {
                    var obj = row as SelectableObj;
                    if (obj != null)
                    {
                        if (obj.IsChecked)
                        {
                            list.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                            // Returning here skips the alternating colour, so the yellow stays.
                            return;
                        }
                    }

                    if (e.RowIndex % 2 == 0)
                    {
                        list.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                    }
                    else
                    {
                        list.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Wraps an Obj for binding. Its name and description pass through unchanged, its Id is shown
    /// as hex text, and the grid's checkbox column binds to the check flag.
    /// </summary>
    public class SelectableObj : NotificationBase
    {
        public SelectableObj(Objects.Obj obj, bool isSelected = false)
        {
            Obj = obj;
            IsChecked = isSelected;
        }

        public Objects.Obj Obj { get; private set; }

        public string Name
        {
            get
            {
                return Obj.Name;
            }
        }
        public string Id
        {
            get
            {
                // Formats the id as at least three lowercase hex digits: 26 gives "01a" and 4096
                // gives "1000".
                return Obj.Id.ToString("x3");
            }
        }

        public string Description
        {
            get
            {
                return Obj.Description;
            }
        }

        private bool m_IsChecked;

        public bool IsChecked
        {
            get
            {
                return m_IsChecked;
            }
            // Calls OnPropertyChanged on every assignment, even when the value does not change.
            set
            {
                m_IsChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
    }
}
