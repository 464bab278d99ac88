/*
 * Lets the user build object requests, run them against the connected device, and queue their raw
 * bytes as hex text to send later. The grid runs in virtual mode and shows the list that filtrate1
 * keeps. Selecting a row shows that object in requestCreatorUC1, which builds the requests.
 * Execute sends the creator's current requests, while Send parses the hex queue in textBox1 back
 * into object actions. Both run on a thread-pool worker and report each answered object in
 * statusWithLink1. The worker resets sgb.StopEvent before sending, and STOP sets it. Init must run
 * before any grid refresh or send, because it supplies sgb and the object set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SmartGas;
using SmartGas.Common;
using SmartGas.Objects;
using SmartGas.WinForms.Helpers;
using SmartGasMaster;


namespace SmartGas.WinForms.HelpersUC.Objects
{
    [SmartGasMainModule(typeof(Properties.Resources), "Konfiguracja1", null, false, "ListaObiektów", "ModułOdczytuIUstawianiaStanuObiektówWUrządzeniu", 60, false, "", ImageKey = "ID_10")]
    public partial class RequestGeneratorUC : UserControl
    {
        DataGridViewTextBoxColumn colId;
        DataGridViewTextBoxColumn colName;

        static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        StdObjSet objSet;
        SmartGasBase sgb;
        Obj[] m_Answer;

        /// <summary>
        /// Calling textBox1_TextChanged with an empty queue leaves the Send button disabled and
        /// pink until valid hex is entered.
        /// </summary>
        public RequestGeneratorUC()
        {
            InitializeComponent();

            wykonajToolStripMenuItem.Text = Properties.Resources.WykonajF5;
            dodajDoKolejkiToolStripMenuItem.Text = Properties.Resources.DodajDoKolejkiF4;
            btnExecute.Text = Properties.Resources.WykonajF5;
            btnStop.Text = "STOP";
            btnSendAll.Text = Properties.Resources.WyślijF2F3;

            wykonajToolStripMenuItem.Image = Properties.Resources.green;
            dodajDoKolejkiToolStripMenuItem.Image = Properties.Resources._1371660508_camera_test;

            statusWithLink1.SetDataGridView(dataGridView1);
            PreapareDtg();

            textBox1_TextChanged(null, null);

            CyroLia.WinForms.HelpersUC.Others.ExtensionMethods.DoubleBuffered(dataGridView1, true);

        }

        /// <summary>
        /// Hooks PropertyChanged on every object so the details panel can follow value changes,
        /// then fills the grid from filtrate1's list. The Visible bindings hide Execute and Send
        /// whenever sgb reports no connection.
        /// </summary>
        public void Init(SmartGasBase ds)
        {
            this.sgb = ds;
            this.objSet = ds.ObjSet;
            foreach (var item in objSet.GetAllObj())
            {
                item.PropertyChanged += Item_PropertyChanged;
            }

            requestCreatorUC1.SetObjSet(objSet);

            filtrate1.Initialize(objSet.GetAllObj(), sgb);
            filtrate1.PropertyChanged += Filtrate1_PropertyChanged;

            ShowOBJ();

            textBox1_TextChanged(null, null); //apply buttons enebling

            this.btnExecute.DataBindings.Add("Visible", sgb, "IsConnected", false, DataSourceUpdateMode.Never);
            this.btnSendAll.DataBindings.Add("Visible", sgb, "IsConnected", false, DataSourceUpdateMode.Never);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // objSet is null when Init was never called, so there are no handlers to detach.
            if (objSet != null)
            {
                foreach (var item in objSet.GetAllObj())
                {
                    item.PropertyChanged -= Item_PropertyChanged;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are not bound to data; cell text is supplied on demand by
        /// DataGridView1_CellValueNeeded, and rows by the RowCount set in ShowOBJ.
        /// </summary>
        private void PreapareDtg()
        {
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AutoGenerateColumns = false;

            colId = new DataGridViewTextBoxColumn();
            colId.HeaderText = "Id";
            colId.Width = 30;
            colId.ReadOnly = true;

            colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "Nazwa";
            colName.Width = 320;
            colName.ReadOnly = true;


            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { colId, colName });
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;

            dataGridView1.CellValueNeeded += DataGridView1_CellValueNeeded;
            dataGridView1.CellFormatting += DataGridView1_CellFormatting;

            dataGridView1.SelectionChanged += DataGridView1_SelectionChanged;
        }

        /// <summary>
        /// Paints a row pink when its object's last operation did not return OBJD_OK. The length
        /// check guards against rows that outnumber the current filtered list.
        /// </summary>
        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (filteredItems != null && filteredItems.Length > e.RowIndex && e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                var obj = filteredItems[e.RowIndex];
                if (obj != null)
                {
                    if (obj.LastOperation != ObjErrorCode.OBJD_OK)
                    {
                        e.CellStyle.BackColor = Color.LightPink;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the hex queue can be sent. The text is converted to bytes and parsed
        /// into actions, and the actions are serialized again. Send is enabled only when the
        /// serialized total equals the input length. For example, if 10 bytes are parsed into
        /// actions that serialize back to 8 bytes, the 2 leftover bytes keep the button disabled.
        /// Any parse exception leaves it disabled too.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            
            btnSendAll.BackColor = Color.LightPink;
            btnSendAll.Enabled = false;
            if (textBox1.Text.Length > 0)
            {
                // The parser is created for each change because it is only used to count what it
                // can read.
                ObjectLayer objectLayer = new ObjectLayer(false);
                try
                {
                    byte[] data = EvmeLix.HexHelpers.GetStringToBytes(textBox1.Text);

                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        try
                        {
                            if (objectLayer.InitBinary(ms))
                            {
                                var i = objectLayer.ObjActions.SelectMany(w => w.GetBinary()).Count();
                                if (i == data.Length)
                                {
                                    btnSendAll.Enabled = true;
                                    btnSendAll.BackColor = Color.LightGreen;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex.Message);
                        }
                    }
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    //bad string
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                }

            }
        }

        /// <summary>
        /// Grid row indexes match filteredItems indexes one to one, because ShowOBJ sets RowCount
        /// from that array.
        /// </summary>
        private void DataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                var row = dataGridView1.SelectedRows[0];
                requestCreatorUC1.ShowObjItem(filteredItems[row.Index]);
            }
        }

        private void DataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                var obj = filteredItems[e.RowIndex];
                if (obj != null)
                {
                    if (e.ColumnIndex == colId.Index)
                    {
                        // Prints the Id as at least three lowercase hex digits; for example, Id 26
                        // becomes "01a".
                        e.Value = obj.Id.ToString("x3");
                    }
                    else if (e.ColumnIndex == colName.Index)
                    {
                        e.Value = obj.Name;
                    }
                }
            }
        }

        /// <summary>
        /// A new filtered list changes the row count, so the grid is rebuilt.
        /// </summary>
        void Filtrate1_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FilteredObjs")
            {
                ShowOBJ();
            }
        }


        /// <summary>
        /// A "Value" or "ObjSaved" change on the object whose row is selected re-runs the selection
        /// handler, so the creator panel shows fresh values. Objects are matched by Id, not by
        /// reference.
        /// </summary>
        void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    var row = dataGridView1.SelectedRows[0];

                    var selectedObj = filteredItems[row.Index];

                    if (sender != null && sender is Obj)
                    {
                        var senderObj = sender as Obj;

                        if (selectedObj.Id == senderObj.Id)
                        {
                            DataGridView1_SelectionChanged(null, null);//refresh display values
                        }
                    }
                }
            }
            if (e.PropertyName == "ObjSaved")
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    var row = dataGridView1.SelectedRows[0];

                    var selectedObj = filteredItems[row.Index];

                    if (sender != null && sender is Obj)
                    {
                        var senderObj = sender as Obj;

                        if (selectedObj.Id == senderObj.Id)
                        {
                            DataGridView1_SelectionChanged(null, null);//refresh display values
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads filtrate1's array directly on each access, so the grid, formatting and lookups
        /// always use whatever list the filter currently holds.
        /// </summary>
        protected Obj[] filteredItems
        {
            get { return filtrate1.FilteredObjs; }
        }

        /// <summary>
        /// Virtual mode is turned off while rows are cleared and the new count is set, then turned
        /// back on. After that, every visible cell is fetched again through CellValueNeeded for the
        /// new list.
        /// </summary>
        private void ShowOBJ()
        {
            dataGridView1.VirtualMode = false;
            dataGridView1.Rows.Clear();
            dataGridView1.RowCount = filteredItems.Length;
            dataGridView1.VirtualMode = true;
        }

		/// <summary>
		/// ADD TO QUEUE
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAdd_Click(object sender, EventArgs e)
        {
            // Each request is appended as hex with no dashes and a trailing space; for example,
            // bytes 01 AB add "01AB ". Every append fires TextChanged, so the queue is checked
            // again after each one.
            var arss = requestCreatorUC1.PreapareRequest();
            if (arss != null)
            {
                foreach (var item in arss)
                {
                    textBox1.Text += BitConverter.ToString(item.GetBinary()).Replace("-", "") + " ";
                }
            }
        }

        /// <summary>
        /// F5 is always consumed here, even when Execute is disabled. F2 sends the queue and then
        /// clears it. F3 sends it and keeps it. F4 adds the creator's requests to the queue. F2, F3
        /// and F4 still pass on to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F5)
            {
                if (btnExecute.Enabled)
                {
                    button2_Click(null, null);
                }
                return true;
            }
            if (keyData == Keys.F2)
            {
                if (btnSendAll.Enabled && btnSendAll.Visible)
                {
                    btnSendAll_Click(null, null);
                    // Clearing the text right after the send starts is harmless, because
                    // btnSendAll_Click has already copied the bytes before the worker runs.
                    textBox1.Text = "";
                }
            }
            else if (keyData == Keys.F3)
            {
                if (btnSendAll.Enabled && btnSendAll.Visible)
                {
                    btnSendAll_Click(null, null);
                }

            }
            else if (keyData == Keys.F4)
            {
                btnAdd_Click(null, null);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Execute handler: runs the creator's current requests on a worker thread, and keeps
        /// Execute disabled and STOP visible until the finally block restores them on the UI
        /// thread.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            btnExecute.Enabled = false;
            btnStop.Visible = true;
            statusWithLink1.Clear();
            // Setting an empty array clears the previous answer; the setter then adds no labels.
            answer = new Obj[0];
            ThreadPool.QueueUserWorkItem((w) =>
                {
                    try
                    {
                        // The stop signal is reset first, so a STOP pressed during an earlier
                        // request does not cancel this one.
                        sgb.StopEvent.Reset();
                        answer = sgb.SmartGasSender.GetResponse(requestCreatorUC1.PreapareRequest());
                    }
                    catch (NullReferenceException)
                    {
                        // A null reference during the send is reported to the user as a connection
                        // problem, not only logged.
                        this.Invoke((MethodInvoker)(() => MessageBox.Show(this, Properties.Resources.WystąpiłBłądSprawdźPołączenieZUrządzeniem, Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error)));
                        sgb.BusyService.StopBusy();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
                        sgb.BusyService.StopBusy();
                    }
                    finally
                    {
                        this.Invoke((MethodInvoker)(() =>
                        {
                            btnStop.Visible = false;
                            btnExecute.Enabled = true;
                        }));
                    }
                });
        }

        /// <summary>
        /// The setter can be called from the worker, so label updates are marshalled to the UI
        /// thread through Invoke. A null answer adds a "no response" label; otherwise one action
        /// label is added per returned object.
        /// </summary>
        protected Obj[] answer
        {
            get { return m_Answer; }
            private set 
            { 
                m_Answer = value;

                this.Invoke((MethodInvoker)(() =>
                    {
                        if (m_Answer != null)
                        {
                            foreach (var item in m_Answer)
                            {
                                statusWithLink1.AddActionLabel(item.InitObj);
                            } 
                        }
                        else
                        {
                            statusWithLink1.AddLabel(Properties.Resources.BrakOdpowiedzi);
                        }
                    }));
            }
        }

        /// <summary>
        /// Hex is parsed on the UI thread, so a conversion error is caught by the outer handler
        /// before any button changes state. Only the byte array is passed to the worker.
        /// </summary>
        private void btnSendAll_Click(object sender, EventArgs e)
        {
            try
            {
                statusWithLink1.Clear();
                byte[] data = EvmeLix.HexHelpers.GetStringToBytes(textBox1.Text);
                btnExecute.Enabled = false;
                btnSendAll.Enabled = false;
                btnStop.Visible = true;
                answer = new Obj[0];
                ThreadPool.QueueUserWorkItem((w) =>
                    {
                        try
                        {
                            using (MemoryStream ms = new MemoryStream(data))
                            {
                                ObjectLayer objectLayer = new ObjectLayer(false);
                                // When InitBinary rejects the bytes, nothing is sent and the
                                // finally block just restores the buttons.
                                if (objectLayer.InitBinary(ms))
                                {
                                    sgb.StopEvent.Reset();
                                    answer = sgb.SmartGasSender.GetResponse(objectLayer.ObjActions);

                                    // After a successful send, the grid scrolls to the object from
                                    // the last answer, matched by Id in the filtered list. An
                                    // object that is filtered out gives index -1 and is skipped.
                                    if (answer != null && answer.Length > 0 && filteredItems != null)
                                    {
                                        int idx = Array.FindIndex(filteredItems, (z) => z.Id == answer.Last().Id);
                                        if (idx >= 0)
                                        {
                                            this.Invoke((MethodInvoker)(() =>
                                            {
                                                // A row that is already selected is only scrolled
                                                // into view, so SelectionChanged is not raised
                                                // again.
                                                if (!dataGridView1.Rows[idx].Selected)
                                                {
                                                    dataGridView1.Rows[idx].Selected = true;
                                                    dataGridView1.FirstDisplayedScrollingRowIndex = idx;
                                                }
                                                else
                                                {
                                                    dataGridView1.FirstDisplayedScrollingRowIndex = idx;
                                                }
                                            }));
                                        }
                                    }
                                }
                            }
                        }
                        catch (NullReferenceException)
                        {
                            this.Invoke((MethodInvoker)(() => MessageBox.Show(this, Properties.Resources.WystąpiłBłądSprawdźPołączenieZUrządzeniem, Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error)));
                            sgb.BusyService.StopBusy();
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
                            sgb.BusyService.StopBusy();
                        }
                        finally
                        {
                            // The buttons are restored, and the queue re-checked, once the send
                            // has finished, InitBinary has rejected the data or the send failed.
                            this.Invoke((MethodInvoker)(() =>
                            {
                                btnStop.Visible = false;
                                btnExecute.Enabled = true;
                                textBox1_TextChanged(null, null);
                            }));
                        }
                    });
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets the signal that Execute and Send reset before each request.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            sgb.StopEvent.Set();
        }

        /// <summary>
        /// The menu item runs Execute only while its button is enabled, the same rule as F5.
        /// </summary>
        private void wykonajToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (btnExecute.Enabled)
            {
                button2_Click(null, null);
            }
        }

        private void dodajDoKolejkiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnAdd_Click(null, null);
        }

        /// <summary>
        /// Clearing the text fires TextChanged, which disables Send again.
        /// </summary>
        private void btnClearTasks_Click(object sender, EventArgs e)
        {
            textBox1.Text = "";
        }


    }
}
