/*
 * Shows a live list of datagram records in a virtual-mode grid, with the selected record's
 * datagram in a detail control beside it. The grid stores no rows: CellValueNeeded reads each cell
 * from the observable collection, and CellFormatting shades sent records gray. SetDtgs swaps in
 * the collection and subscribes to its changes. Each change resets the row count, scrolls to the
 * last row and repaints, marshalling to the UI thread when raised on another thread. Selecting a
 * row hands that record's datagram to the detail control.
 */
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.WinForms.Properties;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SmartGas.WinForms.UI
{
    public class DatagramArgsUC : UserControl
    {
        private IContainer components = null;
        private DataGridView dataGridView1;
        private DatagramUC datagramUC1;
        private SplitContainer splitContainer1;

        private object syncbj = new object();
        /// <summary>
        /// Starts as an empty collection, so the grid handlers can index it before SetDtgs is
        /// called.
        /// </summary>
        private ObservableCollection<DatagramArgs> src;
        public DatagramArgsUC()
        {
            InitializeComponent();
            src = new ObservableCollection<DatagramArgs>();
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.Columns.AddRange(GetColumns());
            dataGridView1.CellValueNeeded += DataGridView1_CellValueNeeded;
            dataGridView1.CellFormatting += DataGridView1_CellFormatting;
            dataGridView1.VirtualMode = true;
            // In virtual mode the grid shows exactly RowCount rows and asks for each cell's value,
            // so it starts with zero rows.
            dataGridView1.RowCount = src.Count;
        }

        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // RowCount may lag behind src until a queued refresh runs, so row indexes are checked
            // against the current count.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < src.Count)
            {
                if ((src[e.RowIndex]).Direction == Dir.Sent)
                {
                    e.CellStyle.BackColor = Color.LightGray;
                }
                else
                {
                    e.CellStyle.BackColor = Color.White;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Detaches from the collection, which can outlive this control, so later changes no
            // longer reach a disposed control.
            src.CollectionChanged -= Src_CollectionChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// dtgs must not be null, because the handler is attached to it straight away. Calling the
        /// handler with null arguments makes the grid reflect the new collection at once.
        /// </summary>
        public void SetDtgs(ObservableCollection<DatagramArgs> dtgs)
        {
            if (src != null)
            {
                src.CollectionChanged -= Src_CollectionChanged;
            }
            src = dtgs;
            src.CollectionChanged += Src_CollectionChanged;
            Src_CollectionChanged(null, null);
        }

        private void Src_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            lock (syncbj)
            {
                try
                {
                    // Before the handle exists, neither branch runs and the change is not shown;
                    // datagramUC1_Load refreshes later. Exceptions are swallowed, so a failed
                    // refresh leaves the grid as it was.
                    if (InvokeRequired && IsHandleCreated)
                    {
                        // BeginInvoke only queues the update, so the lock covers the queuing and
                        // not the grid work. src.Count is read when the delegate runs on the UI
                        // thread.
                        BeginInvoke(new MethodInvoker(delegate
                        {
                            try
                            {
                            dataGridView1.RowCount = src.Count;
                            if (dataGridView1.RowCount > 0)
                            {
                                // Keeps the newest record in view: with 5 records the first
                                // displayed row becomes index 4.
                                dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.RowCount - 1;
                            }
                            dataGridView1.Invalidate(true);
                            }
                            catch (Exception) { }
                        }));
                    }
                    else if (IsHandleCreated)
                    {
                        dataGridView1.RowCount = src.Count;
                        if (dataGridView1.RowCount > 0)
                        {
                            dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.RowCount - 1;
                        }
                        dataGridView1.Invalidate(true);
                    }
                }
                catch (Exception) { }
            }
        }

        private void DataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < src.Count)
            {
                DatagramArgs ca = src[e.RowIndex];
                if (e.ColumnIndex == 0)
                {
                    // Any direction other than Received, including Sent, shows the outgoing arrow.
                    e.Value = (ca.Direction == Dir.Received) ? "|->" : "|<-";
                }
                else if (e.ColumnIndex == 1)
                {
                    e.Value = ca.Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff");
                }
                else if (e.ColumnIndex == 2)
                {
                    e.Value = ca.Datagram.IsAck;
                }
                else if (e.ColumnIndex == 3)
                {
                    // The cell stays empty when the header or its DTG part is null.
                    if (ca.Datagram.Header != null && ca.Datagram.Header.DTG != null)
                    {
                        e.Value = ca.Datagram.Header.DTG.ToString();
                    }
                }
                else if (e.ColumnIndex == 4)
                {
                    if (ca.Datagram.Header != null && ca.Datagram.Header.Details != null)
                    {
                        e.Value = ca.Datagram.Header.Details.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// The order of this array fixes the column indexes 0 to 4 that CellValueNeeded switches
        /// on.
        /// </summary>
        private DataGridViewColumn[] GetColumns()
        {
            var col0 = new DataGridViewTextBoxColumn();
            col0.ReadOnly = true;
            col0.Width = 30;
            col0.HeaderText = Resources.Kier;

            var col1 = new DataGridViewTextBoxColumn();
            col1.Width = 130;
            col1.HeaderText = Resources.Czas;
            col1.ReadOnly = true;

            var col2 = new DataGridViewCheckBoxColumn();
            col2.ReadOnly = true;
            col2.Width = 30;
            col2.HeaderText = "ACK";

            var col3 = new DataGridViewTextBoxColumn();
            col3.ReadOnly = true;
            col3.Width = 175;
            col3.HeaderText = "DTG";

            var col4 = new DataGridViewTextBoxColumn();
            col4.ReadOnly = true;
            col4.Width = 140;
            col4.HeaderText = Resources.Szcz;

            return new DataGridViewColumn[] { col0, col1, col2, col3, col4 };
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Clears the detail view first, so it stays empty when no valid row is selected.
            datagramUC1.InitDatagram(null);
            if (dataGridView1.SelectedRows.Count > 0)
            {
                int idx = dataGridView1.SelectedRows[0].Index;
                // The selected index can exceed the collection if the grid has not yet caught up
                // with a change.
                if (idx >= 0 && src.Count > idx)
                {
                    var dtg = src[idx];
                    
                    datagramUC1.InitDatagram(dtg.Datagram);
                }
            }
            
        }

        private void datagramUC1_Load(object sender, EventArgs e)
        {
            // Runs a refresh once the child control loads, picking up records added before the
            // handle was created.
            Src_CollectionChanged(null, null);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.splitContainer1 = new SplitContainer();
            this.datagramUC1 = new DatagramUC();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();

            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(510, 404);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);

            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.datagramUC1);
            this.splitContainer1.Size = new Size(653, 404);
            this.splitContainer1.SplitterDistance = 510;
            this.splitContainer1.TabIndex = 2;

            this.datagramUC1.Dock = DockStyle.Fill;
            this.datagramUC1.Location = new Point(0, 0);
            this.datagramUC1.Name = "datagramUC1";
            this.datagramUC1.Size = new Size(139, 404);
            this.datagramUC1.TabIndex = 1;
            this.datagramUC1.Load += new EventHandler(this.datagramUC1_Load);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "DatagramArgsUC";
            this.Size = new Size(653, 404);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
