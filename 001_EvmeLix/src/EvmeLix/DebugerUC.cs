/*
 * Shows the traffic of the active connection as a live, colored hex log and lets the user send hex
 * or text to it. Device events queue DataAllArg entries under lockAllObj, and a thread-pool loop
 * started by ExecuteTimer drains that queue every 30 ms. The loop groups consecutive bytes of one
 * direction into 16-byte hex rows under RX/TX headers, appends them to rchData through Invoke, and
 * can also write a log file. Init has to run before anything is shown, because it subscribes to
 * connection changes, attaches the device and starts the loop. stopDebug is shared by Stop, the
 * Active checkbox and the loop to end it, and etbusy keeps a second loop from starting while one
 * runs.
 */
using FastColoredTextBoxNS;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.IO;
using System.ComponentModel;
using System.IO.Ports;

namespace EvmeLix
{
    public partial class DebugerUC : UserControl
    {
        /// <summary>
        /// Guards allDataArg, which device event handlers add to while the worker loop drains it.
        /// </summary>
        object lockAllObj = new object();

        /// <summary>
        /// FIFO queue of captured chunks waiting to be rendered; it is emptied whenever the device
        /// changes.
        /// </summary>
        List<DataAllArg> allDataArg = new List<DataAllArg>();
      

        IActiveConnection activeConnectionInfo;
        ICommunication m_Device;

        /// <summary>
        /// Mirrors the Active checkbox; while false, sent and received chunks are dropped instead
        /// of queued.
        /// </summary>
        bool debugerActive;
        /// <summary>
        /// Set while the worker loop runs, so ExecuteTimer does not queue a second loop.
        /// </summary>
        bool etbusy;
        /// <summary>
        /// Path of the log file, or null when logging is off; the worker reads it on each pass, so
        /// a change takes effect on the next pass.
        /// </summary>
        string logToFile;
        /// <summary>
        /// Log format fixed when the file was picked: true appends raw bytes, false appends the
        /// same text shown in the view.
        /// </summary>
        bool isBinary;

        TextStyle infoStyle = new TextStyle(Brushes.White, Brushes.Black, FontStyle.Bold);

