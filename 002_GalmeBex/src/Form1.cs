using System;
using System.Net;
using System.Windows.Forms;

namespace GalmeBex
{
    /// <summary>
    /// Główne okno PrineNex-03: połączenie z CMB-03 i zakładki ustawień urządzenia.
    /// </summary>
    public partial class Form1 : Form
    {
        private CmbLink link;
        private string modemInit;

        public Form1()
        {
            InitializeComponent();
            lng.Load();
            setTexts();
            initSettings();
            initDevice();
            initUpgrade();
            cbBaud.SelectedItem = "9600";
            cbUser.SelectedIndex = 0;
            cbPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            rbNone.Checked = true;
            tbIP.Text = "127.0.0.1";
            // ustawienia z linii poleceń (Program.StartInit)
            if (Program.StartInit.Mode == 1)
            {
                tbIP.Text = Program.StartInit.IP.ToString();
                nudIPPort.Value = Program.StartInit.Port;
                if (Program.StartInit.GPRSTCPMode) rbTCP.Checked = true; else rbUDP.Checked = true;
            }
            else if (Program.StartInit.Mode == 2)
            {
                tbTel.Text = Program.StartInit.NRTel;
                rbModem.Checked = true;
            }
            if (Program.passwordWrite)
            {
                cbUser.SelectedItem = Program.StartInit.User;
                tbPass.Text = Program.StartInit.Pass;
            }
            setConnected(false);
        }

        private void setTexts()
        {
            Text = Program.progName + " " + Program.version;
            menuMenu.Text = lng.Menus.MENU.ThisName;
            menuSettings.Text = lng.Menus.SETTINGS.ThisName;
            menuHelp.Text = lng.Menus.HELP.ThisName;
            menuAbout.Text = lng.Menus.HELP.About;
            tabConnecting.Text = lng.Tabs.CONNECTING.TabName;
            tabSetting.Text = lng.Tabs.SETTING.TabName;
            tabHarmonogram.Text = lng.Tabs.HARMONOGRAM.TabName;
            tabSMS.Text = lng.Tabs.SMS.TabName;
            tabAlarms.Text = lng.Tabs.ALARMS.TabName;
            tabDiagnostic.Text = lng.Tabs.DIAGNOSTIC.TabName;
            groupCom.Text = lng.Tabs.CONNECTING.COM.GroupName;
            rbNone.Text = lng.Tabs.CONNECTING.COM.None;
            rbLocal.Text = lng.Tabs.CONNECTING.COM.LocalConnection;
            rbModem.Text = lng.Tabs.CONNECTING.COM.NrTel;
            rbTCP.Text = lng.Tabs.CONNECTING.CONNECTIONMODE.TCP;
            rbUDP.Text = lng.Tabs.CONNECTING.CONNECTIONMODE.UDP;
            lblPort.Text = lng.Tabs.CONNECTING.COM.Port;
            lblBaud.Text = lng.Tabs.CONNECTING.COM.BaudRate;
            lblTimeout.Text = lng.Tabs.CONNECTING.COM.Timeout;
            chkRTS.Text = lng.Tabs.CONNECTING.COM.RTSActive;
            chkDTR.Text = lng.Tabs.CONNECTING.COM.DTRActive;
            lblTel.Text = lng.Tabs.CONNECTING.COM.NrTel;
            lblIP.Text = lng.OtherForms.AddressBook.IP;
            lblIPPort.Text = lng.OtherForms.AddressBook.Port;
            groupVerify.Text = lng.Tabs.CONNECTING.VERIFY.GroupName;
            lblUser.Text = lng.Tabs.CONNECTING.VERIFY.User;
            lblPass.Text = lng.Tabs.CONNECTING.VERIFY.Password;
            chkGuest.Text = lng.Tabs.CONNECTING.VERIFY.Guest;
            groupILab.Text = lng.Tabs.CONNECTING.I_LAB.GroupName;
            lblFirmware.Text = lng.Tabs.CONNECTING.I_LAB.Firmware;
            lblImpl.Text = lng.Tabs.CONNECTING.I_LAB.Implement;
            lblSerial.Text = lng.Tabs.CONNECTING.I_LAB.Serial;
            lblYear.Text = lng.Tabs.CONNECTING.I_LAB.Year;
            btnConnect.Text = lng.Buttons.Connect;
            btnDisconnect.Text = lng.Buttons.DisConnect;
            tsPC.Text = lng.LOWBOX.Pc;
            tsCMB.Text = lng.LOWBOX.Cmb;
        }

