/*
 * Shows the data points returned by a supplier delegate in a grid with a tick column and a name
 * search box, and turns the ticked indexes into a DataDefinition stored in the model. Ticking a
 * cell, changing the range spinner and list events on the first bound list all lead to ChangeData.
 * ChangeData groups the selected indexes with ContainerHelpers.GetSets, unticks everything past
 * the sixth group, and assigns the model. A model Value change made elsewhere, or a Device change
 * on the detector, rebuilds the rows from the supplier and reapplies the search filter. The
 * notShow flag keeps the control's own model writes from triggering that rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvmeLix;
using CTS04;
using EvmeLix.SerialPort.Gm.DataDefinition;
using CTS04Config.Model;

namespace CTS04Config.NewConfiguration.ConfigControls
{
    public partial class DataDefinitionBaseUC2 : UserControl, IConfigItemView, IDestroyable
    {
        /// <summary>
        /// The supplier is called again on every read of DefinitionData, so each rebuild picks up
        /// whatever definitions it returns at that moment.
        /// </summary>
        private Func<DPHelper[]> dataDef;

        /// <summary>
        /// Gives null when no supplier is set. The constructor and the rebuild handlers loop over
        /// this value, so they need it to be non-null.
        /// </summary>
        protected DPHelper[] DefinitionData
        {
            get { return dataDef != null ? dataDef() : null; }
        }

        /// <summary>
        /// Holds the full, unfiltered list of rows. The search filter binds lists of these same
        /// DIdx objects, so a tick made in a filtered view changes the item that ChangeData reads
        /// here.
        /// </summary>
        private List<DIdx> dataSource;
        private IDeviceDetector detector;
        /// <summary>
        /// Is true only while ChangeData assigns tempModel.Value, so tempModel_PropertyChanged
        /// skips the rebuild that this write would otherwise cause.
        /// </summary>
        private bool notShow;

        protected byte profile;

        protected BytesValueConfigItem<DataDefinition> tempModel;

        /// <summary>
        /// The model and its Value, the supplier and the detector are all dereferenced here without
        /// null checks. dataDef must be assigned before the loop that reads DefinitionData.
        /// </summary>
        public DataDefinitionBaseUC2(BytesValueConfigItem<DataDefinition> model, byte profileNum, Func<DPHelper[]> m_DefinitionData, IDeviceDetector detect)
        {
            InitializeComponent();
            label1.Text = Properties.Resources.MaxUzup;
            label2.Text = Properties.Resources.Szukaj;
            label1.Text = Properties.Resources.MaxUzup;
            label2.Text = Properties.Resources.Szukaj;
            detector = detect;

            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToResizeColumns = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToAddRows = false;
            // EditOnEnter puts the check box into edit mode as soon as its cell is entered, so a
            // single click toggles it.
            dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;

            // Without this handler, a tick would only reach the bound item when the cell loses
            // focus.
            dataGridView1.CurrentCellDirtyStateChanged += dataGridView1_CurrentCellDirtyStateChanged;

            var colDef = new DataGridViewCheckBoxColumn(false);
            colDef.SortMode = DataGridViewColumnSortMode.Automatic;
            colDef.HeaderText = Properties.Resources.Wybór;
            colDef.DataPropertyName = "IsChecked";
            colDef.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            var col1 = new DataGridViewTextBoxColumn();
            col1.HeaderText = Properties.Resources.Indeks;
            col1.DataPropertyName = "Index";
            col1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            var col2 = new DataGridViewTextBoxColumn();
            col2.HeaderText = Properties.Resources.Nazwa;
            col2.DataPropertyName = "Name";
            col2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            var col25 = new DataGridViewTextBoxColumn();
            col25.HeaderText = Properties.Resources.Typ;
            col25.DataPropertyName = "DataType";
            col25.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            var col3 = new DataGridViewTextBoxColumn();
            col3.HeaderText = Properties.Resources.Wykładnik;
            col3.DataPropertyName = "Exp";
            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            var col4 = new DataGridViewTextBoxColumn();
            col4.HeaderText = Properties.Resources.Jednostka;
            col4.DataPropertyName = "Unit";
            col4.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // Columns are shown in the order in which they are added here: tick, index, name,
            // unit, type, exponent.
            dataGridView1.Columns.Add(colDef);
            dataGridView1.Columns.Add(col1);
            dataGridView1.Columns.Add(col2);
            dataGridView1.Columns.Add(col4);
            dataGridView1.Columns.Add(col25);
            dataGridView1.Columns.Add(col3);

            dataDef = m_DefinitionData;
            tempModel = model;
            profile = profileNum;
            nmRange.ValueChanged += nmRange_ValueChanged;
            dataSource = new List<DIdx>();
            // Each row starts ticked when the model's current definition already contains its
            // index.
            foreach (var item in DefinitionData)
            {
                dataSource.Add(new DIdx(item.Name, item.Index, item.Unit, item.DataType, item.Exp,
                    tempModel.Value.ContainsIndex(item.Index, DefinitionData)));
            }

            dataGridView1.RowPrePaint += dataGridView1_RowPrePaint;

            var sortableBindingList = new SortableBindingList<DIdx>(dataSource);
            detector.PropertyChanged += DeviceGM_PropertyChanged;
            tempModel.PropertyChanged += tempModel_PropertyChanged;

            // The handler is attached before ResetBindings. If this list raises ListChanged on a
            // reset, as BindingList does, ChangeData runs once here and rewrites the model from
            // the initial ticks.
            sortableBindingList.ListChanged += dataSource_ListChanged;
            sortableBindingList.ResetBindings();
            txtSearch.TextChanged += txtSearch_TextChanged;
            dataGridView1.DataSource = sortableBindingList;
        }

        /// <summary>
        /// Ticked rows are painted yellow. The white branch is needed because a row keeps its
        /// style, so a row that is unticked would otherwise stay yellow.
        /// </summary>
        private void dataGridView1_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            var dataGridView = sender as DataGridView;
            if (dataGridView != null)
            {
                var row = dataGridView.Rows[e.RowIndex];

                var p = row.DataBoundItem as DIdx;
                if (p != null)
                {
                    if (p.IsChecked)
                    {
                        dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else
                        dataGridView.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// CommitEdit pushes the new check box value into DIdx.IsChecked at once, so ChangeData
        /// sees the click. Any exception raised here is ignored.
        /// </summary>
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentCell is DataGridViewCheckBoxCell ||
                    dataGridView1.CurrentCell is DataGridViewComboBoxCell)
                {
                    dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    ChangeData();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches names case-insensitively by substring, so empty text shows every row. The new
        /// list gets no ListChanged handler, so in a filtered view ticks reach ChangeData only
        /// through the dirty-state handler.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            dataGridView1.DataSource =
                new SortableBindingList<DIdx>(dataSource.FindAll(c => c.Name.ToUpper().Contains(txtSearch.Text.ToUpper())));
        }

        private void nmRange_ValueChanged(object sender, EventArgs e)
        {
            ChangeData();
        }

        /// <summary>
        /// Clears the rows and detaches this control from the detector, the model, the bound list
        /// and its own inputs.
        /// </summary>
        public virtual void Destroy()
        {
            dataSource.Clear();
            detector.PropertyChanged -= DeviceGM_PropertyChanged;
            tempModel.PropertyChanged -= tempModel_PropertyChanged;
            var binding = dataGridView1.DataSource as SortableBindingList<DIdx>;
            if (binding != null)
            {
                binding.ListChanged -= dataSource_ListChanged;
            }
            nmRange.ValueChanged -= nmRange_ValueChanged;
            txtSearch.TextChanged -= txtSearch_TextChanged;
        }

        /// <summary>
        /// Copies the indexes in array order. An empty array gives an empty result.
        /// </summary>
        private ushort[] GetIdxs(DPHelper[] data)
        {
            var res = new ushort[data.Length];
            for (var i = 0; i < data.Length; i++)
            {
                res[i] = data[i].Index;
            }
            return res;
        }

        private void dataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            ChangeData();
        }

        /// <summary>
        /// Example: if GetSets returns three groups of sizes 2, 1 and 4, rangeSize becomes
        /// [2,1,4,0,0,0] and rangeIndex holds each group's first index followed by three zeros.
        /// Each group is read at element 0, so it must be non-empty.
        /// </summary>
        private void ChangeData()
        {
            var selectedIdxs = new List<ushort>();
            foreach (var item in dataSource)
            {
                if (item.IsChecked)
                {
                    selectedIdxs.Add(item.Index);
                }
            }
            var rangeSize = new byte[6];
            var rangeIndex = new ushort[6];
            var allIndexes = GetIdxs(DefinitionData);
            // nmRange runs from 1 to 9 as set in the designer, and its value is passed to GetSets
            // together with the constant 10.
            var allSets = ContainerHelpers.GetSets(allIndexes, selectedIdxs.ToArray(), (int)nmRange.Value, 10);
            // The arrays have six slots. Every index in the seventh and later groups is unticked
            // and dropped from the selection, then the groups are computed again.
            if (allSets.Count > 6)
            {
                MessageBox.Show(this, Properties.Resources.WybranoZaDużoElementów, Properties.Resources.ZbytDużaLiczbaElementów,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                for (var i = 6; i < allSets.Count; i++)
                {
                    for (int j = 0; j < allSets[i].Count; j++)
                    {
                        // dataSource is searched rather than the bound list, which may be
                        // search-filtered, so items hidden by the filter are unticked too.
                        var v = dataSource;
                        foreach (var q in v)
                        {
                            if (q.Index == allSets[i][j])
                            {
                                q.IsChecked = false;
                                selectedIdxs.Remove(q.Index);
                            }
                        }
                    }
                }
                allSets = ContainerHelpers.GetSets(allIndexes, selectedIdxs.ToArray(), (int)nmRange.Value, 10);
            }
            for (var i = 0; i < allSets.Count; i++)
            {
                rangeSize[i] = (byte)allSets[i].Count;
                rangeIndex[i] = allSets[i][0];
            }
            // The flag is raised only around the model assignment, so the change notification this
            // write raises does not rebuild the rows that were just edited.
            notShow = true;
            tempModel.Value = new DataDefinition(rangeSize, rangeIndex);
            notShow = false;
        }

        /// <summary>
        /// Returns the list the grid is bound to right now, which may be a search-filtered list
        /// rather than the first list.
        /// </summary>
        private SortableBindingList<DIdx> dataSourceSortable
        {
            get { return dataGridView1.DataSource as SortableBindingList<DIdx>; }
        }

        /// <summary>
        /// Events are turned off on the list that is bound at this point. The filter call then
        /// binds a new list, so the re-enable and ResetBindings act on that new list.
        /// </summary>
        private void tempModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value" && !notShow)
            {
                dataSourceSortable.RaiseListChangedEvents = false;
                dataSource.Clear();
                foreach (var item in DefinitionData)
                {
                    dataSource.Add(new DIdx(item.Name, item.Index, item.Unit, item.DataType, item.Exp,
                        tempModel.Value.ContainsIndex(item.Index, DefinitionData)));
                }
                txtSearch_TextChanged(this, EventArgs.Empty);
                dataSourceSortable.RaiseListChangedEvents = true;
                dataSourceSortable.ResetBindings();
            }
        }

        /// <summary>
        /// Runs the same rebuild as a model change but ignores notShow, because a device change can
        /// change what the supplier returns.
        /// </summary>
        private void DeviceGM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Device")
            {
                dataSourceSortable.RaiseListChangedEvents = false;
                dataSource.Clear();
                foreach (var item in DefinitionData)
                {
                    dataSource.Add(new DIdx(item.Name, item.Index, item.Unit, item.DataType, item.Exp,
                        tempModel.Value.ContainsIndex(item.Index, DefinitionData)));
                }
                txtSearch_TextChanged(this, EventArgs.Empty);
                dataSourceSortable.RaiseListChangedEvents = true;
                dataSourceSortable.ResetBindings();
            }
        }

        /// <summary>
        /// Exposes the same model instance this control edits.
        /// </summary>
        public IConfigItem Config
        {
            get { return tempModel; }
        }
    }
}
