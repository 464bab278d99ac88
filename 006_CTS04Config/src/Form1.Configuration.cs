using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.GazModem;
using CTS04Config.Model;
using CTS04Config.Model.v14;
using CTS04Config.Properties;

namespace CTS04Config
{
    /// <summary>
    /// Strona "Konfiguracja": odczyt konfiguracji z urządzenia do ConfigurationV (wersja z tabliczki), wysłanie
    /// zaznaczonych poprawnych elementów, zapis i odczyt pliku .cts, konfiguracje na serwerze FTP
    /// </summary>
    public partial class Form1
    {
        private TabPage tabConfig;
        private ToolStrip tsConfig;

        internal ConfigurationV ConfigurationView { get; private set; }

        private void InitConfigurationPage()
        {
            tabConfig = new TabPage("Konfiguracja");
            tsConfig = new ToolStrip();
            tsConfig.Items.Add(new ToolStripButton(Resources.Pobierz, Resources._1384269585_arrow_refresh, (s, e) => ReadConfiguration()));
            tsConfig.Items.Add(new ToolStripButton(Resources.Wyślij, Resources._1391712384_play, (s, e) => SendConfiguration()));
            tsConfig.Items.Add(new ToolStripButton(Resources.Wczytaj, Resources._1328866806_folder_open, (s, e) => OpenConfigurationFile()));
            tsConfig.Items.Add(new ToolStripButton(Resources.Zapisz, Resources._1371659425_stock_save, (s, e) => SaveConfigurationFile()));
            tsConfig.Items.Add(new ToolStripButton(Resources.KonfiguracjaZFTP, Resources._1391712502_gnome_ftp, (s, e) => OpenConfigurationFTP()));
            tabConfig.Controls.Add(tsConfig);
            tabControl1.TabPages.Insert(0, tabConfig);
            tabControl1.SelectedIndex = 0;
            Load += (s, e) => { if (!string.IsNullOrEmpty(CfgToLoad)) LoadConfigurationFile(CfgToLoad); };
        }

        /// <summary>
        /// Konfiguracja (model i widoki) danej wersji; null, gdy wersji program nie obsługuje
        /// </summary>
        internal static IConfigurationCTS04V CreateConfiguration(string cfgVersion)
        {
            switch ((cfgVersion ?? "").Trim())
            {
                case "13": return new ConfigurationCTS04v13(new ConfigurationCTS04Modelv13());
                case "14": return new ConfigurationCTS04v14(new ConfigurationCTS04Modelv14());
                case "15": return new ConfigurationCTS04v15(new ConfigurationCTS04Modelv15());
                case "16": return new ConfigurationCTS04v16(new ConfigurationCTS04Modelv16());
                case "116": return new ConfigurationCTS04v116(new ConfigurationCTS04Modelv116());
            }
            return null;
        }

