/*
 * A window that shows the traffic of the active device's communication channel, lets the user send
 * text or hex to the device, and lists the values that the bootloader info service reports. On
 * load the form subscribes to active-device changes and assigns Device, whose setter moves the
 * channel and bootloader event handlers from the old device to the new one. Channel data events
 * only add entries to a locked list; a thread-pool loop started when the channel opens drains that
 * list every 100 ms into the terminal and debugger tabs. The loop ends when stopDebug is set,
 * which happens when the channel closes or the form closes. Closing the form also asks the active
 * device to turn off debug mode.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Windows.Forms;
using System.Threading;
using EvmeLix.GazModem;
using EvmeLix;
using System.ComponentModel;
using System.Drawing;
using CTS04Config.DeviceFunc;
using CTS04Config.Firmware;
using EvmeLix.Devices;

namespace CTS04Config.ServiceFunctions
{
    /// <summary>
    /// Formularz do debugowania programu
    /// </summary>
    public class DebugerForm : Form
    {
        /// <summary>
        /// Urządzenie z którego możliwe jest pobranie nie opracowanych danych i wysłanie danych
        /// </summary>
        private ICTS04Device m_Device;
        /// <summary>
        /// Usługa odczytu informacji z bootloadera
        /// </summary>
        private CTS04BootloaderInfoService bootSrv;
        /// <summary>
        /// Urządzenie
        /// </summary>
        protected ICTS04Device Device
        {
            get { return m_Device; }
            set
            {
                // The old device's handlers are removed and its bootloader service is disposed
                // first, so events from the previous channel no longer reach this form.
                if (m_Device != null)
                {
                    m_Device.DataProtocol.CommunicationChannel.DataChanged -= new EventHandler<DataAllArg>(CommunicationChannel_DataChanged);
                    m_Device.DataProtocol.CommunicationChannel.PropertyChanged -= new PropertyChangedEventHandler(CommunicationChannel_PropertyChanged);
                    if (bootSrv != null)   
                    {
                        bootSrv.KeyValueFound -= new EventHandler<MnemonicValueArgs>(bootSrv_KeyValueFound);
                        bootSrv.Dispose();
                    }
                }
                m_Device = value;
                // Invoke is used because the setter can run on whatever thread raised the
                // active-device notification. It blocks until all three boxes are cleared, so old
                // text cannot mix with the new device's traffic.
                this.Invoke(new MethodInvoker(() => { rchSimpleDebuger.Clear(); richTextBox1.Clear(); rchData.Clear(); }));
                // Pending entries from the previous device are dropped without taking lockAllObj.
                allDataArg.Clear();
                if (m_Device != null)
                {
                    m_Device.DataProtocol.CommunicationChannel.DataChanged += new EventHandler<DataAllArg>(CommunicationChannel_DataChanged);
                    m_Device.DataProtocol.CommunicationChannel.PropertyChanged += new PropertyChangedEventHandler(CommunicationChannel_PropertyChanged);
                    // Calling the handler directly syncs with the channel's current state: if it
                    // is open, the display loop starts now; if it is closed, the form closes.
                    CommunicationChannel_PropertyChanged(this, new PropertyChangedEventArgs("IsOpen"));
                    // A new bootloader service is built on each new channel and started only after
                    // its KeyValueFound handler is attached, so the first values are not missed.
                    bootSrv = new CTS04BootloaderInfoService(m_Device.DataProtocol.CommunicationChannel);
                    bootSrv.KeyValueFound += new EventHandler<MnemonicValueArgs>(bootSrv_KeyValueFound);
                    this.Invoke(new MethodInvoker(() => { rchSimpleDebuger.Text = ""; }));
                    bootSrv.Start();
                }
            }
        }

        /// <summary>
        /// Runs on the service's thread; each reported value is appended as its own line in the
        /// simple-debugger tab through a synchronous Invoke.
        /// </summary>
        private void bootSrv_KeyValueFound(object sender, MnemonicValueArgs e)
        {
            this.Invoke(new MethodInvoker(() => {
                rchSimpleDebuger.AppendText(e.Value + "\r\n");
            }));
        }

        /// <summary>
        /// Logiczna kolejka wiadomości do wyprowadzenia na ekran
        /// </summary>
        private List<DataAllArg> allDataArg = new List<DataAllArg>();
        /// <summary>
        /// Obiekt do blokowania dostępu do kolejki
        /// </summary>
        private object lockAllObj = new object();

        /// <summary>
        /// Producer side of the queue: it only adds the event under the lock, so the channel thread
        /// is not held up by UI work. ExecuteTimer formats and shows the entries later.
        /// </summary>
        void CommunicationChannel_DataChanged(object sender, DataAllArg e)
        {
            lock (lockAllObj)
            {
                allDataArg.Add(e);
            }
        }
      
        /// <summary>
        /// Set to stop the display loop. The loop resets it when it exits, and the open-channel
        /// path resets it again before starting a new loop.
        /// </summary>
        private ManualResetEvent stopDebug = new ManualResetEvent(false);
        private void ExecuteTimer()
        {
            // The loop runs on a pool thread. Every UI update from it goes through Invoke or
            // BeginInvoke on the target control.
            ThreadPool.QueueUserWorkItem((w) =>
            {
                // WaitOne returns false after the 100 ms timeout, so the loop polls the queue
                // about ten times a second. It returns true once stopDebug is set, which ends the
                // loop.
                while (!stopDebug.WaitOne(100, false))
                {
                    try
                    {
                        DataAllArg[] dataArg = null;
                        // The whole batch is copied and the list cleared under the lock, so the
                        // lock is held only briefly and the formatting below runs without blocking
                        // CommunicationChannel_DataChanged.
                        lock (lockAllObj) // kasujemy wszystko co jest w kolejce kopiując dane
                        {
                            if (allDataArg.Count > 0)
                            {
                                dataArg = new DataAllArg[allDataArg.Count];
                                allDataArg.CopyTo(dataArg);
                                allDataArg.Clear();
                            }
                            else
                                continue;
                        }
                        StringBuilder response = new StringBuilder();
                        foreach (DataAllArg e in dataArg)
                        {
                            // stopDebug is checked between entries, so a stop request does not
                            // wait for a large batch to finish drawing.
                            if (stopDebug.WaitOne(0, false)) break; // natychmiastowy wyjście
                            if (e.Direction == DataDirection.Received)
                            {
                                // Example: received bytes 41 0D 0A at 12:34:56.789 are shown in
                                // yellow as "RX: 12:34:56.789" followed by "41 0D 0A".
                                // BitConverter joins the bytes with dashes, which are replaced by
                                // spaces.
                                AppendText(rchData,
                                    string.Format("RX: {0}\n{1}\n", e.TimeStamp.ToString("HH:mm:ss.fff"),
                                                    BitConverter.ToString(e.Data).Replace("-", " ")),
                                    Color.Yellow, AppConstants.Configuration.TerminalMaxLines);
                                // Received bytes are also collected as text for the debugger tab.
                                // Only received data is added there; transmitted data goes to the
                                // terminal only.
                                foreach (byte b in e.Data)
                                {
                                    if (stopDebug.WaitOne(0, false)) break; // natychmiastowy wyjście
                                    // Control bytes 0x00–0x1F except LF and CR, plus 0x7F and
                                    // 0xFF, become '.'; any other byte is cast to a char. For
                                    // example, 41 0D 0A 07 gives "A", CR, LF, ".".
                                    if (((b >= 0x00) && (b <= 0x1f))
                                       && ((b != 0x0a) && (b != 0x0d)))
                                        response.Append(".");
                                    else if ((b == 0x7f) || (b == 0xff))
                                        response.Append(".");
                                    else
                                        response.Append(((char)b).ToString());
                                }
                            }
                            else
                            {
                                if (stopDebug.WaitOne(0, false)) break; // natychmiastowy wyjście
                                // Transmitted data uses the same format as received data, with a
                                // "TX:" prefix and lime color.
                                AppendText(rchData,
                                    string.Format("TX: {0}\n{1}\n", e.TimeStamp.ToString("HH:mm:ss.fff"),
                                                    BitConverter.ToString(e.Data).Replace("-", " ")),
                                    Color.Lime, AppConstants.Configuration.TerminalMaxLines);
                            }
                        }
                        if (stopDebug.WaitOne(0, false)) break; // natychmiastowy wyjście
                        if (!string.IsNullOrEmpty(response.ToString()))
                        {
                            // BeginInvoke does not wait, so the pool thread can go on to the next
                            // step. Drawing is suspended while the batch text is appended and
                            // scrolled, then resumed.
                            richTextBox1.BeginInvoke(new Action(() =>
                            {
                                richTextBox1.SuspendDrawing();
                                richTextBox1.AppendText(response.ToString());
                                richTextBox1.ScrollToBottom();
                                richTextBox1.ResumeDrawing();
                            }));
                        }
                        if (stopDebug.WaitOne(0, false)) break; // natychmiastowy wyjście
                        if ((dataArg != null) && (dataArg.Length > 0) && !stopDebug.WaitOne(0, false))   // przeskrolowujemy tylko wtedy gdy jest coś do wyświetlenia
                        {
                            // Scrolling is done once per batch here, instead of per entry through
                            // AppendText's scrollToEnd argument.
                            rchData.BeginInvoke(new Action(() =>
                            {
                                rchData.ScrollToBottom();
                            }));
                        }
                        if (stopDebug.WaitOne(0, false)) break; // natychmiastowy wyjście
                    }
                    catch (Exception) { }
                }
                // The event is reset on exit so that a later ExecuteTimer call starts a loop that
                // does not stop at once.
                stopDebug.Reset();
            });
        }

        void CommunicationChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the "IsOpen" property matters. If Device is null, isOpen stays false, which
            // stops the loop and closes the form.
            if (e.PropertyName == "IsOpen")
            {
                bool isOpen = false;
                if (Device != null)
                    isOpen = Device.DataProtocol.CommunicationChannel.IsOpen;

                if (isOpen)
                {
                    stopDebug.Reset();
                    ExecuteTimer();
                }
                else
                {
                    stopDebug.Set();
                    // Close goes through Invoke because this handler can be raised on the
                    // channel's thread.
                    this.Invoke(new MethodInvoker(() => { Close(); }));
                }
            }
        }

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private CheckBox chckCRLF;
        private Button btnSendToDev;
        private TextBox txtMsgToSend;
        private CheckBox chckHex;
        private RichTextBox rchData;
        private RichTextBox richTextBox1;
        private ImageList imageList1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem wyczyśćToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem wyczyśćToolStripMenuItem1;
        private TabPage tabPage3;
        private RichTextBox rchSimpleDebuger;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem wyczyśćToolStripMenuItem2;
        private CheckBox chckCtrlZ;
        private Button btnATCMGR;

        public DebugerForm()
        {
            
            InitializeComponent();
            tabPage3.Text = Properties.Resources.ProstyDebuger;
            rchSimpleDebuger.Text = "";
            wyczyśćToolStripMenuItem2.Text = Properties.Resources.Wyczyść;
            tabPage2.Text = "Debuger";
            btnATCMGR.Text = Properties.Resources.WersjaFirmwareModemuGSM;

            richTextBox1.Text = "";
            wyczyśćToolStripMenuItem1.Text = Properties.Resources.Wyczyść;

            tabPage1.Text = Properties.Resources.Terminal;
            chckCtrlZ.Text = "Ctrl+Z";
            chckCRLF.Text = "CR LF";
            btnSendToDev.Text = Properties.Resources.Wyślij;
            chckHex.Text = "HEX";
            rchData.Text = "";
            wyczyśćToolStripMenuItem.Text = Properties.Resources.Wyczyść;
           
            this.Text = Properties.Resources.Transmisja;
            tabPage3.Text = Properties.Resources.ProstyDebuger;
            wyczyśćToolStripMenuItem2.Image = global::CTS04Config.Properties.Resources._1371660517_button_cancel;
            wyczyśćToolStripMenuItem2.Text = Properties.Resources.Wyczyść;
            btnATCMGR.Text = Properties.Resources.WersjaFirmwareModemuGSM;

            wyczyśćToolStripMenuItem1.Image = global::CTS04Config.Properties.Resources._1371660517_button_cancel;
            wyczyśćToolStripMenuItem1.Text = Properties.Resources.Wyczyść;

            tabPage1.Text = Properties.Resources.Terminal;
            btnSendToDev.Text = Properties.Resources.Wyślij;
            wyczyśćToolStripMenuItem.Image = global::CTS04Config.Properties.Resources._1371660517_button_cancel;
            wyczyśćToolStripMenuItem.Text = Properties.Resources.Wyczyść;

            this.Text = Properties.Resources.Transmisja;
        }

        /// <summary>
        /// Zwalnia wszystkie wykorzystywane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; inaczej fałsz.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components; this override releases nothing else.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugerForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chckCtrlZ = new System.Windows.Forms.CheckBox();
            this.chckCRLF = new System.Windows.Forms.CheckBox();
            this.btnSendToDev = new System.Windows.Forms.Button();
            this.txtMsgToSend = new System.Windows.Forms.TextBox();
            this.chckHex = new System.Windows.Forms.CheckBox();
            this.rchData = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.wyczyśćToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnATCMGR = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.wyczyśćToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.rchSimpleDebuger = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.wyczyśćToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(737, 568);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chckCtrlZ);
            this.tabPage1.Controls.Add(this.chckCRLF);
            this.tabPage1.Controls.Add(this.btnSendToDev);
            this.tabPage1.Controls.Add(this.txtMsgToSend);
            this.tabPage1.Controls.Add(this.chckHex);
            this.tabPage1.Controls.Add(this.rchData);
            this.tabPage1.ImageKey = "1372088444_System Terminal.png";
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(729, 541);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = global::CTS04Config.Properties.Resources.Terminal;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // chckCtrlZ
            // 
            this.chckCtrlZ.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chckCtrlZ.AutoSize = true;
            this.chckCtrlZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckCtrlZ.Location = new System.Drawing.Point(515, 516);
            this.chckCtrlZ.Name = "chckCtrlZ";
            this.chckCtrlZ.Size = new System.Drawing.Size(60, 17);
            this.chckCtrlZ.TabIndex = 11;
            this.chckCtrlZ.Text = "Ctrl+Z";
            this.chckCtrlZ.UseVisualStyleBackColor = true;
            // 
            // chckCRLF
            // 
            this.chckCRLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chckCRLF.AutoSize = true;
            this.chckCRLF.Checked = true;
            this.chckCRLF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chckCRLF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.chckCRLF.Location = new System.Drawing.Point(581, 517);
            this.chckCRLF.Name = "chckCRLF";
            this.chckCRLF.Size = new System.Drawing.Size(61, 17);
            this.chckCRLF.TabIndex = 10;
            this.chckCRLF.Text = "CR LF";
            this.chckCRLF.UseVisualStyleBackColor = true;
            // 
            // btnSendToDev
            // 
            this.btnSendToDev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendToDev.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSendToDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSendToDev.Location = new System.Drawing.Point(648, 512);
            this.btnSendToDev.Name = "btnSendToDev";
            this.btnSendToDev.Size = new System.Drawing.Size(72, 23);
            this.btnSendToDev.TabIndex = 9;
            this.btnSendToDev.Text = global::CTS04Config.Properties.Resources.Wyślij;
            this.btnSendToDev.UseVisualStyleBackColor = true;
            this.btnSendToDev.Click += new System.EventHandler(this.btnSendToDev_Click);
            // 
            // txtMsgToSend
            // 
            this.txtMsgToSend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMsgToSend.AutoCompleteCustomSource.AddRange(new string[] {
            "RESET"});
            this.txtMsgToSend.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtMsgToSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtMsgToSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtMsgToSend.Location = new System.Drawing.Point(56, 514);
            this.txtMsgToSend.Name = "txtMsgToSend";
            this.txtMsgToSend.Size = new System.Drawing.Size(453, 20);
            this.txtMsgToSend.TabIndex = 8;
            this.txtMsgToSend.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMsgToSend_KeyDown);
            // 
            // chckHex
            // 
            this.chckHex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chckHex.AutoSize = true;
            this.chckHex.Location = new System.Drawing.Point(6, 516);
            this.chckHex.Name = "chckHex";
            this.chckHex.Size = new System.Drawing.Size(48, 17);
            this.chckHex.TabIndex = 7;
            this.chckHex.Text = "HEX";
            this.chckHex.UseVisualStyleBackColor = true;
            // 
            // rchData
            // 
            this.rchData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rchData.BackColor = System.Drawing.Color.Black;
            this.rchData.ContextMenuStrip = this.contextMenuStrip1;
            this.rchData.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rchData.ForeColor = System.Drawing.Color.Lime;
            this.rchData.Location = new System.Drawing.Point(0, 0);
            this.rchData.Name = "rchData";
            this.rchData.ReadOnly = true;
            this.rchData.Size = new System.Drawing.Size(729, 506);
            this.rchData.TabIndex = 6;
            this.rchData.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wyczyśćToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(120, 26);
            // 
            // wyczyśćToolStripMenuItem
            // 
            this.wyczyśćToolStripMenuItem.Image = global::CTS04Config.Properties.Resources._1371660517_button_cancel;
            this.wyczyśćToolStripMenuItem.Name = "wyczyśćToolStripMenuItem";
            this.wyczyśćToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.wyczyśćToolStripMenuItem.Text = global::CTS04Config.Properties.Resources.Wyczyść;
            this.wyczyśćToolStripMenuItem.Click += new System.EventHandler(this.wyczyśćToolStripMenuItem_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnATCMGR);
            this.tabPage2.Controls.Add(this.richTextBox1);
            this.tabPage2.ImageKey = "1372779739_Blackboard.png";
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(729, 541);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Debuger";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnATCMGR
            // 
            this.btnATCMGR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnATCMGR.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnATCMGR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnATCMGR.Location = new System.Drawing.Point(7, 510);
            this.btnATCMGR.Name = "btnATCMGR";
            this.btnATCMGR.Size = new System.Drawing.Size(218, 27);
            this.btnATCMGR.TabIndex = 10;
            this.btnATCMGR.Text = global::CTS04Config.Properties.Resources.WersjaFirmwareModemuGSM;
            this.btnATCMGR.UseVisualStyleBackColor = true;
            this.btnATCMGR.Click += new System.EventHandler(this.btnATCMGR_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BackColor = System.Drawing.Color.Silver;
            this.richTextBox1.ContextMenuStrip = this.contextMenuStrip2;
            this.richTextBox1.ForeColor = System.Drawing.Color.DarkGreen;
            this.richTextBox1.Location = new System.Drawing.Point(3, 3);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(723, 506);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wyczyśćToolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(120, 26);
            // 
            // wyczyśćToolStripMenuItem1
            // 
            this.wyczyśćToolStripMenuItem1.Image = global::CTS04Config.Properties.Resources._1371660517_button_cancel;
            this.wyczyśćToolStripMenuItem1.Name = "wyczyśćToolStripMenuItem1";
            this.wyczyśćToolStripMenuItem1.Size = new System.Drawing.Size(119, 22);
            this.wyczyśćToolStripMenuItem1.Text = global::CTS04Config.Properties.Resources.Wyczyść;
            this.wyczyśćToolStripMenuItem1.Click += new System.EventHandler(this.wyczyśćToolStripMenuItem1_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.rchSimpleDebuger);
            this.tabPage3.ImageKey = "1372779739_Blackboard.png";
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(729, 541);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = global::CTS04Config.Properties.Resources.ProstyDebuger;
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // rchSimpleDebuger
            // 
            this.rchSimpleDebuger.BackColor = System.Drawing.Color.Silver;
            this.rchSimpleDebuger.ContextMenuStrip = this.contextMenuStrip3;
            this.rchSimpleDebuger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rchSimpleDebuger.ForeColor = System.Drawing.Color.DarkGreen;
            this.rchSimpleDebuger.Location = new System.Drawing.Point(3, 3);
            this.rchSimpleDebuger.Name = "rchSimpleDebuger";
            this.rchSimpleDebuger.ReadOnly = true;
            this.rchSimpleDebuger.Size = new System.Drawing.Size(723, 535);
            this.rchSimpleDebuger.TabIndex = 3;
            this.rchSimpleDebuger.Text = "";
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wyczyśćToolStripMenuItem2});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(120, 26);
            // 
            // wyczyśćToolStripMenuItem2
            // 
            this.wyczyśćToolStripMenuItem2.Image = global::CTS04Config.Properties.Resources._1371660517_button_cancel;
            this.wyczyśćToolStripMenuItem2.Name = "wyczyśćToolStripMenuItem2";
            this.wyczyśćToolStripMenuItem2.Size = new System.Drawing.Size(119, 22);
            this.wyczyśćToolStripMenuItem2.Text = global::CTS04Config.Properties.Resources.Wyczyść;
            this.wyczyśćToolStripMenuItem2.Click += new System.EventHandler(this.wyczyśćToolStripMenuItem2_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1372088444_System Terminal.png");
            this.imageList1.Images.SetKeyName(1, "1372779739_Blackboard.png");
            // 
            // DebugerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 568);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DebugerForm";
            this.Text = global::CTS04Config.Properties.Resources.Transmisja;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DebugerForm_FormClosing);
            this.Load += new System.EventHandler(this.DebugerForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void chckHex_CheckedChanged(object sender, EventArgs e)
        {
            // In hex mode the send paths ignore the CR LF checkbox, so it is disabled while HEX is
            // checked.
            if (chckHex.Checked)
                chckCRLF.Enabled = false;
            else
                chckCRLF.Enabled = true;
        }

        private void btnSendToDev_Click(object sender, EventArgs e)
        {
            // Nothing is sent when there is no device or its channel is closed; an empty text box
            // is also ignored by this button.
            if ((Device != null) && Device.DataProtocol.CommunicationChannel.IsOpen)
            {
                if (!string.IsNullOrEmpty(txtMsgToSend.Text))
                {
                    byte[] dataToSend = null;
                    if (chckHex.Checked) // wysyłka do urządzenia w formacie HEX
                    {
                        // In hex mode the text is converted by HexHelpers.GetStringToBytes, and
                        // neither Ctrl+Z nor CR LF is added.
                        dataToSend = HexHelpers.GetStringToBytes(txtMsgToSend.Text);
                    }
                    else // wysyłka w formacie TEXT
                    {
                        string command = txtMsgToSend.Text;
                        // Ctrl+Z (0x1A) is appended before CR LF. For example, with both boxes
                        // checked, "AB" is sent as 41 42 1A 0D 0A.
                        if(chckCtrlZ.Checked)
                            command += "\x1a";
                        if (chckCRLF.Checked)
                            command += "\r\n";

                        dataToSend = Encoding.ASCII.GetBytes(command);
                    }
                    if(dataToSend != null)
                        ThreadPool.QueueUserWorkItem((w) =>
                        {
                            // The write runs on a pool thread so a slow channel does not freeze
                            // the window.
                            Device.DataProtocol.CommunicationChannel.Write(dataToSend);
                        });

                }
            }
        }

        private void wyczyśćToolStripMenuItem_Click(object sender, EventArgs e)
        {
            rchData.Clear();
        }

        private void wyczyśćToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            richTextBox1.Clear();
        }

        private void txtMsgToSend_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends the field just like the button, but only when the device is present and
            // its channel is open.
            if ((e.KeyCode == Keys.Return) && (Device != null) && Device.DataProtocol.CommunicationChannel.IsOpen)
            {
                byte[] dataToSend = null;
                // With an empty field, Enter sends only CR LF when that box is checked, or an
                // empty byte array when it is not. Hex mode is not used here.
                if (string.IsNullOrEmpty(txtMsgToSend.Text)) // jeśli nie ma żadnych znaków w polu to wyślij znak entera do programu jednym klawiszem
                {
                    string command = txtMsgToSend.Text;
                    if (chckCRLF.Checked)
                        command += "\r\n";

                    dataToSend = Encoding.ASCII.GetBytes(command);
                }
                else if (chckHex.Checked) // wysyłka do urządzenia w formacie HEX
                {
                    dataToSend = HexHelpers.GetStringToBytes(txtMsgToSend.Text);
                }
                else // wysyłka w formacie TEXT
                {
                    // This text path appends only CR LF. Ctrl+Z is added only by the send button.
                    string command = txtMsgToSend.Text;
                    if (chckCRLF.Checked)
                        command += "\r\n";

                    dataToSend = Encoding.ASCII.GetBytes(command);
                }
                if (dataToSend != null)
                    ThreadPool.QueueUserWorkItem((w) =>
                    {
                        Device.DataProtocol.CommunicationChannel.Write(dataToSend);
                    }); 
            }
        }

        /// <summary>
        /// Metoda do wyprowadzenia danych na ekran
        /// </summary>
        /// <param name="box"></param>
        /// <param name="text"></param>
        /// <param name="color"></param>
        /// <param name="maxLines"></param>

        public static void AppendText(RichTextBox box, string text, Color color, uint maxLines, bool scrollToEnd = false)
        {
            // Invoke is synchronous, so the calling worker thread waits until the text is in the
            // box. This keeps batch entries in order.
            box.Invoke(new Action(() =>
            {
                box.SuspendDrawing();
                // Trimming happens only when the line count is already over maxLines, and then by
                // two lines, so the box stays close to the limit.
                if (box.Lines.Length > maxLines)
                {
                    // usuń 2 pierwsze linie
                    box.RemoveRichTextBoxLines(2);
                }
                // The caret is moved to the end with an empty selection, so the color set next
                // applies only to the appended text.
                box.SelectionStart = box.TextLength;
                box.SelectionLength = 0;
                box.SelectionColor = color;
                box.AppendText(text);
                // The selection color is set back to the box's ForeColor so later typing or
                // appends are not tinted with this color.
                box.SelectionColor = box.ForeColor;
                box.SelectionStart = box.TextLength;
                if (scrollToEnd)
                    box.ScrollToCaret();
                box.ResumeDrawing();
            }));
        }

        private void DebugerForm_Load(object sender, EventArgs e)
        {
            // Subscribing before assigning Device means a later change of the active device
            // rebinds the form to the new device.
            AppConstants.DeviceNotification.PropertyChanged += new PropertyChangedEventHandler(DeviceNotification_PropertyChanged);
            Device = AppConstants.DeviceNotification.ActiveDevice;
        }

        void DeviceNotification_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveDevice")
            {
                Device = AppConstants.DeviceNotification.ActiveDevice;
            }
        }

        /// <summary>
        /// The notification handler is removed first, so no new device can be assigned while the
        /// form is closing.
        /// </summary>
        private void DebugerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            AppConstants.DeviceNotification.PropertyChanged -= new PropertyChangedEventHandler(DeviceNotification_PropertyChanged);
            if (Device != null)
            {
                try
                {
                    // Setting Device to null unhooks the channel and bootloader handlers, disposes
                    // the service, and clears the boxes. Invoke runs directly here because this is
                    // the UI thread.
                    Device = null;
                    stopDebug.Set(); // zakończ wyświetlanie danych
                    // Turning off debug mode runs on a pool thread, and any exception is
                    // swallowed, so closing does not wait for the device.
                    ThreadPool.QueueUserWorkItem((w) =>
                    {
                        try
                        {
                            if (AppConstants.DeviceNotification.ActiveDevice != null)
                                AppConstants.DeviceNotification.ActiveDevice.TurnOffDebugMode(); // kończenie komunikacji i wyłączenie debuggera              
                        }
                        catch (Exception) { }
                    });
                }
                catch (Exception) { }
            }
        }

        private void wyczyśćToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            rchSimpleDebuger.Clear();
        }

        private void btnATCMGR_Click(object sender, EventArgs e)
        {
            // The GSM firmware query needs an open channel, and it runs only when the user answers
            // Yes in the confirmation dialog.
            if ((Device != null) && Device.DataProtocol.CommunicationChannel.IsOpen)
            {
                if (MessageBox.Show(this, Properties.Resources.NastąpiPrzełączenieWTrybOPTOGSM, Properties.Resources.OdczytWersjiFirmwareModemuGSM, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    byte[] dataToSend = null;

                    string command = "AT+CGMR\r\n";
                    dataToSend = Encoding.ASCII.GetBytes(command);
                    // The device is copied to a local variable so the worker keeps using this
                    // device even if the Device property changes meanwhile.
                    ICTS04Device device = Device;

                    ThreadPool.QueueUserWorkItem((w) =>
                    {
                        // After switching to OPTO GSM mode succeeds, the worker waits 3.8 s before
                        // writing. If switching fails, an error box is shown on the UI thread, and
                        // the AT+CGMR command is still written afterwards.
                        if (device.SetOptoGsmMode()) // przełącz się w tryb OPTO GSM
                        {
                            Thread.Sleep(3800);
                        }
                        else
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                MessageBox.Show(this, Properties.Resources.NieudanaPróbaPrzełączeniaWTrybOPTOGSM, Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }));
                        }
                        device.DataProtocol.CommunicationChannel.Write(dataToSend);
                    });
                }
            }
        }
    }
}
