using System;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.GazModem;
using EvmeLix.SerialPort;
using EvmeLix.Factories;
using CTS04Config.Properties;

namespace CTS04Config
{
    /// <summary>
    /// Main window: the connection panel (optical head on a serial port, or TCP/UDP), login, the
    /// session with the device, and the pages that work on the active device.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// A .cts configuration file given on the command line; null when none.
        /// </summary>
        public static string CfgToLoad { get; set; }

        private ICommunication channel;

        public Form1()
        {
            InitializeComponent();
            AppConstants.Invoker = this;
            Icon = System.Drawing.Icon.FromHandle(Resources.cts04.GetHicon());
            tabFunctions.Text = Resources.PodstawoweFunkcje;
            tabInfo.Text = Resources.InformacjeOUrządzeniu;
            InitConfigurationPage();
            // Read before the list is bound: binding selects the first level and stores it.
            var auth = (CTS04AuthMode)AppConstants.Configuration.AuthMode;
            var local = AppConstants.Configuration.IsLocal;
            cmbAuth.DataSource = Enum.GetValues(typeof(CTS04AuthMode));
            cmbAuth.SelectedItem = auth;
            rbLocal.Checked = local;
            rbRemote.Checked = !local;
            rbLocal_CheckedChanged(this, EventArgs.Empty);
            SetConnected(false);
            AppConstants.DeviceNotification.PropertyChanged += DeviceNotification_PropertyChanged;
        }

        private ICTS04Device Device { get { return AppConstants.DeviceNotification.ActiveDevice; } }

        private void rbLocal_CheckedChanged(object sender, EventArgs e)
        {
            serialConnection1.Visible = rbLocal.Checked;
            internetConnection1.Visible = !rbLocal.Checked;
            AppConstants.Configuration.IsLocal = rbLocal.Checked;
        }