        /// <summary>
        /// Pokazuje nową konfigurację danej wersji; false (z komunikatem), gdy wersji program nie obsługuje
        /// </summary>
        private bool ShowConfiguration(string cfgVersion)
        {
            if (ConfigurationView != null && ConfigurationView.Configuration.Model.ConfigVersion == cfgVersion)
                return true;
            var cfg = CreateConfiguration(cfgVersion);
            if (cfg == null)
            {
                MessageBox.Show(this, Resources.NieprawidłowyFormatPliku + ": " + cfgVersion, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (ConfigurationView != null)
            {
                tabConfig.Controls.Remove(ConfigurationView);
                ConfigurationView.Dispose();
            }
            ConfigurationView = new ConfigurationV(cfg) { Dock = DockStyle.Fill };
            tabConfig.Controls.Add(ConfigurationView);
            ConfigurationView.BringToFront();
            return true;
        }

        private void ReadConfiguration()
        {
            var dev = Device;
            if (dev == null || dev.InfoTab == null)
            {
                MessageBox.Show(this, Resources.BrakOtwartegoPołączeniaZUrządzeniem, Resources.BrakPołączenia, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!ShowConfiguration(dev.InfoTab.CfgVersion))
                return;
            AppConstants.StopEvent.Reset();
            AppConstants.BusyService.StartBusy(new BusyCtrlv2(AppConstants.StopEvent, Resources.PobieranieDanychZUrządzenia));
            ThreadPool.QueueUserWorkItem(w =>
            {
                Exception error = null;
                var data = dev.ConfigurationReadAll(ex => error = ex, AppConstants.StopEvent);
                Invoke(new MethodInvoker(() =>
                {
                    AppConstants.BusyService.StopBusy();
                    if (data != null)
                        ConfigurationView.FillAllConfigurationElements(data, InitializeMode.Device);
                    else if (error != null)
                        Helpers.ShowExceptionMessage(this, error);
                    else if (!AppConstants.StopEvent.WaitOne(0))
                        MessageBox.Show(this, Resources.BrakOdpowiedziUrządzenia, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            });
        }

        /// <summary>
        /// Bloki EEPROM elementów konfiguracji: wszystkich albo tylko zaznaczonych i poprawnych
        /// </summary>
        internal static EEPROMData[] PreapareConfigurationData(IConfigurationCTS04V cfg, bool all)
        {
            var res = new List<EEPROMData>();
            foreach (var part in cfg.Model.ConfigurationParts)
                foreach (var item in cfg.Configuration.Where(w => part.RegistersMap.ContainsKey(w.ControlView.Config)))
                    if (all || (item.IsChecked && item.ControlView.Config.IsValid))
                        res.Add(new EEPROMData(part.ConfigurationType, part.RegistersMap[item.ControlView.Config], item.ControlView.Config.GetRawData()));
            return res.ToArray();
        }

        private void SendConfiguration()
        {
            var dev = Device;
            if (dev == null || ConfigurationView == null)
            {
                MessageBox.Show(this, Resources.BrakOtwartegoPołączeniaZUrządzeniem, Resources.BrakPołączenia, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var cfg = ConfigurationView.Configuration;
            var sent = cfg.Configuration.Where(w => w.IsChecked && w.ControlView.Config.IsValid).ToList();
            var data = PreapareConfigurationData(cfg, false);
            if (data.Length == 0)
            {
                MessageBox.Show(this, Resources.BrakDanych, Resources.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            AppConstants.BusyService.StartBusy(new BusyCtrlv2(AppConstants.StopEvent, Resources.Transmisja));
            ThreadPool.QueueUserWorkItem(w => dev.SendConfiguration(data, (ok, ex) => Invoke(new MethodInvoker(() =>
            {
                AppConstants.BusyService.StopBusy();
                if (ex != null)
                    Helpers.ShowExceptionMessage(this, ex);
                else if (!ok)
                    MessageBox.Show(this, Resources.OperacjaNieudana, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    foreach (var item in sent)
                    {
                        item.ControlView.Config.Send();
                        item.IsChecked = false;
                    }
                    MessageBox.Show(this, Resources.OperacjaUdana, Resources.Informacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }))));
        }

        private void OpenConfigurationFile()
        {
            using (var ofd = new OpenFileDialog { Title = Resources.WskażPlikZKonfiguracjąDoCTS04, Filter = Resources.FiltrKonfiguracjaCTS04 })
                if (ofd.ShowDialog(this) == DialogResult.OK)
                    LoadConfigurationFile(ofd.FileName);
        }

        /// <summary>
        /// Wczytuje plik .cts do konfiguracji jego wersji; wczytane elementy są zaznaczone do wysłania
        /// </summary>
        internal void LoadConfigurationFile(string path)
        {
            try
            {
                string cfgVer;
                EEPROMData[] data;
                using (var fs = File.OpenRead(path))
                    data = new FileConfigurationService(fs).Get(out cfgVer);
                if (!ShowConfiguration(cfgVer))
                    return;
                ConfigurationView.FillAllConfigurationElements(data, InitializeMode.File);
                lblPlate.Text = string.Format(Resources.ZaładowanoKonfigurację, Path.GetFileName(path));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Konfiguracje urządzeń z listy na serwerze FTP: wczytanie do strony konfiguracji (wersji urządzenia, gdy strony jeszcze nie ma), usunięcie
        /// </summary>
        private void OpenConfigurationFTP()
        {
            if (ConfigurationView == null && (Device == null || Device.InfoTab == null || !ShowConfiguration(Device.InfoTab.CfgVersion)))
            {
                MessageBox.Show(this, Resources.BrakOtwartegoPołączeniaZUrządzeniem, Resources.BrakPołączenia, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (var frm = new ConfigFTPUC(ConfigurationView))
                frm.ShowDialog(this);
        }

        private void SaveConfigurationFile()
        {
            if (ConfigurationView == null)
                return;
            using (var sfd = new SaveFileDialog { Filter = Resources.FiltrKonfiguracjaCTS04 })
            {
                if (sfd.ShowDialog(this) != DialogResult.OK)
                    return;
                var cfg = ConfigurationView.Configuration;
                using (var fs = File.Create(sfd.FileName))
                    new FileConfigurationService(fs, cfg.Model.ConfigVersion).Put(PreapareConfigurationData(cfg, true));
                MessageBox.Show(this, Resources.ZapisanoPlikZDanymi, Resources.OperacjaUdana, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
