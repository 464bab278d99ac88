using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GalmeBex
{
    /// <summary>
    /// Zakładki SETTING, HARMONOGRAM i SMS: odczyt ramek z urządzenia do kontrolek, zapis
    /// kontrolek do ramek i wysłanie zmienionych, zegar, zapis i odczyt konfiguracji z pliku.
    /// </summary>
    public partial class Form1
    {
        /// <summary>Ramka konfiguracji: komenda, ramka do wysłania, ramka odebrana, zmiana.</summary>
        private class FrameItem
        {
            public string Command;
            public Func<byte[]> Get;
            public Action<byte[]> Set;
            public Func<bool> Changed;
            public Func<int> Length;

            public FrameItem(string command, Func<byte[]> get, Action<byte[]> set, Func<bool> changed, Func<int> length)
            {
                Command = command; Get = get; Set = set; Changed = changed; Length = length;
            }
        }

        private static readonly FrameItem[] frames = new FrameItem[]
        {
            new FrameItem(GSM1.Command, () => GSM1.DataFrame, v => GSM1.DataFrame = v, () => GSM1._IsChanged, () => GSM1.FrameLength),
            new FrameItem(GSM2.Command, () => GSM2.DataFrame, v => GSM2.DataFrame = v, () => GSM2._IsChanged, () => GSM2.FrameLength),
            new FrameItem(RSGaz2.Command, () => RSGaz2.DataFrame, v => RSGaz2.DataFrame = v, () => RSGaz2._IsChanged, () => RSGaz2.FrameLength),
            new FrameItem(RTC.Command, () => RTC.DataFrame, v => RTC.DataFrame = v, () => RTC._IsChanged, () => RTC.FrameLength),
            new FrameItem(SheduleEnable.Command, () => SheduleEnable.DataFrame, v => SheduleEnable.DataFrame = v, () => SheduleEnable._IsChanged, () => SheduleEnable.FrameLength),
            new FrameItem(WeekSchedule.Command, () => WeekSchedule.DataFrame, v => WeekSchedule.DataFrame = v, () => WeekSchedule._IsChanged, () => WeekSchedule.FrameLength),
            new FrameItem(YearSchedule.Command, () => YearSchedule.DataFrame, v => YearSchedule.DataFrame = v, () => YearSchedule._IsChanged, () => YearSchedule.FrameLength),
            new FrameItem(FeteSchedule.Command, () => FeteSchedule.DataFrame, v => FeteSchedule.DataFrame = v, () => FeteSchedule._IsChanged, () => FeteSchedule.FrameLength),
            new FrameItem(NDaysSchedule.Command, () => NDaysSchedule.DataFrame, v => NDaysSchedule.DataFrame = v, () => NDaysSchedule._IsChanged, () => NDaysSchedule.FrameLength),
            new FrameItem(EveryNDaysSchedule.Command, () => EveryNDaysSchedule.DataFrame, v => EveryNDaysSchedule.DataFrame = v, () => EveryNDaysSchedule._IsChanged, () => EveryNDaysSchedule.FrameLength),
            new FrameItem(ConfigSMS.Command, () => ConfigSMS.DataFrame, v => ConfigSMS.DataFrame = v, () => ConfigSMS._IsChanged, () => ConfigSMS.FrameLength),
            new FrameItem(SMS.L1.Command, () => SMS.L1.DataFrame, v => SMS.L1.DataFrame = v, () => SMS.L1._IsChanged, () => SMS.FrameLength),
            new FrameItem(SMS.L2.Command, () => SMS.L2.DataFrame, v => SMS.L2.DataFrame = v, () => SMS.L2._IsChanged, () => SMS.FrameLength),
            new FrameItem(SMS.L3.Command, () => SMS.L3.DataFrame, v => SMS.L3.DataFrame = v, () => SMS.L3._IsChanged, () => SMS.FrameLength),
            new FrameItem(SMS.L4.Command, () => SMS.L4.DataFrame, v => SMS.L4.DataFrame = v, () => SMS.L4._IsChanged, () => SMS.FrameLength),
            new FrameItem(SMS.H1.Command, () => SMS.H1.DataFrame, v => SMS.H1.DataFrame = v, () => SMS.H1._IsChanged, () => SMS.FrameLength),
            new FrameItem(SMS.H2.Command, () => SMS.H2.DataFrame, v => SMS.H2.DataFrame = v, () => SMS.H2._IsChanged, () => SMS.FrameLength),
            new FrameItem(SMS.H3.Command, () => SMS.H3.DataFrame, v => SMS.H3.DataFrame = v, () => SMS.H3._IsChanged, () => SMS.FrameLength),
            new FrameItem(SMS.H4.Command, () => SMS.H4.DataFrame, v => SMS.H4.DataFrame = v, () => SMS.H4._IsChanged, () => SMS.FrameLength),
            new FrameItem(SMS.SSMS.Command, () => SMS.SSMS.DataFrame, v => SMS.SSMS.DataFrame = v, () => SMS.SSMS._IsChanged, () => SMS.FrameLength),
            new FrameItem(SMS.MSMS.Command, () => SMS.MSMS.DataFrame, v => SMS.MSMS.DataFrame = v, () => SMS.MSMS._IsChanged, () => SMS.FrameLength),
        };

        private TextBox[] smsTexts;

        private void initSettings()
        {
            lblRSBaud.Text = lng.Tabs.SETTING.RSGAZ.BaudRate;
            groupRSGaz.Text = lng.Tabs.SETTING.RSGAZ.GroupName;
            lblRSTimeout.Text = lng.Tabs.SETTING.RSGAZ.Timeout;
            lblRSPower.Text = lng.Tabs.SETTING.RSGAZ.RSGAZPowerMode;
            cbRSPower.Items.AddRange(new object[] { lng.Tabs.SETTING.RSGAZ.RSGAZPowerMode1, lng.Tabs.SETTING.RSGAZ.RSGAZPowerMode2, lng.Tabs.SETTING.RSGAZ.RSGAZPowerMode3 });
            groupRR.Text = lng.Tabs.SETTING.RRSET.GroupName;
            lblRR1.Text = lng.Tabs.SETTING.RRSET.Tel1;
            lblRR2.Text = lng.Tabs.SETTING.RRSET.Tel2;
            lblRR3.Text = lng.Tabs.SETTING.RRSET.Tel3;
            lblRR4.Text = lng.Tabs.SETTING.RRSET.Tel4;
            lblRR5.Text = lng.Tabs.SETTING.RRSET.Tel5;
            groupRC.Text = lng.Tabs.SETTING.RCSET.GroupName;
            lblRCTimeout.Text = lng.Tabs.SETTING.RCSET.Timeout;
            lblRCMode.Text = lng.Tabs.SETTING.RCSET.GPRSMode;
            lblRCPort.Text = lng.Tabs.SETTING.RCSET.GPRSPort;
            lblRCAfter.Text = lng.Tabs.SETTING.RCSET.AfterTransmitRestart;
            lblRCCycle.Text = lng.Tabs.SETTING.RCSET.CycleRestart;
            groupTCMB.Text = lng.Tabs.SETTING.TCMB.GroupName;
            lblTMode.Text = lng.Tabs.SETTING.TCMB.ChangeMode;
            cbTMode.Items.AddRange(new object[] { lng.Tabs.SETTING.TCMB.ChangeMode1, lng.Tabs.SETTING.TCMB.ChangeMode2, lng.Tabs.SETTING.TCMB.ChangeMode3, lng.Tabs.SETTING.TCMB.ChangeMode4 });
            btnClock.Text = lng.Tabs.SETTING.TCMB.Update;
            groupSIM.Text = lng.Tabs.SETTING.SIM.GroupName;
            lblSim1.Text = lng.Tabs.SETTING.SIM.TelNumber;
            lblSim2.Text = lng.Tabs.SETTING.SIM.PIN;
            lblSim3.Text = lng.Tabs.SETTING.SIM.APN;
            lblSim4.Text = lng.Tabs.SETTING.SIM.Login;
            lblSim5.Text = lng.Tabs.SETTING.SIM.Password;

            groupGsmSw.Text = lng.Tabs.HARMONOGRAM.GSM_SWITCHS.GroupName;
            chkGsmSoft.Text = lng.Tabs.HARMONOGRAM.GSM_SWITCHS.GSM_SW_SOFT;
            chkGsmHard.Text = lng.Tabs.HARMONOGRAM.GSM_SWITCHS.GSM_SW_HARD;
            groupActive.Text = lng.Tabs.HARMONOGRAM.ACTIVE_HARM.GroupName;
            chkWeek.Text = tpWeek.Text = lng.Tabs.HARMONOGRAM.ACTIVE_HARM.Weekly;
            chkYear.Text = tpYear.Text = lng.Tabs.HARMONOGRAM.ACTIVE_HARM.Yearly;
            chkExcl.Text = tpFete.Text = lng.Tabs.HARMONOGRAM.ACTIVE_HARM.Exclusions;
            chkWorkDay.Text = "Dni robocze";
            chkFreeDay.Text = "Dni wolne";
            chkFirstN.Text = lng.Tabs.HARMONOGRAM.ACTIVE_HARM.FirstWorkDays;
            chkEvery.Text = lng.Tabs.HARMONOGRAM.ACTIVE_HARM.Every;
            lblDaysFrom.Text = lng.Tabs.HARMONOGRAM.ACTIVE_HARM.DaysFrom;
            tpHours.Text = lng.OtherForms.HarmonogramDay.Hours;
            string[] days = { lng.Time.Days.D1, lng.Time.Days.D2, lng.Time.Days.D3, lng.Time.Days.D4, lng.Time.Days.D5, lng.Time.Days.D6, lng.Time.Days.D7 };
            string[] months = { lng.Time.Months.M1, lng.Time.Months.M2, lng.Time.Months.M3, lng.Time.Months.M4, lng.Time.Months.M5, lng.Time.Months.M6,
                lng.Time.Months.M7, lng.Time.Months.M8, lng.Time.Months.M9, lng.Time.Months.M10, lng.Time.Months.M11, lng.Time.Months.M12 };
            initGrid(gridWeek, days, 24, 0);
            initGrid(gridYear, months, 31, 1);
            initGrid(gridFete, months, 31, 1);
            initGrid(gridHours, new string[] { chkYear.Text, chkExcl.Text, chkFirstN.Text, chkEvery.Text }, 24, 0);

            tpSmsConfig.Text = lng.Tabs.SMS.SMSConfig.TabName;
            tpSmsText.Text = lng.Tabs.SMS.SMSText.TabName;
            groupSmsTel.Text = lng.Tabs.SMS.SMSConfig.NRTel.GroupName;
            lblSmsTel1.Text = lng.Tabs.SMS.SMSConfig.NRTel.Tel1;
            lblSmsTel2.Text = lng.Tabs.SMS.SMSConfig.NRTel.Tel2;
            lblSmsTel3.Text = lng.Tabs.SMS.SMSConfig.NRTel.Tel3;
            lblSmsTel4.Text = lng.Tabs.SMS.SMSConfig.NRTel.Tel4;
            initGrid(gridSmsFlags, new string[] { lblSmsTel1.Text, lblSmsTel2.Text, lblSmsTel3.Text, lblSmsTel4.Text }, 9, 0);
            string[] flags = { "L1", "H1", "L2", "H2", "L3", "H3", "L4", "H4", lng.Tabs.SMS.SMSConfig.Battery.Baterry };
            for (int i = 0; i < flags.Length; i++) gridSmsFlags.Columns[i].HeaderText = flags[i];
            chkOnline.Text = lng.Tabs.SMS.SMSConfig.InState.OnlineMode;
            for (int i = 0; i < 4; i++) inChecks()[i].Text = "IN" + (i + 1);
            groupLegend.Text = lng.Tabs.SMS.SMSConfig.Legendy.GroupName;
            lblLegend.Text = "L: " + lng.Tabs.SMS.SMSConfig.Legendy.OpenCon + ",  H: " + lng.Tabs.SMS.SMSConfig.Legendy.CloseCon
                + ",  " + flags[8] + ": " + lng.Tabs.SMS.SMSConfig.Legendy.BatteryLow + "\n" + chkOnline.Text + ": " + lng.Tabs.SMS.SMSConfig.Legendy.Online;
            smsTexts = new TextBox[] { tbSmsText0, tbSmsText1, tbSmsText2, tbSmsText3, tbSmsText4, tbSmsText5, tbSmsText6, tbSmsText7, tbSmsText8, tbSmsText9 };
            Label[] smsLabels = { lblSmsText0, lblSmsText1, lblSmsText2, lblSmsText3, lblSmsText4, lblSmsText5, lblSmsText6, lblSmsText7, lblSmsText8, lblSmsText9 };
            for (int i = 0; i < 8; i++)
                smsLabels[i].Text = "IN" + (i % 4 + 1) + ": " + (i < 4 ? lng.Tabs.SMS.SMSConfig.InState.Open : lng.Tabs.SMS.SMSConfig.InState.Close);
            smsLabels[8].Text = lng.Tabs.SMS.SMSText.LowBaterry;
            smsLabels[9].Text = lng.Tabs.SMS.SMSText.RemoteReset;
            tbSmsText9.MaxLength = SMS.MSMS.MSMSLength;
            menuReadSettings.Text = btnRead.Text = lng.Menus.MENU.ReadSettings;
            menuSaveToFile.Text = lng.Menus.MENU.SaveToFile;
            menuReadFromFile.Text = lng.Menus.MENU.ReadFromFile;
            btnSend.Text = lng.Buttons.Send;
        }

        private static void initGrid(DataGridView grid, string[] rows, int columns, int first)
        {
            for (int i = 0; i < columns; i++)
                grid.Columns.Add(new DataGridViewCheckBoxColumn() { HeaderText = (i + first).ToString(), Width = 22 });
            foreach (string r in rows)
                grid.Rows[grid.Rows.Add()].HeaderCell.Value = r;
        }

        private CheckBox[] inChecks()
        {
            return new CheckBox[] { chkIN1, chkIN2, chkIN3, chkIN4 };
        }

        private static bool cell(DataGridView grid, int row, int col)
        {
            return true.Equals(grid.Rows[row].Cells[col].Value);
        }

        /// <summary>Mapa godzin: bajt '1' lub '0' na każdą godzinę doby.</summary>
        private byte[] hoursFromGrid(DataGridView grid, int row)
        {
            byte[] map = new byte[24];
            for (int h = 0; h < 24; h++) map[h] = (byte)(cell(grid, row, h) ? '1' : '0');
            return map;
        }

        private static void hoursToGrid(DataGridView grid, int row, byte[] map)
        {
            for (int h = 0; h < 24; h++) grid.Rows[row].Cells[h].Value = map[h] == '1';
        }

        private static void monthsToGrid(DataGridView grid, string[] months)
        {
            for (int m = 0; m < 12; m++)
                for (int d = 0; d < 31; d++) grid.Rows[m].Cells[d].Value = months[m][d] == '1';
        }

        private static string[] monthsFromGrid(DataGridView grid)
        {
            string[] months = new string[12];
            for (int m = 0; m < 12; m++)
                for (int d = 0; d < 31; d++) months[m] += cell(grid, m, d) ? '1' : '0';
            return months;
        }

        /// <summary>Ramki (odebrane z urządzenia lub z pliku) do kontrolek.</summary>
        private void showSettings()
        {
            cbRSBaud.Text = RSGaz2.Baund;
            tbRSTimeout.Text = RSGaz2.timeOut;
            cbRSPower.SelectedIndex = Math.Max(0, Math.Min(2, RSGaz2.Power - 1));
            tbRR1.Text = GSM2.Tel1; tbRR2.Text = GSM2.Tel2; tbRR3.Text = GSM2.Tel3; tbRR4.Text = GSM2.Tel4; tbRR5.Text = GSM2.Tel5;
            tbRCTimeout.Text = GSM1.TOTCP;
            cbRCMode.SelectedIndex = GSM1.TCP_UDP ? 0 : 1;
            tbRCPort.Text = GSM1.Port;
            tbRCAfter.Text = GSM2.TOUTTR;
            tbRCCycle.Text = GSM2.TOUTCL;
            try { lblCmbTime.Text = RTC.DTime.ToString(); } catch { lblCmbTime.Text = ""; }
            cbTMode.SelectedIndex = RTC.MODE >= 1 && RTC.MODE <= 4 ? RTC.MODE - 1 : 0;
            tbSim1.Text = GSM2.OWNTel; tbSim2.Text = GSM1.PIN; tbSim3.Text = GSM1.APN; tbSim4.Text = GSM1.Login; tbSim5.Text = GSM1.Password;

            chkGsmSoft.Checked = SheduleEnable.GsmSW_Soft;
            chkGsmHard.Checked = SheduleEnable.GsmSW_Hard;
            chkWeek.Checked = SheduleEnable.Week;
            chkYear.Checked = SheduleEnable.Year;
            chkExcl.Checked = SheduleEnable.Exclusion;
            chkWorkDay.Checked = SheduleEnable.WorkDay;
            chkFreeDay.Checked = SheduleEnable.FreeDay;
            chkFirstN.Checked = SheduleEnable.FirstNDay;
            chkEvery.Checked = SheduleEnable.EveryNDay;
            byte[][] week = WeekSchedule.Days;
            for (int d = 0; d < 7; d++) hoursToGrid(gridWeek, d, week[d]);
            monthsToGrid(gridYear, YearSchedule.Months);
            monthsToGrid(gridFete, FeteSchedule.Months);
            hoursToGrid(gridHours, 0, YearSchedule.DayMap);
            hoursToGrid(gridHours, 1, FeteSchedule.DayMap);
            hoursToGrid(gridHours, 2, NDaysSchedule.DayMap);
            hoursToGrid(gridHours, 3, EveryNDaysSchedule.DayMap);
            int n;
            nudFirstN.Value = int.TryParse(NDaysSchedule.NDays, out n) ? Math.Min(n, 31) : 0;
            nudEveryN.Value = int.TryParse(EveryNDaysSchedule.NDays, out n) ? Math.Min(n, 99) : 0;
            dtpEvery.Value = EveryNDaysSchedule.Date;

            tbSmsTel1.Text = GSM1.TelSMS1; tbSmsTel2.Text = GSM1.TelSMS2; tbSmsTel3.Text = GSM1.TelSMS3; tbSmsTel4.Text = GSM1.TelSMS4;
            bool[][] f = {
                new bool[] { ConfigSMS.Tel1.L1, ConfigSMS.Tel1.H1, ConfigSMS.Tel1.L2, ConfigSMS.Tel1.H2, ConfigSMS.Tel1.L3, ConfigSMS.Tel1.H3, ConfigSMS.Tel1.L4, ConfigSMS.Tel1.H4, ConfigSMS.Tel1.LowPower },
                new bool[] { ConfigSMS.Tel2.L1, ConfigSMS.Tel2.H1, ConfigSMS.Tel2.L2, ConfigSMS.Tel2.H2, ConfigSMS.Tel2.L3, ConfigSMS.Tel2.H3, ConfigSMS.Tel2.L4, ConfigSMS.Tel2.H4, ConfigSMS.Tel2.LowPower },
                new bool[] { ConfigSMS.Tel3.L1, ConfigSMS.Tel3.H1, ConfigSMS.Tel3.L2, ConfigSMS.Tel3.H2, ConfigSMS.Tel3.L3, ConfigSMS.Tel3.H3, ConfigSMS.Tel3.L4, ConfigSMS.Tel3.H4, ConfigSMS.Tel3.LowPower },
                new bool[] { ConfigSMS.Tel4.L1, ConfigSMS.Tel4.H1, ConfigSMS.Tel4.L2, ConfigSMS.Tel4.H2, ConfigSMS.Tel4.L3, ConfigSMS.Tel4.H3, ConfigSMS.Tel4.L4, ConfigSMS.Tel4.H4, ConfigSMS.Tel4.LowPower } };
            for (int t = 0; t < 4; t++)
                for (int i = 0; i < 9; i++) gridSmsFlags.Rows[t].Cells[i].Value = f[t][i];
            chkOnline.Checked = ConfigSMS.Tel1.Mode;
            chkIN1.Checked = ConfigSMS.Tel1.IN1; chkIN2.Checked = ConfigSMS.Tel1.IN2; chkIN3.Checked = ConfigSMS.Tel1.IN3; chkIN4.Checked = ConfigSMS.Tel1.IN4;
            string[] texts = { SMS.L1.Text, SMS.L2.Text, SMS.L3.Text, SMS.L4.Text, SMS.H1.Text, SMS.H2.Text, SMS.H3.Text, SMS.H4.Text, SMS.SSMS.Text, SMS.MSMS.Text };
            for (int i = 0; i < texts.Length; i++) smsTexts[i].Text = texts[i];
        }

        /// <summary>
        /// Wszystkie pola z kontrolek do ramek wysyłanych (większość struktur nie kopiuje ramki
        /// odebranej do wysyłanej, więc ustawiane jest każde pole).
        /// </summary>
        private void applySettings()
        {
            gridWeek.EndEdit(); gridYear.EndEdit(); gridFete.EndEdit(); gridHours.EndEdit(); gridSmsFlags.EndEdit();
            RSGaz2.Baund = cbRSBaud.Text;
            RSGaz2.timeOut = tbRSTimeout.Text;
            RSGaz2.Power = cbRSPower.SelectedIndex + 1;
            GSM2.Tel1 = tbRR1.Text; GSM2.Tel2 = tbRR2.Text; GSM2.Tel3 = tbRR3.Text; GSM2.Tel4 = tbRR4.Text; GSM2.Tel5 = tbRR5.Text;
            GSM1.TOTCP = tbRCTimeout.Text;
            GSM1.TCP_UDP = cbRCMode.SelectedIndex == 0;
            GSM1.Port = tbRCPort.Text;
            GSM2.TOUTTR = tbRCAfter.Text;
            GSM2.TOUTCL = tbRCCycle.Text;
            GSM2.OWNTel = tbSim1.Text; GSM1.PIN = tbSim2.Text; GSM1.APN = tbSim3.Text; GSM1.Login = tbSim4.Text; GSM1.Password = tbSim5.Text;

            SheduleEnable.GsmSW_Soft = chkGsmSoft.Checked;
            SheduleEnable.GsmSW_Hard = chkGsmHard.Checked;
            SheduleEnable.Week = chkWeek.Checked;
            SheduleEnable.Year = chkYear.Checked;
            SheduleEnable.Exclusion = chkExcl.Checked;
            SheduleEnable.WorkDay = chkWorkDay.Checked;
            SheduleEnable.FreeDay = chkFreeDay.Checked;
            SheduleEnable.FirstNDay = chkFirstN.Checked;
            SheduleEnable.EveryNDay = chkEvery.Checked;
            byte[][] week = new byte[7][];
            for (int d = 0; d < 7; d++) week[d] = hoursFromGrid(gridWeek, d);
            WeekSchedule.Days = week;
            YearSchedule.Months = monthsFromGrid(gridYear);
            FeteSchedule.Months = monthsFromGrid(gridFete);
            YearSchedule.DayMap = hoursFromGrid(gridHours, 0);
            FeteSchedule.DayMap = hoursFromGrid(gridHours, 1);
            NDaysSchedule.DayMap = hoursFromGrid(gridHours, 2);
            EveryNDaysSchedule.DayMap = hoursFromGrid(gridHours, 3);
            NDaysSchedule.NDays = nudFirstN.Value.ToString("00");
            EveryNDaysSchedule.NDays = nudEveryN.Value.ToString("00");
            EveryNDaysSchedule.Date = dtpEvery.Value;

            GSM1.TelSMS1 = tbSmsTel1.Text; GSM1.TelSMS2 = tbSmsTel2.Text; GSM1.TelSMS3 = tbSmsTel3.Text; GSM1.TelSMS4 = tbSmsTel4.Text;
            Func<int, int, bool> c = (t, i) => cell(gridSmsFlags, t, i);
            ConfigSMS.Tel1.L1 = c(0, 0); ConfigSMS.Tel1.H1 = c(0, 1); ConfigSMS.Tel1.L2 = c(0, 2); ConfigSMS.Tel1.H2 = c(0, 3); ConfigSMS.Tel1.L3 = c(0, 4); ConfigSMS.Tel1.H3 = c(0, 5); ConfigSMS.Tel1.L4 = c(0, 6); ConfigSMS.Tel1.H4 = c(0, 7); ConfigSMS.Tel1.LowPower = c(0, 8);
            ConfigSMS.Tel2.L1 = c(1, 0); ConfigSMS.Tel2.H1 = c(1, 1); ConfigSMS.Tel2.L2 = c(1, 2); ConfigSMS.Tel2.H2 = c(1, 3); ConfigSMS.Tel2.L3 = c(1, 4); ConfigSMS.Tel2.H3 = c(1, 5); ConfigSMS.Tel2.L4 = c(1, 6); ConfigSMS.Tel2.H4 = c(1, 7); ConfigSMS.Tel2.LowPower = c(1, 8);
            ConfigSMS.Tel3.L1 = c(2, 0); ConfigSMS.Tel3.H1 = c(2, 1); ConfigSMS.Tel3.L2 = c(2, 2); ConfigSMS.Tel3.H2 = c(2, 3); ConfigSMS.Tel3.L3 = c(2, 4); ConfigSMS.Tel3.H3 = c(2, 5); ConfigSMS.Tel3.L4 = c(2, 6); ConfigSMS.Tel3.H4 = c(2, 7); ConfigSMS.Tel3.LowPower = c(2, 8);
            ConfigSMS.Tel4.L1 = c(3, 0); ConfigSMS.Tel4.H1 = c(3, 1); ConfigSMS.Tel4.L2 = c(3, 2); ConfigSMS.Tel4.H2 = c(3, 3); ConfigSMS.Tel4.L3 = c(3, 4); ConfigSMS.Tel4.H3 = c(3, 5); ConfigSMS.Tel4.L4 = c(3, 6); ConfigSMS.Tel4.H4 = c(3, 7); ConfigSMS.Tel4.LowPower = c(3, 8);
            ConfigSMS.Tel1.Mode = chkOnline.Checked;
            ConfigSMS.Tel1.IN1 = chkIN1.Checked; ConfigSMS.Tel1.IN2 = chkIN2.Checked; ConfigSMS.Tel1.IN3 = chkIN3.Checked; ConfigSMS.Tel1.IN4 = chkIN4.Checked;
            SMS.L1.Text = smsTexts[0].Text; SMS.L2.Text = smsTexts[1].Text; SMS.L3.Text = smsTexts[2].Text; SMS.L4.Text = smsTexts[3].Text;
            SMS.H1.Text = smsTexts[4].Text; SMS.H2.Text = smsTexts[5].Text; SMS.H3.Text = smsTexts[6].Text; SMS.H4.Text = smsTexts[7].Text;
            SMS.SSMS.Text = smsTexts[8].Text; SMS.MSMS.Text = smsTexts[9].Text;
        }

        /// <summary>Czyta z urządzenia ramkę każdej struktury i pokazuje je w kontrolkach.</summary>
        public void ReadSettings()
        {
            tsStatus.Text = lng.LOWBOX.TOOLSTRIP.RData;
            foreach (FrameItem f in frames)
                f.Set(request(f.Command, new byte[0]));
            AdvancedSetting.IsReadedInNoConnect = false;
            showSettings();
            tsStatus.Text = lng.LOWBOX.TOOLSTRIP.RDataOK;
        }

        /// <summary>
        /// Pola z kontrolek do ramek i wysłanie ramek zmienionych (po odczycie z pliku bez
        /// połączenia: wszystkich).
        /// </summary>
        public void WriteSettings()
        {
            applySettings();
            tsStatus.Text = lng.LOWBOX.TOOLSTRIP.SingData;
            foreach (FrameItem f in frames)
                if (f.Command != RTC.Command && (f.Changed() || AdvancedSetting.IsReadedInNoConnect))
                {
                    try { request(f.Command, f.Get()); }
                    catch { tsStatus.Text = lng.LOWBOX.TOOLSTRIP.SError; throw; }
                }
            AdvancedSetting.IsReadedInNoConnect = false;
            tsStatus.Text = lng.LOWBOX.TOOLSTRIP.SData;
        }

        /// <summary>
        /// Czas komputera (lub podany) i wybrany tryb zmiany czasu do zegara CMB; zegar jest
        /// wysyłany tylko tutaj, nie z pozostałymi ustawieniami.
        /// </summary>
        public void SetClock(DateTime time)
        {
            RTC.DataFrame = request(RTC.Command, new byte[0]);
            RTC.DTime = time;
            RTC.MODE = cbTMode.SelectedIndex + 1;
            request(RTC.Command, RTC.DataFrame);
            RTC.DataFrame = request(RTC.Command, new byte[0]);
            lblCmbTime.Text = RTC.DTime.ToString();
        }

        private byte[] request(string command, byte[] data)
        {
            if (link == null || !link.IsOpen) throw new Exception(lng.MessageBoxText.Errors.NoConnect);
            return link.Request(command, data);
        }

        /// <summary>Każda ramka jako wiersz "KOMENDA=bajty szesnastkowo".</summary>
        public void SaveToFile(string fileName)
        {
            applySettings();
            List<string> lines = new List<string>();
            foreach (FrameItem f in frames)
                lines.Add(f.Command + "=" + BitConverter.ToString(f.Get()).Replace("-", ""));
            File.WriteAllLines(fileName, lines.ToArray());
        }

        public void ReadFromFile(string fileName)
        {
            Dictionary<string, byte[]> read = new Dictionary<string, byte[]>();
            try
            {
                foreach (string line in File.ReadAllLines(fileName))
                {
                    string[] kv = line.Split('=');
                    byte[] data = new byte[kv[1].Length / 2];
                    for (int i = 0; i < data.Length; i++) data[i] = Convert.ToByte(kv[1].Substring(2 * i, 2), 16);
                    read[kv[0]] = data;
                }
                foreach (FrameItem f in frames)
                    if (read[f.Command].Length != f.Length()) throw new Exception();
            }
            catch
            {
                throw new Exception(lng.MessageBoxText.Errors.StructFromFileIncorrect);
            }
            foreach (FrameItem f in frames)
                f.Set(read[f.Command]);
            AdvancedSetting.IsReadedInNoConnect = true;
            showSettings();
        }

        private void menuReadSettings_Click(object sender, EventArgs e)
        {
            run(ReadSettings);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            run(WriteSettings);
        }

        private void btnClock_Click(object sender, EventArgs e)
        {
            run(() => SetClock(DateTime.Now));
        }

        private void menuSaveToFile_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog d = new SaveFileDialog())
                if (d.ShowDialog() == DialogResult.OK) run(() => SaveToFile(d.FileName));
        }

        private void menuReadFromFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog())
                if (d.ShowDialog() == DialogResult.OK) run(() => ReadFromFile(d.FileName));
        }
    }
}