        private void cmbAuth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cmbAuth.SelectedItem is CTS04AuthMode))
                return;
            var mode = (CTS04AuthMode)cmbAuth.SelectedItem;
            AppConstants.Configuration.AuthMode = (byte)mode;
            txtPassword.Text = AppConstants.Configuration.GetPassword(mode);
            txtPassword.Enabled = mode != CTS04AuthMode.Guest;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            var mode = (CTS04AuthMode)cmbAuth.SelectedItem;
            var password = txtPassword.Text;
            if (AppConstants.Configuration.SaveLoginPasswords)
                AppConstants.Configuration.SetPassword(mode, password);
            try
            {
                channel = CreateChannel();
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
                return;
            }
            btnConnect.Enabled = false;
            AppConstants.StopEvent.Reset();
            AppConstants.BusyService.StartBusy(new BusyCtrlv1(Resources.cts04, Resources.loader, AppConstants.StopEvent, Resources.WyszukiwanieUrządzenia, ProgressBarStyle.Marquee));
            var comm = channel;
            ThreadPool.QueueUserWorkItem(w =>
            {
                string error = null;
                try
                {
                    error = OpenSession(comm, AppConstants.Configuration.FactoryNum, mode, password);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                }
                Invoke(new MethodInvoker(() =>
                {
                    AppConstants.BusyService.StopBusy();
                    if (error != null)
                    {
                        CloseSession(false);
                        MessageBox.Show(this, error, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        SetConnected(true);
                }));
            });
        }

        /// <summary>
        /// The channel the connection panel describes: the serial port with its speed, or a TCP
        /// (also CogWifi) or UDP client; its debug wrapper reads it all the time, so what the device
        /// sends unasked reaches DataChanged (the terminal, the bootloader service).
        /// </summary>
        private ICommunication CreateChannel()
        {
            if (rbLocal.Checked)
            {
                var port = serialConnection1.Port;
                if (string.IsNullOrEmpty(port))
                    throw new Exception(Resources.BrakOtwartegoPołączeniaZUrządzeniem);
                AppConstants.Configuration.Port = port;
                return CommunicationFactory.CreateCommunicationDebug(CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = port, Baud = serialConnection1.Baud }));
            }
            if (!internetConnection1.IsValid)
                throw new Exception(internetConnection1.IsValidFirmware(internetConnection1.IPAddress));
            var type = internetConnection1.IsTCP || internetConnection1.IsCogWifi ? InternetConnectionType.TCP : InternetConnectionType.UDP;
            return CommunicationFactory.CreateCommunicationDebug(CommunicationFactory.CreateCommunication(internetConnection1.IPAddress, internetConnection1.Port, type, null));
        }

        /// <summary>
        /// Builds the device on the channel, opens the channel and then publishes the device (the
        /// pages and windows take it with its channel open), enters the configuration mode, logs in
        /// and reads the plate, the time and the active programs.
        /// Returns null, or the message that tells why the session could not be opened.
        /// </summary>
        internal static string OpenSession(ICommunication comm, uint factoryNum, CTS04AuthMode mode, string password)
        {
            int timeout = 1000 * (AppConstants.Configuration.IsLocal ? AppConstants.Configuration.TimeoutLocal : AppConstants.Configuration.TimeoutRemote);
            var dev = CreateDevice(comm, factoryNum, password, timeout);
            if (!comm.Open())
                return Resources.BrakPołączenia;
            AppConstants.DeviceNotification.ActiveDevice = dev;
            var cm = dev.EnterConfigMode();
            if (cm == ConfigMode.NONE)
                return Resources.BrakOdpowiedziUrządzenia;
            dev.Mode = cm == ConfigMode.GPRS ? CTS04AccessMode.ConfigurationONLINE : CTS04AccessMode.Opto;
            if (mode != CTS04AuthMode.Guest && !dev.Login(mode, password))
                return Resources.OperacjaNieudana + ": " + mode;
            if (dev.GetInfoTab() == null)
                return Resources.BrakOdpowiedziUrządzenia;
            dev.GetTime();
            dev.GetDiagnosticInfo();
            dev.ReadActivePrograms();
            return null;
        }

        /// <summary>
        /// The device on a channel: GazModem frames and the text commands share the channel.
        /// </summary>
        internal static ICTS04Device CreateDevice(ICommunication comm, uint factoryNum, string password, int timeoutMs)
        {
            var gm = new GazModemProtocol(comm, timeoutMs, 0, 1, new GazModemProtocolSettings(), 0);
            var text = new DataProtocolStringBase(comm, (ushort)timeoutMs, 1, 0, Encoding.ASCII.GetBytes("\r\n"));
            return new CTS04Device(gm, text, factoryNum, password);
        }

        /// <summary>
        /// Ends the session: with logout set the device is logged out and its program stopped
        /// first; then the channel is closed and no device is active.
        /// </summary>
        public void CloseSession(bool logout)
        {
            var dev = Device;
            var comm = channel;
            channel = null;
            if (dev != null && logout && comm != null && comm.IsOpen)
            {
                try
                {
                    dev.Logout();
                    dev.ProgramStop();
                }
                catch (Exception) { }
            }
            if (comm != null)
            {
                comm.Close();
                comm.Dispose();
            }
            AppConstants.DeviceNotification.ActiveDevice = null;
            SetConnected(false);
        }

        /// <summary>
        /// Switches the device to OPTO-GSM (the link then reaches its GSM modem) and opens the
        /// BTS lock window with the stored SIM PIN.
        /// </summary>
        private void mnuBTS_Click(object sender, EventArgs e)
        {
            var dev = Device;
            if (dev == null || !dev.DataProtocol.CommunicationChannel.IsOpen)
            {
                MessageBox.Show(this, Resources.BrakOtwartegoPołączeniaZUrządzeniem, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (MessageBox.Show(this, Resources.NastąpiPrzełączenieWTrybOPTOGSM, mnuBTS.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            if (!dev.SetOptoGsmMode())
            {
                MessageBox.Show(this, Resources.NieudanaPróbaPrzełączeniaWTrybOPTOGSM, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            using (var frm = new ServiceFunctions.BTSCfgFrm(dev, AppConstants.Configuration.Pin))
                frm.ShowDialog(this);
        }

        private void mnuDataAnalyzer_Click(object sender, EventArgs e)
        {
            new ServiceFunctions.DataAnalyzerFrm().Show(this);
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            CloseSession(true);
        }

        private void SetConnected(bool connected)
        {
            btnConnect.Enabled = !connected;
            btnDisconnect.Enabled = connected;
            rbLocal.Enabled = rbRemote.Enabled = !connected;
            serialConnection1.Enabled = internetConnection1.Enabled = !connected;
            cmbAuth.Enabled = !connected;
            deviceInfoAdditional1.SetConnected(connected);
            txtPassword.Enabled = !connected && (CTS04AuthMode)cmbAuth.SelectedItem != CTS04AuthMode.Guest;
            if (!connected)
                lblPlate.Text = lblTime.Text = lblAuth.Text = "";
        }

        private void DeviceNotification_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveDevice" && Device != null)
                Device.PropertyChanged += Device_PropertyChanged;
        }

        /// <summary>
        /// Shows the plate, the device time and the access level as the device reports them.
        /// </summary>
        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var dev = sender as ICTS04Device;
            if (dev == null || dev != Device || IsDisposed)
                return;
            BeginInvoke(new MethodInvoker(() =>
            {
                if (e.PropertyName == "InfoTab" && dev.InfoTab != null)
                    lblPlate.Text = Resources.Tabliczka + ": " + dev.InfoTab;
                else if (e.PropertyName == "LastReadTime" && dev.LastReadTime != null)
                    lblTime.Text = Resources.CzasUrządzenia + ": " + dev.LastReadTime;
                else if (e.PropertyName == "Authorization")
                    lblAuth.Text = dev.Authorization.ToString();
            }));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (channel != null)
                CloseSession(true);
            base.OnFormClosing(e);
        }
    }
}