        private void setConnected(bool connected)
        {
            btnConnect.Enabled = !connected;
            btnDisconnect.Enabled = connected;
            groupCom.Enabled = !connected;
            groupVerify.Enabled = !connected;
            tsStatus.Text = connected ? lng.LOWBOX.TOOLSTRIP.Conn : lng.LOWBOX.TOOLSTRIP.Disc;
        }

        /// <summary>Wykonuje operację i pokazuje jej błąd w oknie komunikatu.</summary>
        private void run(Action action)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Otwiera wybrane łącze, loguje użytkownika (USER) i czyta wersję urządzenia (FVER).
        /// </summary>
        public void Connect()
        {
            applyAdvanced();
            link = new CmbLink();
            link.Transmit += link_Transmit;
            link.TimeOut = (int)nudTimeout.Value * 1000;
            tsStatus.Text = lng.LOWBOX.TOOLSTRIP.Conning;
            try
            {
                if (rbLocal.Checked || rbModem.Checked)
                {
                    link.OpenSerial(cbPort.Text, Convert.ToInt32(cbBaud.Text), chkRTS.Checked, chkDTR.Checked);
                    if (rbModem.Checked) link.Dial(modemInit, tbTel.Text);
                }
                else if (rbTCP.Checked || rbUDP.Checked)
                {
                    IPAddress ip;
                    if (!IPAddress.TryParse(tbIP.Text, out ip)) throw new Exception(lng.MessageBoxText.Errors.IncorrectData);
                    if (rbTCP.Checked) link.OpenTcp(ip, (int)nudIPPort.Value);
                    else link.OpenUdp(ip, (int)nudIPPort.Value);
                }
                else throw new Exception(lng.MessageBoxText.Errors.NoConnect);

                USER.Num = chkGuest.Checked ? 0 : Convert.ToInt32(cbUser.Text);
                USER.Password = chkGuest.Checked ? "" : tbPass.Text;
                try
                {
                    USER.ReadUser.DataFrame = link.Request(USER.Command, USER.DataFrame);
                }
                catch (Exception ex)
                {
                    throw new Exception(lng.MessageBoxText.Errors.LoginError + "\n" + ex.Message);
                }
                FirmwareVer.DataFrame = link.Request(FirmwareVer.Command, new byte[0]);
                showUsers();
            }
            catch
            {
                link.Close();
                setConnected(false);
                throw;
            }
            lblFirmwareV.Text = FirmwareVer.Version;
            lblImplV.Text = FirmwareVer.Prefix;
            lblSerialV.Text = FirmwareVer.Number;
            lblYearV.Text = FirmwareVer.Year;
            setConnected(true);
            if (FirmwareVer.StructVersionID != Program.structVersionID)
                MessageBoxEx.Show(lng.MessageBoxText.Info.OldStructVer);
        }

        /// <summary>Kończy sesję (DCON) i zamyka łącze.</summary>
        public void Disconnect()
        {
            if (link == null) return;
            try
            {
                if (link.IsOpen) link.Request(DCON.Command, DCON.DataFrame);
            }
            finally
            {
                link.Close();
                setConnected(false);
            }
        }

        private void mode_CheckedChanged(object sender, EventArgs e)
        {
            cbPort.Enabled = cbBaud.Enabled = chkRTS.Enabled = chkDTR.Enabled = rbLocal.Checked || rbModem.Checked;
            tbTel.Enabled = rbModem.Checked;
            tbIP.Enabled = nudIPPort.Enabled = rbTCP.Checked || rbUDP.Checked;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            run(Connect);
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            run(Disconnect);
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            if (Program.autoConnect) run(Connect);
            if (Properties.Settings.Default.AutoUpdate) checkUpdateAsk(true);
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            try { Disconnect(); } catch { }
            applyAdvanced();
            Properties.Settings.Default.Save();
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show(lng.Licence, Text);
        }
    }
}
