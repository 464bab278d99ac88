using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GalmeBex
{
    /// <summary>
    /// Zakładki ALARMS i DIAGNOSTIC (z terminalem AT), reset urządzenia, użytkownicy i hasła.
    /// </summary>
    public partial class Form1
    {
        /// <summary>Komenda trybu AT (dane '1' włącza, '0' wyłącza) i komenda AT do modułu GSM.</summary>
        private const string atModeCommand = "ATM", atCommand = "AT";
        private LogCollection alarms = new LogCollection();
        private Timer timerDiag = new Timer();

        private void initDevice()
        {
            btnAlarmsLast.Text = lng.Tabs.ALARMS.GetLast;
            btnAlarmsNew.Text = lng.Tabs.ALARMS.OnlyNew;
            btnAlarmsExport.Text = lng.Buttons.Export;
            btnAlarmsErase.Text = lng.Buttons.Erase;
            foreach (string c in new string[] { lng.Tabs.ALARMS.LP, lng.Tabs.ALARMS.Date, lng.Tabs.ALARMS.Event, lng.Tabs.ALARMS.Parameter,
                lng.Tabs.ALARMS.User, lng.Tabs.ALARMS.LogNo, lng.Tabs.ALARMS.Code })
                lvAlarms.Columns.Add(c, c == lng.Tabs.ALARMS.Event ? 220 : c == lng.Tabs.ALARMS.Date ? 140 : 80);
            btnDiagRead.Text = lng.Tabs.DIAGNOSTIC.Read;
            chkDiagPoll.Text = lng.Tabs.DIAGNOSTIC.ReadInterval;
            groupAT.Text = lng.Tabs.CMB03Terminal;
            groupAT.Visible = Program.atMode;
            btnAtOn.Text = lng.Buttons.ATModeOn;
            btnAtOff.Text = lng.Buttons.ATModeOff;
            btnAtSend.Text = lng.Buttons.Send;
            timerDiag.Tick += timerDiag_Tick;
            menuReset.Text = lng.Menus.MENU.ResetCMB;
            menuChangePass.Text = lng.Menus.SETTINGS.ChangePass;
            groupUsers.Text = lng.OtherForms.USER.FormName;
            chkUser1.Text = lng.OtherForms.USER.User1;
            chkUser2.Text = lng.OtherForms.USER.User2;
            chkUser3.Text = lng.OtherForms.USER.User3;
            chkUser4.Text = lng.OtherForms.USER.User4;
            btnPassChange.Text = lng.Buttons.PassChange;
        }

        /// <summary>Którzy użytkownicy istnieją (odpowiedź na USER przy logowaniu).</summary>
        private void showUsers()
        {
            chkUser1.Checked = true;
            chkUser2.Checked = USER.ReadUser.User2;
            chkUser3.Checked = USER.ReadUser.User3;
            chkUser4.Checked = USER.ReadUser.User4;
        }

        private string alarmsFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, myStrings.FileName.AlarmsFile); }
        }

        /// <summary>
        /// Czyta dziennik zdarzeń stronami po 16 wpisów (LGP) do wpisu LOGEND; z onlyNew tylko
        /// wpisy nowsze niż zapisane w pliku alarmów tego urządzenia. Nowe wpisy dopisuje do pliku.
        /// </summary>
        public void ReadAlarms(bool onlyNew)
        {
            tsStatus.Text = lng.LOWBOX.TOOLSTRIP.RAlarms;
            LogCollection stored = loadAlarms(alarmsFile);
            uint known = onlyNew && stored.Count > 0 ? stored[0].Counter : 0;
            LogCollection read = new LogCollection();
            bool end = false;
            for (int page = 0; !end; page++)
            {
                Logs.OffSet = page;
                Logs.Counter = Frame.Log.CountLogs;
                Logs.LogNr = known;
                byte[] reply = request(Logs.Command, Logs.DataFrame, Logs.GetLogsCommand);
                if (reply.Length != Frame.Log.LengthFrame - Frame.commandLength)
                    throw new Exception(lng.MessageBoxText.Errors.IncorrectData);
                for (int i = 0; i < Frame.Log.CountLogs && !end; i++)
                {
                    byte[] record = new byte[Log.length];
                    Array.Copy(reply, i * Log.length, record, 0, Log.length);
                    Log log = new Log();
                    log.DataByte = record;
                    end = log.IsNull || log.Counter <= known;
                    if (!end) read.Add(log);
                }
            }
            read.Sorted();
            stored.Add(read);
            stored.Sorted();
            saveAlarms(alarmsFile, stored);
            alarms = onlyNew ? read : stored;
            showAlarms();
            tsStatus.Text = lng.LOWBOX.TOOLSTRIP.RAlarmsOK;
        }

        private void showAlarms()
        {
            lvAlarms.Items.Clear();
            for (uint i = 0; i < alarms.Count; i++)
            {
                Log l = alarms[i];
                lvAlarms.Items.Add(new ListViewItem(new string[] { (i + 1).ToString(), l.DateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    lng.AlarmsString.Get(l.CodeLog), l.Parametr, l.User, l.Counter.ToString(), l.CodeLog }));
            }
        }

        /// <summary>Wiersz CSV: numer;data;zdarzenie;parametr;użytkownik;kod.</summary>
        private static void saveAlarms(string fileName, LogCollection logs)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            List<string> lines = new List<string>();
            for (uint i = 0; i < logs.Count; i++)
            {
                Log l = logs[i];
                lines.Add(l.Counter + ";" + l.DateTime.ToString("yyyy-MM-dd HH:mm:ss") + ";" + lng.AlarmsString.Get(l.CodeLog) + ";"
                    + l.Parametr + ";" + l.User + ";" + l.CodeLog);
            }
            File.WriteAllLines(fileName, lines.ToArray(), Encoding.UTF8);
        }

        private static LogCollection loadAlarms(string fileName)
        {
            LogCollection logs = new LogCollection();
            if (!File.Exists(fileName)) return logs;
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] f = line.Split(';');
                Log l = new Log();
                l.DataByte = new byte[Log.length];
                l.Counter = Convert.ToUInt32(f[0]);
                l.DateTime = DateTime.Parse(f[1]);
                l.Parametr = f[3];
                l.User = f[4];
                l.CodeLog = f[5];
                logs.Add(l);
            }
            logs.Sorted();
            return logs;
        }

        public void ExportAlarms(string fileName)
        {
            if (alarms.Count == 0) throw new Exception(lng.MessageBoxText.Info.NoAlarmsToSave);
            saveAlarms(fileName, alarms);
        }

        /// <summary>Kasuje dziennik zdarzeń w urządzeniu (RSTL).</summary>
        public void EraseAlarms()
        {
            request(ClearAlarms.Command, ClearAlarms.DataFrame);
            alarms = new LogCollection();
            showAlarms();
        }

        /// <summary>Odczyt DIAG i pokazanie wartości (napięcia przeliczone przez ConvAC).</summary>
        public void ReadDiagnostic()
        {
            Diagnostic.DataFrame = request(Diagnostic.Command, new byte[0]);
            string[] lines = {
                "Vzas: " + (Diagnostic.Voltage.Vzas * Diagnostic.ConvAC.VzasVbat).ToString("0.00") + " V (min " + (Diagnostic.Voltage.VzasMin * Diagnostic.ConvAC.VzasVbat).ToString("0.00") + " V)",
                "Vgsm: " + (Diagnostic.Voltage.Vgsm * Diagnostic.ConvAC.VzasVbat).ToString("0.00") + " V (min " + (Diagnostic.Voltage.VgsmMin * Diagnostic.ConvAC.VzasVbat).ToString("0.00") + " V)",
                "V1: " + (Diagnostic.Voltage.V1 * Diagnostic.ConvAC.V1V3).ToString("0.00") + " V, V3: " + (Diagnostic.Voltage.V3 * Diagnostic.ConvAC.V1V3).ToString("0.00") + " V",
                "Irs: " + (Diagnostic.Irs_gaz * 1000).ToString("0.0") + " mA",
                "VIdent: " + (Diagnostic.Voltage.VIdent * Diagnostic.ConvAC.VIdent).ToString("0.000") + " V, Vpb: " + (Diagnostic.Voltage.Vpb * Diagnostic.ConvAC.Vpb).ToString("0.00") + " V",
                "Temp: " + Diagnostic.Temp + " °C",
                lng.Tabs.SMS.SMSConfig.Battery.Baterry + ": " + Diagnostic.Battery + " %",
                "CSQ: " + Diagnostic.CSQ,
                "IP: " + Diagnostic.AdressIP,
                "IN1..IN4: " + bit(Diagnostic.State.IN1) + bit(Diagnostic.State.IN2) + bit(Diagnostic.State.IN3) + bit(Diagnostic.State.IN4),
                "USB: " + Diagnostic.State.USBDetect + ", sleep " + Diagnostic.State.USBSleep + ", RTS " + Diagnostic.State.USB_RTS,
                "SMS IN1..IN4: " + Diagnostic.SMS.IN1 + ", " + Diagnostic.SMS.IN2 + ", " + Diagnostic.SMS.IN3 + ", " + Diagnostic.SMS.IN4 + "; buffer " + Diagnostic.SMS.inBuffor,
                "GSM: " + Diagnostic.GSM.Time + " s, GPRS " + Diagnostic.GSM.GPRSTime + ", CSD " + Diagnostic.GSM.CSDTime + ", server fails " + Diagnostic.GSM.ServerFail + ", GPRS starts " + Diagnostic.GSM.GPRSStart,
                "SVM: " + Diagnostic.SVM,
            };
            tbDiag.Text = string.Join(Environment.NewLine, lines);
        }

        private static string bit(bool b)
        {
            return b ? "1" : "0";
        }

        /// <summary>Krótki odczyt DGL (co zadany czas).</summary>
        public void ReadDiagLight()
        {
            DIAGLight.DataFrame = request(DIAGLight.Command, new byte[0]);
            string[] power = { lng.Tabs.DIAGNOSTIC.VOLTAGES.NoInfo, lng.Tabs.DIAGNOSTIC.VOLTAGES.Alc, lng.Tabs.DIAGNOSTIC.VOLTAGES.Lion,
                lng.Tabs.DIAGNOSTIC.VOLTAGES.P220Von, lng.Tabs.DIAGNOSTIC.VOLTAGES.P220vonoff, lng.Tabs.DIAGNOSTIC.VOLTAGES.P220voffoff };
            lblDgl.Text = "Temp: " + DIAGLight.Temp + " °C, " + lng.Tabs.SMS.SMSConfig.Battery.Baterry + ": " + DIAGLight.Battery + " %, CSQ: " + DIAGLight.CSQ + ", "
                + (DIAGLight.PowerInfo < power.Length ? power[DIAGLight.PowerInfo] : lng.Tabs.DIAGNOSTIC.VOLTAGES.Unknow);
        }

        /// <summary>Tryb AT: komendy do modułu GSM przez CMB-03.</summary>
        public void AtMode(bool on)
        {
            request(atModeCommand, new byte[] { (byte)(on ? '1' : '0') });
        }

        public string SendAt(string command)
        {
            string answer = Encoding.ASCII.GetString(request(atCommand, Encoding.ASCII.GetBytes(command)));
            tbAtOut.AppendText("> " + command + Environment.NewLine + answer + Environment.NewLine);
            return answer;
        }

        /// <summary>Restart urządzenia (RST); połączenie się kończy.</summary>
        public void ResetDevice()
        {
            try
            {
                request(Reset.Command, Reset.DataFrame);
            }
            finally
            {
                link.Close();
                setConnected(false);
            }
        }

        /// <summary>Nowe hasła użytkowników (NUSR); puste pole zostawia hasło bez zmiany.</summary>
        public void ChangePasswords()
        {
            USER.NewUser.U1Pass = tbUPass1.Text;
            USER.NewUser.U2Pass = tbUPass2.Text;
            USER.NewUser.U3Pass = tbUPass3.Text;
            USER.NewUser.U4Pass = tbUPass4.Text;
            request(USER.NewUser.Command, USER.NewUser.DataFrame);
            tbUPass1.Text = tbUPass2.Text = tbUPass3.Text = tbUPass4.Text = "";
            USER.ReadUser.DataFrame = request(USER.Command, new byte[0]);
            showUsers();
        }

        private byte[] request(string command, byte[] data, string replyCommand)
        {
            if (link == null || !link.IsOpen) throw new Exception(lng.MessageBoxText.Errors.NoConnect);
            return link.Request(command, data, replyCommand);
        }

        private void btnAlarmsLast_Click(object sender, EventArgs e)
        {
            run(() => ReadAlarms(false));
        }

        private void btnAlarmsNew_Click(object sender, EventArgs e)
        {
            run(() => ReadAlarms(true));
        }

        private void btnAlarmsExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog d = new SaveFileDialog() { Filter = "CSV|*.csv" })
                if (d.ShowDialog() == DialogResult.OK) run(() => ExportAlarms(d.FileName));
        }

        private void btnAlarmsErase_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(lng.MessageBoxText.Ask.DeleteAlarms, Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                run(EraseAlarms);
        }

        private void btnDiagRead_Click(object sender, EventArgs e)
        {
            run(ReadDiagnostic);
        }

        private void chkDiagPoll_CheckedChanged(object sender, EventArgs e)
        {
            timerDiag.Interval = (int)nudDiagInterval.Value * 1000;
            timerDiag.Enabled = chkDiagPoll.Checked;
        }

        private void timerDiag_Tick(object sender, EventArgs e)
        {
            try
            {
                ReadDiagLight();
            }
            catch (Exception ex)
            {
                chkDiagPoll.Checked = false;
                MessageBoxEx.Show(ex.Message);
            }
        }

        private void btnAtOn_Click(object sender, EventArgs e)
        {
            run(() => AtMode(true));
        }

        private void btnAtOff_Click(object sender, EventArgs e)
        {
            run(() => AtMode(false));
        }

        private void btnAtSend_Click(object sender, EventArgs e)
        {
            run(() => SendAt(tbAtCmd.Text));
        }

        private void menuReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(lng.MessageBoxText.Ask.DisconnectAfterRestart, Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                run(ResetDevice);
        }

        private void menuChangePass_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabSetting;
            tbUPass1.Focus();
        }

        private void btnPassChange_Click(object sender, EventArgs e)
        {
            run(ChangePasswords);
        }
    }
}
