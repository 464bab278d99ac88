/*
 * Shows NLog events in a virtual-mode grid filtered by three level toggle buttons. Entries arrive
 * through a logger service's LogWritten event or through changes to a supplied
 * ObservableCollection, and each arrival restarts a 50 ms one-shot timer so a burst causes one
 * refilter. FilterData rebuilds filteredData from orgData under locks, then resets the grid row
 * count on the UI thread, and the CellValueNeeded and CellFormatting handlers read rows from
 * filteredData by index. Button toggles and Clear run FilterData on the thread pool.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using EvmeLix.WinForms.WinApi;
using EvmeLix.WinForms.Properties;

namespace CyroLia.WinForms.HelpersUC.Others
{
    public partial class Logs : UserControl
    {
        /// <summary>
        /// Source entries; every change to it must hold logsLock, since FilterData enumerates it
        /// under that lock on other threads.
        /// </summary>
        ObservableCollection<NLog.LogEventInfo> orgData = new ObservableCollection<NLog.LogEventInfo>();
        /// <summary>
        /// Entries currently shown; grid row i reads filteredData[i]. FilterData replaces the list
        /// instead of editing it.
        /// </summary>
        List<NLog.LogEventInfo> filteredData = new List<NLog.LogEventInfo>();
        /// <summary>
        /// Serializes whole FilterData runs, so refilters from the timer and from pool threads
        /// never interleave.
        /// </summary>
        object objLL = new object();
        object logsLock = new object();
        System.Timers.Timer tm = new System.Timers.Timer();

        public Logs()
        {
            InitializeComponent();
            toolStripBtnError.Text = Resources.Error;
            toolStripBtnWarning.Text = Resources.Warning;
            toolStripBtnInfo.Text = Resources.Info;
            toolStripBtnClear.Text = Resources.Wyczyść;

            PrepareDatagridView();
            PreapareColumns();

            // One-shot timer: each new entry stops and restarts it, so entries arriving 10 ms
            // apart refilter once, 50 ms after the last. Elapsed fires on a pool thread, which is
            // why FilterData marshals grid updates.
            tm = new System.Timers.Timer(50);
            tm.AutoReset = false;
            tm.Elapsed += Tm_Elapsed;

            toolStrip2.Renderer = new LogRender();
        }


        private void PrepareDatagridView()
        {
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            dataGridView1.CellValueNeeded += DataGridView1_CellValueNeeded;
            dataGridView1.CellFormatting += DataGridView1_CellFormatting;
            // In virtual mode the grid keeps no cell values and asks CellValueNeeded for each
            // visible cell.
            dataGridView1.VirtualMode = true;
        }

        public bool IsClearVisible
        {
            get => toolStripBtnClear.Visible;
            set => toolStripBtnClear.Visible = value;
        }

        /// <summary>
        /// Setting any of the three filter properties raises the button's CheckedChanged, which
        /// queues a refilter.
        /// </summary>
        public bool IsErrorChecked
        {
            get => toolStripBtnError.Checked;
            set => toolStripBtnError.Checked = value;
        }
        public bool IsInfoChecked
        {
            get => toolStripBtnInfo.Checked;
            set => toolStripBtnInfo.Checked = value;
        }

        public bool IsWarningChecked
        {
            get => toolStripBtnWarning.Checked;
            set => toolStripBtnWarning.Checked = value;
        }

        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Bounds are checked because the grid may repaint just after filteredData was swapped
            // for a shorter list.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && filteredData != null && e.RowIndex < filteredData.Count)
            {
                var data = filteredData[e.RowIndex];
                if (data != null)
                {
                    // Error rows turn red and Warn rows orange; other levels keep the default
                    // style.
                    if (data.Level == NLog.LogLevel.Error)
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                    else if (data.Level == NLog.LogLevel.Warn)
                    {
                        e.CellStyle.ForeColor = Color.Orange;
                    }
                }
            }
        }

        private void DataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && filteredData != null && e.RowIndex < filteredData.Count)
            {
                var data = filteredData[e.RowIndex];
                if (data != null)
                {
                    if (e.ColumnIndex == colTime.Index)
                    {
                        e.Value = data.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    }
                    else if (e.ColumnIndex == colLvl.Index)
                    {
                        e.Value = data.Level.ToString();
                    }
                    else if (e.ColumnIndex == colMsg.Index)
                    {
                        e.Value = data.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Time and level get fixed widths of 130 and 40; the message column fills the rest and
        /// wraps, which with DisplayedCells row sizing lets long messages grow their rows.
        /// </summary>
        private void PreapareColumns()
        {
            colTime = new DataGridViewTextBoxColumn();            
            colTime.HeaderText = Resources.Czas;
            colTime.Width = 130;

            colLvl = new DataGridViewTextBoxColumn();
            colLvl.HeaderText = Resources.Poziom;
            colLvl.Width = 40;

            colMsg = new DataGridViewTextBoxColumn();
            colMsg.HeaderText = Resources.Wiadomość;
            colMsg.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colMsg.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            colTime,
            colLvl,
            colMsg});
        }

        private void FilterData()
        {
            // Cancels a pending debounce tick; entries added after this point restart the timer.
            tm.Stop();
            lock (objLL)
            {

                // Toggle states are read once so the whole run uses one consistent filter.
                var isErr = IsErrorChecked;
                var isInf = IsInfoChecked;
                var isWrn = IsWarningChecked;

                // With no level selected nothing is shown, even when orgData has entries.
                if (!isErr && !isInf && !isWrn)
                {
                    //nic
                    filteredData = new List<NLog.LogEventInfo>();
                }
                else
                {
                    lock (logsLock)
                    {
                        // With all three selected every entry is copied, including levels other
                        // than Error, Warn and Info; a subset keeps only those levels. Example:
                        // orgData holding Info, Error and Debug with only Error checked gives the
                        // Error entry alone, but all checked gives all three.
                        if (isErr && isInf && isWrn)
                        {
                            // An unchanged result returns early, leaving the grid and its scroll
                            // position untouched.
                            if (orgData.SequenceEqual(filteredData))
                                return;

                            filteredData = new List<NLog.LogEventInfo>(orgData);
                        }
                        else
                        {
                            var l = new List<NLog.LogEventInfo>();
                            foreach (var it in orgData)
                            {
                                if (isErr && it.Level == LogLevel.Error)
                                    l.Add(it);
                                else if (isInf && it.Level == LogLevel.Info)
                                    l.Add(it);
                                else if (isWrn && it.Level == LogLevel.Warn)
                                    l.Add(it);
                            }

                            if (filteredData.SequenceEqual(l))
                                return;

                            filteredData = l;
                        }
                    }
                }

                try
                {
                    // Grid updates must run on the UI thread; timer and pool callers go through
                    // Invoke, which blocks until done while objLL is still held.
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            // Resetting RowCount makes the virtual grid size itself to the new
                            // list and request values again; scrolling to the last row keeps the
                            // newest entry in view.
                            dataGridView1.Rows.Clear();
                            dataGridView1.RowCount = filteredData.Count;

                            if (dataGridView1.RowCount > 0)
                            {
                                dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.RowCount - 1;
                            }

                            dataGridView1.Invalidate();
                        }));
                    }
                    else
                    {
                        dataGridView1.Rows.Clear();
                        dataGridView1.RowCount = filteredData.Count;

                        if (dataGridView1.RowCount > 0)
                        {
                            dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.RowCount - 1;
                        }

                        dataGridView1.Invalidate();
                    }
                }
                catch (Exception e)
                {
                }
            }
        }

        RenbeRa.Logger.ILoggerService logService;
        /// <summary>
        /// Requires a non-null service. Moves the LogWritten subscription to the new service and
        /// replaces orgData with a copy of logs, without a CollectionChanged hook or a queued
        /// refilter, so these entries appear after the next logged event or filter change.
        /// </summary>
        public void InitData(RenbeRa.Logger.ILoggerService service, NLog.LogEventInfo[] logs)
        {
            tm.Stop();
            if (logService != null)
            {
                logService.LogWritten -= LogService_LogWritten;
            }
            logService = service;
            logService.LogWritten += LogService_LogWritten;
            orgData = new ObservableCollection<NLog.LogEventInfo>(logs);
        }

        /// <summary>
        /// Adds under logsLock so FilterData never enumerates during the add, then restarts the
        /// debounce timer.
        /// </summary>
        private void LogService_LogWritten(object sender, EvmeLix.EventArgs<LogEventInfo> e)
        {
            tm.Stop();
            lock (logsLock)
            {
                orgData.Add(e.Data);
                tm.Start();
            }
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old collection to data, then refilters
        /// on the thread pool so the caller does not wait for the grid update.
        /// </summary>
        public void InitData(ObservableCollection<NLog.LogEventInfo> data)
        {
            if (orgData != null)
            {
                orgData.CollectionChanged -= OrgData_CollectionChanged;
            }
            orgData = data;

            if (orgData != null)
            {
                orgData.CollectionChanged += OrgData_CollectionChanged;
            }

            ThreadPool.QueueUserWorkItem(w =>
            {
                FilterData();
            });
        }

        /// <summary>
        /// Stop then Start restarts the 50 ms countdown, so only the last change of a burst
        /// triggers FilterData.
        /// </summary>
        private void OrgData_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            tm.Stop();
            tm.Start();
        }

        private void Tm_Elapsed(object sender, ElapsedEventArgs e)
        {
            tm.Stop();
            FilterData();
        }

        /// <summary>
        /// Empties the source under logsLock off the UI thread, then refilters so the grid empties
        /// too.
        /// </summary>
        private void toolStripBtnClear_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                lock (logsLock)
                {
                    orgData.Clear();
                }
                FilterData();
            });
        }

        /// <summary>
        /// Shared by all three filter buttons; FilterData runs on the pool and returns to the UI
        /// thread through Invoke.
        /// </summary>
        private void toolStripBtnInfo_CheckedChanged(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                FilterData();
            });
        }
    }


    public static class ExtensionMethods
    {
        /// <summary>
        /// Sets the grid's non-public DoubleBuffered property by reflection on its runtime type,
        /// since outside code cannot set it directly.
        /// </summary>
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            System.Reflection.PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
    }
}
