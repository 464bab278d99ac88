using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using GalmeBex.Properties;

namespace GalmeBex
{
    /// <summary>
    /// Aktualizacja firmware CMB, sprawdzanie aktualizacji na serwerze, książka adresowa, ciąg
    /// inicjujący modemu, ustawienia zaawansowane i podgląd transmisji.
    /// </summary>
    public partial class Form1
    {
        /// <summary>Komenda strony firmware: 1028 bajtów z getReadyPage.</summary>
        private const string firmwarePageCommand = "FWP";
        private const string addressBookFile = "AddressBook.txt";
        private TextBox spyText;

        private void initUpgrade()
        {
            menuModem.Text = lng.Menus.SETTINGS.Modem;
            menuAdvance.Text = lng.Menus.SETTINGS.Advance;
            menuUpFirm.Text = lng.Menus.SETTINGS.UpFirm;
            menuUpFirmGSM.Text = lng.Menus.SETTINGS.UpFirmGSM;
            menuUpFirmGSM.Visible = Program.modemFirmwareUpgrade;
            menuUpGalmeBex.Text = lng.Menus.SETTINGS.UpGalmeBex;
            menuAutoUpdate.Text = lng.Menus.SETTINGS.AutomaticActualization;
            menuAutoUpdate.Checked = Settings.Default.AutoUpdate;
            menuTransmitSniff.Text = lng.Menus.HELP.TransmitSniff;
            lblModemInit.Text = lng.OtherForms.Modem.InitString;
            tbModemInit.Text = Settings.Default.ModemInit;
            groupAdvanced.Text = lng.OtherForms.AdvancedSettings.FormName;
            lblDelayTCP.Text = "delayTCP [ms]";
            nudDelayTCP.Value = Settings.Default.DelayTCP;
            lblUpdateURL.Text = lng.MessageBoxText.Labels.Actualization;
            tbUpdateURL.Text = Settings.Default.UpdateURL;
            groupAdrBook.Text = lng.OtherForms.AddressBook.FormName;
            foreach (string c in new string[] { lng.OtherForms.AddressBook.Name, lng.OtherForms.AddressBook.Number, lng.OtherForms.AddressBook.IP,
                lng.OtherForms.AddressBook.Port, lng.OtherForms.AddressBook.GPRSMode })
                gridAdrBook.Columns.Add(c, c);
            btnAdrUse.Text = lng.Buttons.UseToChecked;
            btnAdrSave.Text = lng.Buttons.Save;
            string book = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, addressBookFile);
            if (File.Exists(book))
                foreach (string line in File.ReadAllLines(book))
                    gridAdrBook.Rows.Add(line.Split(';'));
        }

        /// <summary>Ustawienia zaawansowane i ciąg modemu z kontrolek (zapisywane przy zamknięciu).</summary>
        private void applyAdvanced()
        {
            AdvancedSetting.delayTCP = (int)nudDelayTCP.Value;
            modemInit = tbModemInit.Text;
            Settings.Default.DelayTCP = AdvancedSetting.delayTCP;
            Settings.Default.ModemInit = modemInit;
            Settings.Default.UpdateURL = tbUpdateURL.Text;
            Settings.Default.AutoUpdate = menuAutoUpdate.Checked;
        }

        /// <summary>
        /// Wgrywa firmware z pliku .fvc: dekodowanie i MD5, wersja z pliku, strony (puste pomijane
        /// od 0.12.2), wysłanie strona po stronie, restart urządzenia. Zwraca wersję z pliku.
        /// </summary>
        public string UpgradeFirmware(string fileName)
        {
            if (link == null || !link.IsOpen) throw new Exception(lng.MessageBoxText.Errors.NoConnect);
            firmware.UpgradeDecodeString = firmware.deCodeFile(fileName);
            string version = firmware.getFirmwareVersion();
            uint pages = firmware.CreatePage();
            tsStatus.Text = lng.InfoForm.SendingFirmware;
            tsProgress.Maximum = (int)pages;
            uint sent = 0;
            for (int i = 0; sent < pages; i++)
            {
                byte[] page = firmware.getReadyPage(i);
                if (page == null) continue;
                request(firmwarePageCommand, page);
                tsProgress.Value = (int)++sent;
                Application.DoEvents();
            }
            ResetDevice();
            tsStatus.Text = lng.InfoForm.SendingFirmwareOK;
            return version;
        }

