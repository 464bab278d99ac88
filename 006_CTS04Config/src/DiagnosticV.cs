/*
 * A WinForms panel that reads diagnostic data from the active CTS04 device, either once on demand
 * or repeatedly on a background worker with a pause set in milliseconds. It follows the
 * application-wide active-device notifier, and the Device setter moves its event subscriptions
 * from the old device and its communication channel to the new one. Button enabling tracks the
 * channel's IsOpen state. The fetch calls here only check for a null result, so the shown readings
 * and their timestamp come from the device's DiagnosticInfo change event. Handlers that may run
 * off the UI thread marshal to it with Invoke before touching controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.GazModem;
using System.Threading;
using CTS04Config.Firmware;
using EvmeLix.SerialPort;
using EvmeLix.UI.CTS04;

namespace CTS04Config
{
    public class DiagnosticV : UserControl
    {
        /// <summary>
        /// Runs the polling loop in bw_DoWork; its completion handler puts the Start button back.
        /// </summary>
        private BackgroundWorker bw;
        /// <summary>
        /// Lets Stop end the pause between polls at once instead of after the full interval; the
        /// worker resets it after it fires so the next run starts unsignalled.
        /// </summary>
        private ManualResetEvent stopEvent = new ManualResetEvent(false);


        public DiagnosticV()
        {
            InitializeComponent();

            btnGetDiagnostic.Text = Properties.Resources.Pobierz2;
            btnStartDiagnostic.Text = Properties.Resources.Start;
            btnStopDiagnostic.Text = Properties.Resources.Stop;

            label22.Text = "ms";

            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            // Takes the device that is already active when the panel is built; the setter
            // subscribes to it and sets the buttons.
            Device = AppConstants.DeviceNotification.ActiveDevice;
            AppConstants.DeviceNotification.PropertyChanged += new PropertyChangedEventHandler(DeviceNotification_PropertyChanged);
        }

        private void DeviceNotification_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "ActiveDevice")
            {
                Device = AppConstants.DeviceNotification.ActiveDevice;
            }
        }

        /// <summary>
        /// Raised on the UI thread when the worker was started from the Start click, so the buttons
        /// can be swapped back directly.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnStopDiagnostic.Visible = false;
            btnStartDiagnostic.Visible = true;
        }

        protected ICTS04Device Device
        {
            get
            {
                return m_Device;
            }
            set
            {
                // Unsubscribing before the field is replaced keeps events from the old device and
                // channel out of this panel.
                if (m_Device != null)
                {
                    m_Device.DataProtocol.CommunicationChannel.PropertyChanged -= CommunicationChannel_PropertyChanged;
                    m_Device.PropertyChanged -= m_Device_PropertyChanged;
                }

                m_Device = value;

                if (m_Device != null)
                {
                    m_Device.DataProtocol.CommunicationChannel.PropertyChanged += CommunicationChannel_PropertyChanged;
                    m_Device.PropertyChanged += m_Device_PropertyChanged;
                }

                // Replay both events so button state and shown data match the new device without
                // waiting for it to raise them; with no device the buttons are turned off.
                CommunicationChannel_PropertyChanged(this, new PropertyChangedEventArgs("IsOpen"));
                if (m_Device != null)
                {
                    m_Device_PropertyChanged(this, new PropertyChangedEventArgs("DiagnosticInfo"));
                }
            }
        }

        /// <summary>
        /// A null reading is ignored, so the timestamp keeps showing the last successful update;
        /// the time is local and shown to milliseconds.
        /// </summary>
        private void UpdateInfo(CTS04Diangostic diagnostic)
        {
            if (diagnostic != null)
            {
                label13.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");

                diagnosticInfoUC1.UpdateInfo(diagnostic);
            }
        }
        private void m_Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DiagnosticInfo")
            {
                if (this.InvokeRequired)
                {
                    // Device.DiagnosticInfo is read on the raising thread and passed to
                    // UpdateInfo; Invoke waits until the UI has rendered it.
                    this.Invoke(new Action<CTS04Diangostic>(UpdateInfo), Device.DiagnosticInfo);
                }
                else
                {
                    UpdateInfo(Device.DiagnosticInfo);
                }
            }

        }

        private void CommunicationChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {                        
            if (e.PropertyName == "IsOpen")
            {
                // Stays false with no device, so SetButtonEnable turns every button off.
                bool commOpen = false;

                if (Device != null)
                {
                    commOpen = Device.DataProtocol.CommunicationChannel.IsOpen;
                }

                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<bool>(SetButtonEnable), commOpen);
                }
                else
                {
                    SetButtonEnable(commOpen);
                }
            }
        }

        #region private

        private void SetButtonEnable(bool commOpen)
        {
            btnGetDiagnostic.Enabled = commOpen;
            btnStartDiagnostic.Enabled = commOpen;
            btnStopDiagnostic.Enabled = commOpen;
        }
     
        #region GetDiagnostic

        private void btnGetDiagnostic_Click(object sender, EventArgs e)
        {
            // The fetch runs on the thread pool so the UI stays responsive while waiting for the
            // device; a null result means no answer, and the message box is shown through Invoke
            // on the UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem(w =>
                                                               {
                                                                   try
                                                                   {
                                                                       if (Device.GetDiagnosticInfo() == null)
                                                                       {
                                                                           Invoke(new System.Windows.Forms.MethodInvoker(() =>
                                                                               MessageBox.Show(this,
                                           Properties.Resources.BrakOdpowiedziUrządzenia, Properties.Resources.BłądKomunikacji, MessageBoxButtons.OK, MessageBoxIcon.Error)));
                                                                       }
                                                                   }
                                                                   catch (Exception exc)
                                                                   {
                                                                       Helpers.ShowExceptionMessage(this, exc);
                                                                   }
                                                               });
        }
        #endregion

        #region StartDiagnostic

        private void btnStartDiagnostic_Click(object sender, EventArgs e)
        {
            // Start and Stop sit in the same place, so hiding Start also prevents a second
            // RunWorkerAsync while the worker is busy.
            btnStopDiagnostic.Visible = true;
            btnStartDiagnostic.Visible = false;
            bw.RunWorkerAsync();            
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each cycle fetches and then pauses for numericUpDown1 milliseconds (10 to 1000,
            // default 250); at 250 a cycle lasts the fetch time plus up to 250 ms.
            while (!bw.CancellationPending)
            {
                try
                {
                    Device.GetDiagnosticInfo();                                        
                    // WaitOne returns true only when Stop set the event during the pause; a cancel
                    // that arrives during a fetch is caught by the loop check instead.
                    if (stopEvent.WaitOne((int)numericUpDown1.Value))
                    {
                        stopEvent.Reset();
                        break;
                    }
                }
                catch (Exception exc)
                {
                    // Any error ends the loop after it is reported; completion then restores the
                    // Start button.
                    Helpers.ShowExceptionMessage(this, exc);
                    break;
                }
            }
            // Set on every exit path; the completion handler does not read it.
            e.Cancel = true;
        }

        /// <summary>
        /// Both signals are needed: the cancel flag ends the loop between polls and the event wakes
        /// the pause. Does nothing when the worker is idle.
        /// </summary>
        public void Stop()
        {
            if (bw != null && bw.IsBusy)
            {
                bw.CancelAsync();
                stopEvent.Set();
            }
        }

        private void btnStopDiagnostic_Click(object sender, EventArgs e)
        {
            bw.CancelAsync();
            stopEvent.Set();
        }

        #endregion

        #endregion

        #region Code Designer

        protected override void Dispose(bool disposing)
        {
            // A closed panel leaves the application-wide notifier, or the next session's device
            // would be handed to disposed controls.
            if (disposing)
            {
                AppConstants.DeviceNotification.PropertyChanged -= DeviceNotification_PropertyChanged;
                // Going through the setter unsubscribes from the device and its channel and turns
                // the buttons off.
                Device = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Buttons start disabled until the channel reports open, and Stop starts hidden at nearly
        /// the same spot as Start.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnGetDiagnostic = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.btnStartDiagnostic = new System.Windows.Forms.Button();
            this.btnStopDiagnostic = new System.Windows.Forms.Button();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.diagnosticInfoUC1 = new EvmeLix.UI.CTS04.DiagnosticInfoUC();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnGetDiagnostic
            // 
            this.btnGetDiagnostic.Enabled = false;
            this.btnGetDiagnostic.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnGetDiagnostic.Location = new System.Drawing.Point(180, 2);
            this.btnGetDiagnostic.Name = "btnGetDiagnostic";
            this.btnGetDiagnostic.Size = new System.Drawing.Size(75, 24);
            this.btnGetDiagnostic.TabIndex = 2;
            this.btnGetDiagnostic.Text = global::CTS04Config.Properties.Resources.Pobierz;
            this.btnGetDiagnostic.UseVisualStyleBackColor = true;
            this.btnGetDiagnostic.Click += new System.EventHandler(this.btnGetDiagnostic_Click);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Black;
            this.label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label13.ForeColor = System.Drawing.Color.Lime;
            this.label13.Location = new System.Drawing.Point(9, 4);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(165, 22);
            this.label13.TabIndex = 3;
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStartDiagnostic
            // 
            this.btnStartDiagnostic.Enabled = false;
            this.btnStartDiagnostic.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStartDiagnostic.Location = new System.Drawing.Point(264, 4);
            this.btnStartDiagnostic.Name = "btnStartDiagnostic";
            this.btnStartDiagnostic.Size = new System.Drawing.Size(61, 24);
            this.btnStartDiagnostic.TabIndex = 5;
            this.btnStartDiagnostic.Text = global::CTS04Config.Properties.Resources.Start;
            this.btnStartDiagnostic.UseVisualStyleBackColor = true;
            this.btnStartDiagnostic.Click += new System.EventHandler(this.btnStartDiagnostic_Click);
            // 
            // btnStopDiagnostic
            // 
            this.btnStopDiagnostic.Enabled = false;
            this.btnStopDiagnostic.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnStopDiagnostic.Location = new System.Drawing.Point(265, 4);
            this.btnStopDiagnostic.Name = "btnStopDiagnostic";
            this.btnStopDiagnostic.Size = new System.Drawing.Size(61, 23);
            this.btnStopDiagnostic.TabIndex = 6;
            this.btnStopDiagnostic.Text = global::CTS04Config.Properties.Resources.Stop;
            this.btnStopDiagnostic.UseVisualStyleBackColor = true;
            this.btnStopDiagnostic.Visible = false;
            this.btnStopDiagnostic.Click += new System.EventHandler(this.btnStopDiagnostic_Click);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Location = new System.Drawing.Point(331, 7);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(87, 20);
            this.numericUpDown1.TabIndex = 7;
            this.numericUpDown1.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(422, 10);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(20, 13);
            this.label22.TabIndex = 8;
            this.label22.Text = "ms";
            // 
            // diagnosticInfoUC1
            // 
            this.diagnosticInfoUC1.Location = new System.Drawing.Point(9, 33);
            this.diagnosticInfoUC1.Name = "diagnosticInfoUC1";
            this.diagnosticInfoUC1.Size = new System.Drawing.Size(663, 453);
            this.diagnosticInfoUC1.TabIndex = 9;
            // 
            // DiagnosticV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.diagnosticInfoUC1);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.btnStopDiagnostic);
            this.Controls.Add(this.btnStartDiagnostic);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btnGetDiagnostic);
            this.Name = "DiagnosticV";
            this.Size = new System.Drawing.Size(675, 489);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        /// <summary>
        /// Assign only through Device so that subscriptions stay paired with the current device.
        /// </summary>
        private ICTS04Device m_Device;
        private IContainer components;
        private Button btnGetDiagnostic;
        private Label label13;
        private Button btnStartDiagnostic;
        private Button btnStopDiagnostic;
        private NumericUpDown numericUpDown1;
        private Label label22;
        private DiagnosticInfoUC diagnosticInfoUC1;
    }
}
