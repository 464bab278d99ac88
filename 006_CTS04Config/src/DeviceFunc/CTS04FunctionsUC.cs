/*
 * A user control that turns commands of the active CTS-04 device into buttons and keeps those
 * buttons enabled or visible according to the device's state. The constructor sets the texts,
 * disables every control, binds to the globally active device and listens for that device to
 * change. The Device setter moves the event subscriptions from the old device and its channel to
 * the new ones, then refreshes the controls. After that, three notices drive the controls: the
 * channel's IsOpen, the device's Authorization and its Mode. Most commands go through
 * ExecuteCommand, which runs them on a thread-pool thread and reports the result in a message box
 * on the UI thread; the plate, token and version reads run directly on the UI thread.
 */
using EvmeLix;
using EvmeLix.GazModem;
using CTS04Config.ServiceFunctions;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;


namespace CTS04Config.DeviceFunc
{
    public partial class CTS04FunctionsUC : UserControl
    {
        /// <summary>
        /// Backing field for Device. Change it only through the property, so that the handlers stay
        /// attached to exactly one device and its channel at a time.
        /// </summary>
        private ICTS04Device m_Device = null;
        public CTS04FunctionsUC()
        {
            // Must run first, because it creates the controls whose texts are set below. The texts
            // are then taken again from the resources, which replaces the values written by the
            // designer code.
            this.InitializeComponent();
            tabPage3.Text = CTS04Config.Properties.Resources.PodstawoweFunkcje;
            btnStartServer.Text = CTS04Config.Properties.Resources.UruchomSerwerTrybOnline;
            btnProfile1.Text = CTS04Config.Properties.Resources.WykonajProfil1;
            btnSyncTab3.Text = CTS04Config.Properties.Resources.TabliczkaProfil3;
            btnProfile2.Text = CTS04Config.Properties.Resources.WykonajProfil2;
            btnSyncTab2.Text = CTS04Config.Properties.Resources.TabliczkaProfil2;
            btnProfile3.Text = CTS04Config.Properties.Resources.WykonajProfil3;
            btnSyncTab1.Text = CTS04Config.Properties.Resources.TabliczkaProfil1;
            btnGetCfgFirmwareFTP.Text = CTS04Config.Properties.Resources.PobierzKonfiguracjęIFirmwareZSerweraFTP;
            label2.Text = CTS04Config.Properties.Resources.CzasUrządzenia;
            btnSynchronizeNTP.Text = CTS04Config.Properties.Resources.SynchronizujCzasZSerweremNTP;
            btnSynch.Text = CTS04Config.Properties.Resources.SynchronizujZUrządzeniem;
            btnSetTime.Text = CTS04Config.Properties.Resources.Ustaw;
            btnTimeSynch.Text = CTS04Config.Properties.Resources.SynchronizujZCzasemKomputera;
            btnSensSMS1.Text = CTS04Config.Properties.Resources.TestowySMSNaNumer1;

            tabPage3.Text = CTS04Config.Properties.Resources.PodstawoweFunkcje;
            btnStartServer.Text = CTS04Config.Properties.Resources.UruchomSerwerTrybOnline;
            btnProfile1.Text = CTS04Config.Properties.Resources.WykonajProfil1;
            btnSyncTab3.Text = CTS04Config.Properties.Resources.TabliczkaProfil3;
            btnProfile2.Text = CTS04Config.Properties.Resources.WykonajProfil2;
            btnSyncTab2.Text = CTS04Config.Properties.Resources.TabliczkaProfil2;
            btnProfile3.Text = CTS04Config.Properties.Resources.WykonajProfil3;
            btnSyncTab1.Text = CTS04Config.Properties.Resources.TabliczkaProfil1;
            btnGetCfgFirmwareFTP.Text = CTS04Config.Properties.Resources.PobierzKonfiguracjęIFirmwareZSerweraFTP;
            label2.Text = CTS04Config.Properties.Resources.CzasUrządzenia;
            btnSynchronizeNTP.Text = CTS04Config.Properties.Resources.SynchronizujCzasZSerweremNTP;
            btnSynch.Text = CTS04Config.Properties.Resources.SynchronizujZUrządzeniem;
            btnSetTime.Text = CTS04Config.Properties.Resources.Ustaw;
            btnTimeSynch.Text = CTS04Config.Properties.Resources.SynchronizujZCzasemKomputera;
            btnSensSMS1.Text = CTS04Config.Properties.Resources.TestowySMSNaNumer1;

            // Every direct child of every tab page starts disabled. This includes the password
            // control and the buttons the designer already disabled. When a device is already
            // active, the Device assignment below at once overwrites this with the channel's
            // IsOpen state.
            for (int i = 0; i < this.tabControl1.TabPages.Count; i++)
            {
                foreach (var ctrl in this.tabControl1.TabPages[i].Controls)
                {
                    if (ctrl is Control)
                        ((Control)ctrl).Enabled = false;
                }
            }
            // Assigning through the property, not the field, attaches the device and channel
            // handlers. The DeviceNotification subscription is removed again in Dispose, which
            // also sets Device to null so that those handlers are detached.
            this.Device = AppConstants.DeviceNotification.ActiveDevice;
            AppConstants.DeviceNotification.PropertyChanged += this.DeviceNotification_PropertyChanged;
        }