        public DebugerUC()
        {
            InitializeComponent();

            rbBinary.Text = "Bin";
            rbTxt.Text = "Text";

            // The labels come from resource strings and replace the texts set by the designer.
            this.wyczyśćToolStripMenuItem2.Text = EvmeLix.WinForms.Properties.Resources.Clear;
            this.chckDebugerActive.Text = EvmeLix.WinForms.Properties.Resources.Active;
            this.chckLogFile.Text = EvmeLix.WinForms.Properties.Resources.LogToFile;
            this.chckHEX.Text = EvmeLix.WinForms.Properties.Resources.HEX;
            this.btnSendToDev.Text = EvmeLix.WinForms.Properties.Resources.Send;

            this.chckDebugerActive.Checked = true;

            Control.CheckForIllegalCrossThreadCalls = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Stop runs first so the worker loop is told to end and the device handlers are
            // detached before the child components are disposed.
            Stop();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Signaled to end the worker loop, which polls it every 30 ms and between entries; the
        /// loop resets it on exit so a later start can run.
        /// </summary>
        ManualResetEvent stopDebug = new ManualResetEvent(false);
        public void Stop()
        {
            try
            {
                // The event is set before the device is detached so the loop stops first; any
                // exception in these steps is swallowed, so Stop does not throw.
                stopDebug.Set();
                this.Device = null;
                activeConnectionInfo.PropertyChanged -= LastDeviceInfo_PropertyChanged;
                Device = null;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The handler is removed before it is added, so calling Init again does not subscribe
        /// twice; then the current connection is attached and, if Active is checked, the loop
        /// starts with a cleared stop event.
        /// </summary>
        public void Init(IActiveConnection activeConnection)
        {
            activeConnectionInfo = activeConnection;

            activeConnectionInfo.PropertyChanged -= LastDeviceInfo_PropertyChanged;
            activeConnectionInfo.PropertyChanged += LastDeviceInfo_PropertyChanged;

            Device = activeConnectionInfo.ActiveConnection;

            debugerActive = this.chckDebugerActive.Checked;

            if (debugerActive)
            {
                stopDebug.Reset();
                ExecuteTimer();
            }
        }

        /// <summary>
        /// When true, attaching a new device also clears the view.
        /// </summary>
        public bool ClearStatsOnConnect { get; set; }

        protected ICommunication Device
        {
            get { return m_Device; }
            set
            {
                // Both data handlers move from the old device to the new one, so queued chunks
                // only ever come from the attached device.
                if (m_Device != null)
                {
                    m_Device.DataReceived -= M_Device_DataReceived;
                    m_Device.DataSended -= M_Device_DataSended;
                }

                m_Device = value;

                // The clear runs through Invoke so it happens on the UI thread.
                this.Invoke((new MethodInvoker(() =>
                {
                    if (ClearStatsOnConnect)
                    {
                        rchData.Clear();
                    }
                    
                })));

                // Chunks still queued from the previous device are dropped so they are not shown
                // under the new one.
                allDataArg.Clear();

                if (m_Device != null)
                {
                    m_Device.DataReceived += M_Device_DataReceived;
                    m_Device.DataSended += M_Device_DataSended;
                }
            }
        }

        private void M_Device_DataSended(object sender, DataArg e)
        {
            // A sent chunk becomes a TX entry; its event timestamp is kept because the loop groups
            // entries by time.
            if (debugerActive)
                lock (lockAllObj)
                    allDataArg.Add(new DataAllArg(e.Data, e.TimeStamp, DataDirection.Sended));
        }

        private void M_Device_DataReceived(object sender, DataArg e)
        {
            if (debugerActive)
                lock (lockAllObj)
                    allDataArg.Add(new DataAllArg(e.Data, e.TimeStamp, DataDirection.Received));
        }

        private void CommunicationChannel_DataChanged(object sender, DataAllArg e)
        {
            if (debugerActive)
                lock (lockAllObj)
                    allDataArg.Add(e);
        }

        /// <summary>
        /// The loop runs on a pool thread unless one is already running; its state between passes
        /// (the partial row, its offset, and the last direction, style and time) lives in these
        /// locals captured by the delegate.
        /// </summary>
        private void ExecuteTimer()
        {
            if (!etbusy)
            {
                FastColoredTextBoxNS.TextStyle sentStyle = new FastColoredTextBoxNS.TextStyle(Brushes.Lime, Brushes.Black, FontStyle.Regular);
                FastColoredTextBoxNS.TextStyle recStyle = new FastColoredTextBoxNS.TextStyle(Brushes.Yellow, Brushes.Black, FontStyle.Regular);


                DataDirection? lastDirection = null;
                FastColoredTextBoxNS.TextStyle lastStyle = null;
                DateTime lastTime = new DateTime();
                // Time of the last bytes added to partOfLine; it decides when a partial row has
                // waited long enough to be flushed.
                DateTime lastPartLine = new DateTime();

                // Bytes that have not yet filled a 16-byte row; lastLine is the offset shown for
                // the next row.
                List<byte> partOfLine = new List<byte>();
                int lastLine = 0;

                // At most this many entries are taken per pass; with 12000 queued, 10000 are
                // rendered now and 2000 on the next pass.
                int maxLinesOnce = 10000;

                ThreadPool.QueueUserWorkItem(delegate 
                {
                    etbusy = true;

                    // The 30 ms timeout paces the loop, and WaitOne returns true as soon as
                    // stopDebug is set, which ends it.
                    while (!stopDebug.WaitOne(30, false))
                    {
                        try{
                        DataAllArg[] mm = null;

                        lock (lockAllObj)
                        {
                            if (allDataArg.Count > 0)
                            {
                                // Entries are copied and removed inside the lock, so producers can
                                // keep appending while this batch is rendered outside it.
                                int end = allDataArg.Count > maxLinesOnce ? maxLinesOnce : allDataArg.Count;
                                mm = new DataAllArg[end];
                                allDataArg.CopyTo(0, mm, 0, end);
                                allDataArg.RemoveRange(0, end);

                                // A binary log gets the raw bytes of every taken entry in arrival
                                // order, regardless of how they are grouped on screen.
                                if (logToFile != null)
                                {
                                    if (isBinary)
                                    {
                                        using (FileStream sw = new FileStream(logToFile, FileMode.Append))
                                        {
                                            foreach (var da in mm)
                                            {
                                                sw.Write(da.Data, 0, da.Data.Length);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With nothing queued, a partial row left alone for more than one
                                // second is flushed; for example, 5 trailing bytes followed by
                                // silence print as a short row at offset lastLine after about a
                                // second.
                                if (partOfLine.Count > 0)
                                {
                                    if ((DateTime.Now - lastPartLine).TotalMilliseconds > 1000)
                                    {
                                        string stt = Utils.HexDump(partOfLine.ToArray(), lastLine, 16);

                                        this.Invoke((new MethodInvoker(() =>
                                        {
                                            rchData.AppendText(stt, lastStyle);
                                        })));

                                        partOfLine.Clear();
                                        lastLine = 0;

                                        if (logToFile != null)
                                        {
                                            if (!isBinary)
                                            {
                                                using (StreamWriter sw = new StreamWriter(logToFile, true, System.Text.Encoding.Default))
                                                {
                                                    sw.Write(stt);
                                                }
                                            }
                                        }
                                    }
                                }

                                // mm is still null here, so continue skips the rendering below and
                                // waits for the next pass.
                                continue;
                            }
                        }

                        foreach (DataAllArg el in mm)
                        {
                            if (stopDebug.WaitOne(0, false))
                                break;

                            // The first entry seeds the direction and style it is compared
                            // against.
                            if (!lastDirection.HasValue)
                            {
                                lastDirection = el.Direction;
                            }
                            if (lastStyle == null)
                            {
                                lastStyle = el.Direction == DataDirection.Received ? recStyle : sentStyle;
                            }


                            string dir = el.Direction == DataDirection.Received ? "RX" : "TX";

                            // An entry continues the current block when it has the same direction
                            // and comes less than 900 ms after the previous entry; its bytes
                            // extend the block without a new header.
                            if (el.Direction == lastDirection && (el.TimeStamp - lastTime).TotalMilliseconds < 900)
                            {
                                partOfLine.AddRange(el.Data);

                                // Only whole rows are dumped: 10 leftover bytes plus 30 new make
                                // 40, so bb is 2, bytes 0 to 31 are dumped at offset lastLine, 8
                                // stay in partOfLine and lastLine grows by 32.
                                int aa, bb = Math.DivRem(partOfLine.Count, 16, out aa);
                                string stt = Utils.HexDump(partOfLine.GetRange(0, 16 * bb).ToArray(), lastLine, 16);
                                partOfLine.RemoveRange(0, 16 * bb);
                                lastPartLine = el.TimeStamp;

                                lastLine += 16 * bb;
                                this.Invoke((new MethodInvoker(() =>
                                {
                                    rchData.AppendText(stt, lastStyle);
                                })));


                                if (logToFile != null && !isBinary)
                                {
                                    using (StreamWriter sw = new StreamWriter(logToFile, true, System.Text.Encoding.Default))
                                    {
                                        sw.Write(stt);
                                    }
                                }
                            }
                            else
                            {
                                // A new block starts: the previous block's leftover bytes are
                                // flushed first in the old style and the offset is reset, so the
                                // new header starts a fresh dump.
                                if (partOfLine.Count > 0)
                                {
                                    string stt = Utils.HexDump(partOfLine.ToArray(), lastLine, 16);

                                    partOfLine.Clear();
                                    lastLine = 0;

                                    this.Invoke((new MethodInvoker(() =>
                                    {
                                        rchData.AppendText(stt, lastStyle);
                                    })));

                                    if (logToFile != null && !isBinary)
                                    {
                                        using (StreamWriter sw = new StreamWriter(logToFile, true, System.Text.Encoding.Default))
                                        {
                                            sw.Write(stt);
                                        }
                                    }
                                }

                                partOfLine.AddRange(el.Data);

                                int aa, bb = Math.DivRem(partOfLine.Count, 16, out aa);
                                // The style switches to the new direction before the header and
                                // rows are appended.
                                lastStyle = el.Direction == DataDirection.Received ? recStyle : sentStyle;

                                // The gap is measured from the previous entry of either direction;
                                // when lastTime is still the default value this is the first entry
                                // and the gap is shown as zero.
                                TimeSpan lTime = el.TimeStamp - lastTime;

                                if (lastTime == new DateTime())
                                {
                                    lTime = TimeSpan.FromSeconds(0);
                                }

                                // The new block's rows are dumped from offset 0; 20 bytes give bb
                                // 1, so 16 are dumped, 4 are kept and lastLine grows by 16.
                                string dtaAll = Utils.HexDump(partOfLine.GetRange(0, 16 * bb).ToArray(), 0, 16);

                                // The header reads like "RX: 12:00:01.250 (+00:00:00.1000000)",
                                // with the gap in the TimeSpan default format.
                                string txt = string.Format("{0}: {1} (+{2})\n", dir, el.TimeStamp.ToString("HH:mm:ss.fff"), lTime);
                                
                                partOfLine.RemoveRange(0, 16 * bb);
                                lastPartLine = el.TimeStamp;

                                lastLine += bb * 16;

                                // With fewer than 16 bytes nothing is dumped yet, and the offset
                                // restarts at 0 for the partial row that is flushed later.
                                if (bb == 0)
                                {
                                    lastLine = 0;
                                }
                                
                                // Header and rows are appended together, in the style of the new
                                // block.
                                this.Invoke((new MethodInvoker(() =>
                                {
                                    rchData.AppendText(txt, lastStyle);
                                    rchData.AppendText(dtaAll, lastStyle);
                                })));

                                if (logToFile != null && !isBinary)
                                {
                                    using (StreamWriter sw = new StreamWriter(logToFile, true, System.Text.Encoding.Default))
                                    {
                                        sw.Write(txt);
                                        sw.Write(dtaAll);
                                    }
                                }
                            }
                            // Recorded after every entry, so the next entry is compared against
                            // this one.
                            lastDirection = el.Direction;
                            lastStyle = el.Direction == DataDirection.Received ? recStyle : sentStyle;
                            lastTime = el.TimeStamp;
                        }

                            // Checked after each pass so a Stop or an unchecked Active box ends
                            // the loop without waiting for the next timeout.
                            if (stopDebug.WaitOne(0, false)) 
                                break;

                        if (stopDebug.WaitOne(0, false))
                            break;

                        // The view scrolls to the end only when something was taken this pass.
                        if (mm != null && mm.Length > 0)
                            if (!stopDebug.WaitOne(0, false))
                            {
                                this.Invoke((new MethodInvoker(() =>
                                {
                                    rchData.GoEnd();
                                })));
                            }

                            if (stopDebug.WaitOne(0, false)) 
                                break;

                        }
                        catch (Exception)
                        {
                        }
                    }

                    // The event is reset on exit so the next start does not end at once, and
                    // etbusy is cleared so ExecuteTimer can queue the loop again.
                    stopDebug.Reset();
                    etbusy = false;
                });
            }

        }

        private void btnSendToDev_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is sent unless a device is attached and open and the text box is not
                // empty.
                if (m_Device != null && m_Device.IsOpen && !string.IsNullOrEmpty(this.txtMsgToSend.Text))
                {
                    byte[] dataToSend = null;

                    if (chckHEX.Checked)
                    {
                        // In HEX mode the typed text is parsed by HexHelpers.GetStringToBytes and
                        // stored as typed for autocomplete.
                        dataToSend = HexHelpers.GetStringToBytes(this.txtMsgToSend.Text);
                        if (!txtMsgToSend.AutoCompleteCustomSource.Contains(this.txtMsgToSend.Text))
                        {
                            txtMsgToSend.AutoCompleteCustomSource.Add(this.txtMsgToSend.Text);
                        }
                    }
                    else
                    {
                        string txt = this.txtMsgToSend.Text;

                        // In text mode the placeholders become control bytes before ASCII
                        // encoding, so "AT<CR><LF>" sends A, T, 0x0D, 0x0A; characters outside
                        // ASCII are encoded as '?'.
                        txt = txt.Replace("<CR>", "\r");
                        txt = txt.Replace("<LF>", "\n");
                        txt = txt.Replace("<CTRL+Z>", ((char)0x1A).ToString());

                        dataToSend = System.Text.Encoding.ASCII.GetBytes(txt);

                        // The suggestion stores the text after replacement, so it holds the
                        // control characters rather than the placeholders.
                        if (!txtMsgToSend.AutoCompleteCustomSource.Contains(txt))
                        {
                            txtMsgToSend.AutoCompleteCustomSource.Add(txt);
                        }
                    }

                    if (dataToSend != null)
                    {
                        // The write runs on a pool thread so a slow device does not block the UI.
                        // The device is taken when the button is clicked; a failed write is shown
                        // as the other errors here are.
                        var device = m_Device;
                        ThreadPool.QueueUserWorkItem(delegate
                        {
                            try
                            {
                                device.Write(dataToSend);
                            }
                            catch (Exception ex)
                            {
                                Helpers.ShowExceptionMessage(this, ex);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }

        private void wyczyśćToolStripMenuItem_Click(object sender, EventArgs e)
        {
            rchData.Clear();
        }

        private void chckLogToFile_CheckedChanged(object sender, EventArgs e)
        {
            // A file is only asked for when logging is switched on and no file is set; the format
            // is taken from the Bin/Text buttons at this moment and stays fixed for that file.
            if (chckLogFile.Checked && logToFile == null)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                var ex = ".bin";
                isBinary = rbBinary.Checked;

                if (!isBinary)
                    ex = ".txt";

                // The default name is built from the current time, with a .bin or .txt extension
                // to match the format.
                sfd.FileName = "Log_Trans_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ex;
                sfd.Title = "Wskaż miejsce utworzenia loga";
                sfd.Filter = "Files |*" + ex;

                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    logToFile = sfd.FileName;
                }
                else
                {
                    // Cancelling unchecks the box, which re-enters this handler through the else
                    // branch and leaves logToFile null.
                    chckLogFile.Checked = false;
                }
            }
            else
            {
                // Clearing the path stops writing from the worker's next pass on.
                logToFile = null;
            }
        }

        private void LastDeviceInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the ActiveConnection property re-attaches the device.
            if (e.PropertyName == "ActiveConnection")
            {
                this.Device = activeConnectionInfo.ActiveConnection;
            }
        }

        private void chckDebugerActive_CheckedChanged(object sender, EventArgs e)
        {
            this.debugerActive = chckDebugerActive.Checked;

            // Turning Active on starts the loop only when a device is attached and open; turning
            // it off, or having no open device, sets the stop event so a running loop exits.
            if (m_Device != null && m_Device.IsOpen && debugerActive)
            {
                stopDebug.Reset();
                ExecuteTimer();
            }
            else
            {
                stopDebug.Set();
            }
        }

        private void txtMsgToSend_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter sends the message the same way as the Send button.
            if (e.KeyCode == Keys.Enter)
            {
                btnSendToDev_Click(this, EventArgs.Empty);
            }
        }
    }

  
}