        /// <summary>
        /// Czyta upgrade\firmwareRelase.txt z adresu aktualizacji (1. wiersz: firmware CMB,
        /// 2. wiersz: program). Nowszy firmware niż w połączonym urządzeniu pobiera do
        /// upgrade\upgrade.fvc, nowszy program do upgrade\ (cmbup.gzip i program aktualizujący).
        /// Zwraca listę pobranych plików.
        /// </summary>
        public List<string> CheckUpdate()
        {
            applyAdvanced();
            List<string> got = new List<string>();
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, myStrings.DirectionName.Upgrade.TrimEnd('\\'));
            Directory.CreateDirectory(dir);
            using (WebClient web = new WebClient())
            {
                string[] release = web.DownloadString(url(myStrings.FileName.FirmwareRelase)).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (link != null && link.IsOpen && myLib.checkVersions(release[0].Trim(), FirmwareVer.Version) == 1)
                    got.Add(download(web, myStrings.FileName.UpgradeFVC, dir));
                if (release.Length > 1 && myLib.checkVersions(release[1].Trim(), Program.version) == 1)
                {
                    got.Add(download(web, myStrings.DirectionName.Upgrade + myStrings.FileName.UpgradeZIP, dir));
                    got.Add(download(web, myStrings.DirectionName.Upgrade + myStrings.FileName.UpgradeEXE, dir));
                }
            }
            return got;
        }

        private string url(string name)
        {
            return Settings.Default.UpdateURL + name.Replace('\\', '/');
        }

        private string download(WebClient web, string name, string dir)
        {
            string file = Path.Combine(dir, Path.GetFileName(name.Replace('\\', '/')));
            web.DownloadFile(url(name), file);
            return file;
        }

        /// <summary>Sprawdzenie aktualizacji z pytaniem o wgranie pobranego firmware.</summary>
        private void checkUpdateAsk(bool quiet)
        {
            List<string> got;
            try
            {
                got = CheckUpdate();
            }
            catch (Exception ex)
            {
                if (!quiet) MessageBoxEx.Show(lng.MessageBoxText.Info.NoConnectToServer + "\n" + ex.Message);
                return;
            }
            if (got.Count == 0)
            {
                if (!quiet) MessageBoxEx.Show(lng.MessageBoxText.Labels.Actualization + ": " + Program.version + ", " + FirmwareVer.Version);
                return;
            }
            foreach (string file in got)
            {
                if (file.EndsWith(".fvc"))
                {
                    if (MessageBox.Show(lng.MessageBoxText.Ask.NewFirmwareInServer, Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        run(() => MessageBoxEx.Show(lng.MessageBoxText.Info.FirmwareSendedOK + " " + UpgradeFirmware(file)));
                }
                else if (file.EndsWith(".exe"))
                    MessageBoxEx.Show(lng.MessageBoxText.Ask.NewProgramInServer + "\n" + file);
            }
        }

        /// <summary>Wiersze książki adresowej (nazwa;numer;IP;port;tryb) do pliku.</summary>
        public void SaveAddressBook()
        {
            List<string> lines = new List<string>();
            foreach (DataGridViewRow row in gridAdrBook.Rows)
            {
                if (row.IsNewRow) continue;
                string[] cells = new string[row.Cells.Count];
                for (int i = 0; i < cells.Length; i++) cells[i] = Convert.ToString(row.Cells[i].Value);
                lines.Add(string.Join(";", cells));
            }
            File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, addressBookFile), lines.ToArray());
        }

        /// <summary>Wpis książki do pól połączenia (numer: modem; bez numeru: IP GPRS).</summary>
        public void UseAddress(int row)
        {
            DataGridViewCellCollection c = gridAdrBook.Rows[row].Cells;
            if (Convert.ToString(c[1].Value) != "")
            {
                tbTel.Text = Convert.ToString(c[1].Value);
                rbModem.Checked = true;
            }
            else
            {
                tbIP.Text = Convert.ToString(c[2].Value);
                nudIPPort.Value = Convert.ToDecimal(c[3].Value);
                if (Convert.ToString(c[4].Value).ToUpper() == "UDP") rbUDP.Checked = true; else rbTCP.Checked = true;
            }
        }

        private void btnAdrUse_Click(object sender, EventArgs e)
        {
            if (gridAdrBook.CurrentRow != null && !gridAdrBook.CurrentRow.IsNewRow)
                run(() => UseAddress(gridAdrBook.CurrentRow.Index));
        }

        private void btnAdrSave_Click(object sender, EventArgs e)
        {
            run(SaveAddressBook);
        }

        private void menuModem_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabConnecting;
            tbModemInit.Focus();
        }

        private void menuAdvance_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabConnecting;
            nudDelayTCP.Focus();
        }

        private void menuUpFirm_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog d = new OpenFileDialog() { Filter = "*.fvc|*.fvc" })
                if (d.ShowDialog() == DialogResult.OK
                    && MessageBox.Show(lng.MessageBoxText.Ask.NewFirmware, Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    run(() => MessageBoxEx.Show(lng.MessageBoxText.Info.FirmwareSendedOK + " " + UpgradeFirmware(d.FileName)));
        }

        /// <summary>Moduł GSM aktualizuje się przez CMB-03 w trybie przezroczystym (tryb AT).</summary>
        private void menuUpFirmGSM_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(lng.MessageBoxText.Ask.NewFirmwareGSM, Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                run(() => { AtMode(true); MessageBoxEx.Show(lng.MessageBoxText.Info.UpgradeGSMModeOK); });
        }

        private void menuUpGalmeBex_Click(object sender, EventArgs e)
        {
            checkUpdateAsk(false);
        }

        private void menuAutoUpdate_Click(object sender, EventArgs e)
        {
            run(applyAdvanced);
        }

        /// <summary>Okno podglądu bajtów łącza (wysłane ">", odebrane "<").</summary>
        private void menuTransmitSniff_Click(object sender, EventArgs e)
        {
            if (spyText != null && !spyText.IsDisposed) return;
            Form spy = new Form() { Text = lng.Menus.HELP.TransmitSniff, Size = new System.Drawing.Size(600, 400) };
            spyText = new TextBox() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new System.Drawing.Font("Monospace", 8) };
            spy.Controls.Add(spyText);
            spy.Show(this);
        }

        private void link_Transmit(bool sent, byte[] data)
        {
            if (spyText == null || spyText.IsDisposed) return;
            spyText.AppendText((sent ? "> " : "< ") + BitConverter.ToString(data).Replace("-", " ") + Environment.NewLine);
        }
    }
}