        /// <summary>
        /// Only a change of ActiveDevice rebinds the control; every other property name is ignored.
        /// The setter's refresh switches to the UI thread itself, so this handler may be raised on
        /// any thread.
        /// </summary>
        private void DeviceNotification_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveDevice")
            {
                this.Device = AppConstants.DeviceNotification.ActiveDevice;
            }
        }

        /// <summary>
        /// The setter detaches from the old device before it stores the new one; otherwise the old
        /// device's events would keep driving these controls. Setting the same device again
        /// detaches and reattaches it, so handlers are never added twice. Setting null only
        /// detaches and leaves the controls as they were, because no refresh runs.
        /// </summary>
        protected ICTS04Device Device
        {
            get { return this.m_Device; }
            set
            {
                if (this.m_Device != null)
                {
                    this.m_Device.DataProtocol.CommunicationChannel.PropertyChanged -= this.CommunicationChannel_PropertyChanged;
                    this.m_Device.PropertyChanged -= this.m_Device_PropertyChanged;
                }
                this.m_Device = value;
                if (this.m_Device != null)
                {
                    this.m_Device.DataProtocol.CommunicationChannel.PropertyChanged += this.CommunicationChannel_PropertyChanged;
                    this.m_Device.PropertyChanged += this.m_Device_PropertyChanged;
                    // The device comes with its channel already open: the controls follow it now.
                    this.CommunicationChannel_PropertyChanged(this, new PropertyChangedEventArgs("IsOpen"));
                }
            }
        }

        /// <summary>
        /// Device events may arrive on a worker thread, so each branch uses InvokeRequired and the
        /// synchronous Invoke to change the controls on the UI thread. One event carries one
        /// property name, so at most one of the two branches runs.
        /// </summary>
        private void m_Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Authorization")
            {
                // The value is read once here and passed to SetEnableBtns together with the enable
                // flag.
                CTS04AuthMode auth = Device.Authorization;
                // Relies on enum order: Guest and any value below it count as unauthorised.
                if (Device.Authorization <= CTS04AuthMode.Guest)
                {
                    if (this.InvokeRequired)
                        this.Invoke(new Action<bool, CTS04AuthMode>(this.SetEnableBtns), false, auth);
                    else
                        this.SetEnableBtns(false, auth);
                }
                else
                {
                    if (this.InvokeRequired)
                        this.Invoke(new Action<bool, CTS04AuthMode>(this.SetEnableBtns), true, auth);
                    else
                        this.SetEnableBtns(true, auth);
                }
            }
            if (e.PropertyName == "Mode")
            {
                // Any mode other than Opto disables the profile, NTP, server and FTP buttons.
                bool enbl = Device.Mode == CTS04AccessMode.Opto;
                if (this.InvokeRequired)
                    this.Invoke(new Action<bool>(this.PnlEnabled), enbl);
                else
                    this.PnlEnabled(enbl);
            }
        }

        /// <summary>
        /// Buttons that are usable only in Opto access mode.
        /// </summary>
        private void PnlEnabled(bool enbl)
        {
            // RefreshEnableControls also sets these buttons, so whichever of the two runs later
            // decides their state. For example, if Mode becomes non-Opto and the channel then
            // reports IsOpen as true, the buttons end up enabled.
            btnProfile1.Enabled = enbl;
            btnProfile2.Enabled = enbl;
            btnProfile3.Enabled = enbl;
            btnSynchronizeNTP.Enabled = enbl;
            btnStartServer.Enabled = enbl;
            btnGetCfgFirmwareFTP.Enabled = enbl;
        }

        /// <summary>
        /// Only btnSynch is enabled or disabled here; the time-setting group (label, picker and
        /// both buttons) is shown or hidden instead. RefreshEnableControls changes only Enabled, so
        /// a hidden group stays hidden across channel changes, but btnSynch's state can be
        /// overwritten by the next IsOpen refresh.
        /// </summary>
        private void SetEnableBtns(bool enable, CTS04AuthMode auth)
        {
            btnSynch.Enabled = enable;
            label2.Visible = enable;
            dtTimeToSet.Visible = enable;
            btnTimeSynch.Visible = enable;
            btnSetTime.Visible = enable;
        }

        /// <summary>
        /// IsOpen is read from the current Device, not from sender, because the Device setter calls
        /// this method with itself as sender. With no device, commOpen stays false and every
        /// control is disabled.
        /// </summary>
        private void CommunicationChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsOpen")
            {
                bool commOpen = false;
                if (Device != null)
                    commOpen = Device.DataProtocol.CommunicationChannel.IsOpen;
                if (this.InvokeRequired)
                    this.Invoke(new Action<bool>(this.RefreshEnableControls), commOpen);
                else
                    this.RefreshEnableControls(commOpen);
            }
        }

        /// <summary>
        /// Sets Enabled only on the direct children of each tab page. The nested ChangePasswordUC
        /// is switched as a whole, and in WinForms that also disables everything inside it.
        /// </summary>
        private void RefreshEnableControls(bool commOpen)
        {
            for (int i = 0; i < this.tabControl1.TabPages.Count; i++)
            {
                foreach (var ctrl in this.tabControl1.TabPages[i].Controls)
                {
                    if (ctrl is Control)
                        ((Control)ctrl).Enabled = commOpen;
                }
            }
        }

        /// <summary>
        /// The command runs on a thread-pool thread so that the UI stays responsive during the
        /// device exchange. The debugger step goes through the synchronous Invoke, so the terminal
        /// is open before funcToExecute starts. A true result shows the success box, false shows
        /// the error box, and an exception goes to ShowExceptionMessage, which is called from the
        /// pool thread.
        /// </summary>
        protected void ExecuteCommand(bool showDebuger, Func<bool> funcToExecute)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    if (showDebuger)
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (showDebuger)
                            {
                                // An open DebugerForm is reused: if it is minimised it is
                                // restored, and then it is brought to the front. A new form is
                                // created only when none is open, and only if TurnOnDebugMode
                                // returns true. If that call fails, no terminal appears, but the
                                // command still runs.
                                bool has = false;
                                foreach (var frm in Application.OpenForms)
                                {
                                    if (frm is DebugerForm)
                                    {
                                        has = true;
                                        if (((DebugerForm)frm).WindowState == FormWindowState.Minimized)
                                            ((DebugerForm)frm).WindowState = FormWindowState.Normal;
                                        ((DebugerForm)frm).BringToFront();
                                    }
                                }
                                if (!has)
                                {
                                    if (Device.TurnOnDebugMode())
                                    {
                                        DebugerForm df = new DebugerForm();
                                        df.Show(this);
                                    }
                                }
                            }
                        }));
                    }
                    // Example: btnSynch passes false, so no terminal opens. If
                    // SynchronizeWithNewDevice returns true, the OperacjaUdana box is shown
                    // through Invoke, and the pool thread waits until the user closes it.
                    if (funcToExecute())
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            MessageBox.Show(this, CTS04Config.Properties.Resources.OperacjaUdana, "OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            MessageBox.Show(this, CTS04Config.Properties.Resources.Błąd, CTS04Config.Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }));
                    }
                }
                catch (Exception ex)
                {
                    EvmeLix.Helpers.ShowExceptionMessage(this, ex);
                }
            });
        }
        /// <summary>
        /// This overload is the same as the one above, except that it passes a byte argument to the
        /// command. It is used with the method groups ExecuteProfile and SendTestSMS, each with a
        /// number from 1 to 3 or 1.
        /// </summary>
        protected void ExecuteCommand(bool showDebuger, Func<Byte, bool> funcToExecute, Byte arg)
        {
            ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    if (showDebuger)
                    {
                        this.Invoke(new Action(()=>
                        {
                            if (showDebuger)
                            {
                                bool has = false;
                                foreach (var frm in Application.OpenForms)
                                {
                                    if (frm is DebugerForm)
                                    {
                                        has = true;
                                        if (((DebugerForm)frm).WindowState == FormWindowState.Minimized)
                                            ((DebugerForm)frm).WindowState = FormWindowState.Normal;
                                        ((DebugerForm)frm).BringToFront();
                                    }
                                }
                                if (!has)
                                {
                                    if (Device.TurnOnDebugMode())
                                    {
                                        DebugerForm df = new DebugerForm();
                                        df.Show(this);
                                    }
                                }
                            }
                        }));
                    }
                    if (funcToExecute(arg))
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            MessageBox.Show(this, CTS04Config.Properties.Resources.OperacjaUdana, "OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            MessageBox.Show(this, CTS04Config.Properties.Resources.Błąd, CTS04Config.Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }));
                    }
                }
                catch (Exception ex)
                {
                    EvmeLix.Helpers.ShowExceptionMessage(this, ex);
                }
            });
        }

        // The profile runs, the server start, the FTP fetch and the NTP sync go on in the device
        // after it answers, so their course is followed in the debug terminal.
        private void btnProfile1_Click(object sender, EventArgs e) { this.ExecuteCommand(true, Device.ExecuteProfile, 1); }
        private void btnProfile2_Click(object sender, EventArgs e) { this.ExecuteCommand(true, Device.ExecuteProfile, 2); }
        private void btnProfile3_Click(object sender, EventArgs e) { this.ExecuteCommand(true, Device.ExecuteProfile, 3); }
        /// <summary>
        /// A method group such as Device.ExecuteProfile binds to the device that is active at the
        /// moment of the click. A lambda, as used here, reads Device again on the pool thread when
        /// it runs, so it uses whichever device is active at that time.
        /// </summary>
        private void btnStartServer_Click(object sender, EventArgs e) { this.ExecuteCommand(true, () => Device.StartServerMode()); }
        private void btnGetCfgFirmwareFTP_Click(object sender, EventArgs e) { this.ExecuteCommand(true, () => Device.GetFTPConfigurationAndFirmware()); }
        private void btnSynchronizeNTP_Click(object sender, EventArgs e) { this.ExecuteCommand(true, () => Device.SynchronizeWithNTP()); }
        /// <summary>
        /// The test SMS runs without the debug terminal and reports only through the success or
        /// error box.
        /// </summary>
        private void btnSensSMS1_Click(object sender, EventArgs e) { this.ExecuteCommand(false, Device.SendTestSMS, 1); }
        private void btnSynch_Click(object sender, EventArgs e) { this.ExecuteCommand(false, () => Device.SynchronizeWithNewDevice()); }

        /// <summary>
        /// The picker value is read on the UI thread before the command is queued, because the
        /// lambda runs on a pool thread. After a successful SetTime, GetTime is called, but its
        /// result is discarded; only SetTime decides which message is shown.
        /// </summary>
        private void btnSetTime_Click(object sender, EventArgs e)
        {
            DateTime timeToSet = dtTimeToSet.Value;
            this.ExecuteCommand(false, () =>
            {
                if (Device.SetTime(timeToSet))
                {
                    Device.GetTime();
                    return true;
                }
                return false;
            });
        }

        private void btnCheckPrograms_Click(object sender, EventArgs e)
        {
        }

        private void btnReadTable_Click(object sender, EventArgs e)
        {
            var d = Device;
            try
            {
                d.GetInfoTab();
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }

        /// <summary>
        /// DateTime.Now is evaluated inside the lambda on the pool thread. The time sent is
        /// therefore the local time when the command runs, not when the button was clicked. As in
        /// btnSetTime, GetTime follows only after a successful set.
        /// </summary>
        private void btnTimeSynch_Click(object sender, EventArgs e)
        {
            this.ExecuteCommand(false, () =>
            {
                if(Device.SetTime(DateTime.Now))
                {
                    Device.GetTime();
                    return true;
                }
                return false;
            });
        }

        /// <summary>
        /// The plate is read on the UI thread, so the window does not respond until GetDevicePlate
        /// returns. A null plate is reported as "no plate read" with an information icon rather
        /// than an error icon. Any exception goes to ShowExceptionMessage.
        /// </summary>
        private void btnSyncTab1_Click(object sender, EventArgs e)
        {
            try
            {
                var tab = Device.GetDevicePlate(1);
                if (tab != null)
                    MessageBox.Show(this, tab.ToString(), 
                        CTS04Config.Properties.Resources.Tabliczka, 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(this, CTS04Config.Properties.Resources.BrakOdczytanejTabliczki
                        , CTS04Config.Properties.Resources.BrakTabliczki, 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }
        /// <summary>
        /// Same steps as btnSyncTab1_Click, for plate 2.
        /// </summary>
        private void btnSyncTab2_Click(object sender, EventArgs e)
        {
            try
            {
                var tab = Device.GetDevicePlate(2);
                if (tab != null)
                    MessageBox.Show(this, tab.ToString(),
                        CTS04Config.Properties.Resources.Tabliczka, 
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(this, CTS04Config.Properties.Resources.BrakOdczytanejTabliczki
                        , CTS04Config.Properties.Resources.BrakTabliczki,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }
        /// <summary>
        /// Same steps as btnSyncTab1_Click, for plate 3.
        /// </summary>
        private void btnSyncTab3_Click(object sender, EventArgs e)
        {
            try
            {
                var tab = Device.GetDevicePlate(3);
                if (tab != null)
                    MessageBox.Show(this, tab.ToString(),
                        CTS04Config.Properties.Resources.Tabliczka,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(this, CTS04Config.Properties.Resources.BrakOdczytanejTabliczki,
                        CTS04Config.Properties.Resources.BrakTabliczki,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }

        private void changePasswordUC1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The box is cleared first, so an old token never remains after a failed read. GetToken
        /// returns a nullable UInt16: a value such as 4660 is shown as "4660", and null leaves the
        /// box empty and shows the message.
        /// </summary>
        private void btnGetToken_Click(object sender, EventArgs e)
        {
            this.txtToken.Text = "";
            try
            {
                UInt16? tok = this.Device.GetToken();
                if (tok != null)
                {
                    this.txtToken.Text = tok.Value.ToString();
                }
                else
                {
                    this.txtToken.Text = "";
                    MessageBox.Show(this, "Nie odczytano tokena", "Operacja nieudana", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }

        /// <summary>
        /// The box is cleared before the read. Only null counts as a failure; an empty string is
        /// shown as an empty version without any message.
        /// </summary>
        private void btnReadModemVersion_Click(object sender, EventArgs e)
        {
            this.txtModemVersion.Text = "";
            var d = this.Device;
            try
            {
                string ver = d.GetModemVersion();
                if (ver != null)
                {
                    this.txtModemVersion.Text = ver;
                }
                else
                {
                    MessageBox.Show(this, CTS04Config.Properties.Resources.OperacjaNieudana, CTS04Config.Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }
        private void tabPage3_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The button is disabled before the work is queued, so a second click cannot start another
        /// upgrade while one is running. The finally block enables it again through Invoke, whether
        /// the upgrade succeeded, failed or threw an exception.
        /// </summary>
        private void btnModemUpgrade_Click(object sender, EventArgs e)
        {
            this.btnModemUpgrade.Enabled = false;
            ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    // Runs on the pool thread. On success, the instructions box is shown first;
                    // after the user closes it, the session is closed through the main form held
                    // in AppConstants.Invoker.
                    if (this.Device.ModemUpgradeUser())
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            MessageBox.Show(this, 
                                "Zdejmij złącze OPTO-GAZ z CTS-04. Uruchom program do upgradu modemu SIM 900. Przyłóż ponownie głowicę OPTO-GAZ do CTS-04. Postępuj zgodnie z aktualną instrukcją procedury aktualizacji modemu (przekazaną w formie dokumentu).", 
                                "Modem upgrade...", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk);
                            ((Form1)CTS04Config.AppConstants.Invoker).CloseSession(false);
                        }));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(() =>
                            {
                                MessageBox.Show(this, CTS04Config.Properties.Resources.Błąd, CTS04Config.Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }));
                        
                    }
                }
                catch (Exception ex)
                {
                    Helpers.ShowExceptionMessage(this, ex);
                }
                finally
                {
                    this.Invoke(new MethodInvoker(() =>
                        {
                            this.btnModemUpgrade.Enabled = true;
                        }));
                    
                }
            });
        }
    }
}
