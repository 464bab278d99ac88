/*
 * Dialog that browses configuration files kept on an FTP server, one folder per device, and either
 * loads a chosen file into the ConfigurationV given to the constructor or deletes it from the
 * server. InitData builds the tree from AppConstants.Configuration (device list, address, user,
 * password). Read, double-click and Remove all act on the URL in the Tag of the selected node.
 * Loading downloads the bytes, may reset every item to defaults, then parses the bytes through
 * FileConfigurationService and hands the result to FillAllConfigurationElements. Deleting rebuilds
 * the tree from the server before it reports the FTP status.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;
using EvmeLix;
using CTS04Config.Model;
using CTS04Config.Properties;
using System.Net;
using CTS04;

namespace CTS04Config
{
    public partial class ConfigFTPUC : Form
    {
        /// <summary>
        /// Configuration that Read fills in place; it comes from the caller and is not replaced or
        /// disposed here.
        /// </summary>
        private ConfigurationV cfgToFill = null;

        public ConfigFTPUC(ConfigurationV cfg)
        {
            InitializeComponent();
            btnRead.Text = Resources.Wczytaj; btnRefresh.Text = Resources.Odśwież; btnRemove.Text = Resources.Usuń;
            Text = Resources.KonfiguracjaZFTP;
            btnRead.Text = Resources.Wczytaj; btnRefresh.Text = Resources.Odśwież; btnRemove.Text = Resources.Usuń;
            Text = Resources.KonfiguracjaZFTP;
            cfgToFill = cfg;
            // The tree is filled while the dialog is constructed, so opening it already lists the
            // FTP folder of every device.
            InitData();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// Rebuilds the tree with one root per non-blank device name. Device roots have no Tag, so
        /// Read and Remove ignore them. Only file nodes carry a URL: the device folder and the
        /// file name (the listing gives the name alone or with the folder, as the server lists).
        /// </summary>
        public void InitData()
        {
            tvCfg.Nodes.Clear();
            foreach (var s in AppConstants.Configuration.DeviceListStr)
            {
                if (!string.IsNullOrEmpty(s.Trim()))
                {
                    var e = new TreeNode(s);
                    if (!AppConstants.Configuration.FTPAddress.ToLower().StartsWith("ftp://"))
                        AppConstants.Configuration.FTPAddress = "ftp://" + AppConstants.Configuration.FTPAddress;
                    // One listing per device folder: the address, then "/", then the trimmed
                    // device name, using the configured user and password.
                    var files = FTPHelpers.ListFtpDir(AppConstants.Configuration.FTPAddress + "/" + s.Trim(),
                        new NetworkCredential(AppConstants.Configuration.FTPUser,
                            AppConstants.Configuration.FTPPass));
                    // Two passes put pending .cts04 files ahead of .cts files under each device. A
                    // name ending in .cts04 does not end in .cts, so no file lands in both groups.
                    // Pending files all share one label and differ only by Tag.
                    foreach (var file in files)
                    {
                        if (file.EndsWith(".cts04"))
                        {
                            var ev = new TreeNode(Resources.DaneOczekująceNieZostałyJeszczeWgrane);
                            ev.Tag = AppConstants.Configuration.FTPAddress + "/" + s.Trim() + "/" + System.IO.Path.GetFileName(file);
                            e.Nodes.Add(ev);
                        }
                    }
                    foreach (var file in files)
                    {
                        if (file.EndsWith(".cts"))
                        {
                            var ev = new TreeNode(System.IO.Path.GetFileName(file));
                            ev.Tag = AppConstants.Configuration.FTPAddress + "/" + s.Trim() + "/" + System.IO.Path.GetFileName(file);
                            e.Nodes.Add(ev);
                        }
                    }
                    // The device root is added even when no file matched, so every non-blank
                    // device shows up.
                    tvCfg.Nodes.Add(e);
                }
            }
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadData();
        }

        private void ReadData()
        {
            var p = tvCfg.SelectedNode;
            if (p != null)
            {
                var url = p.Tag as string;

                if (url != null)
                {
                    // The download happens before the question, so it also runs when the user then
                    // picks Cancel.
                    var fil = FTPHelpers.DownloadFTPFile(url,
                        new NetworkCredential(AppConstants.Configuration.FTPUser,
                            AppConstants.Configuration.FTPPass));
                    var answer = MessageBox.Show(this, Resources.CzyWyczyścićKonfiguracjęPrzedWczytaniemPliku,
                        "",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                    if (answer == DialogResult.Cancel)
                        return;
                    // Yes resets every configuration item to its default before the file is
                    // applied; No applies the file over the current values.
                    if (answer == DialogResult.Yes)
                    {
                        foreach (var i in cfgToFill.Configuration.Configuration)
                        {
                            i.ControlView.Config.SetDefaultValue();
                        }
                    }
                    using (var m1 = new System.IO.MemoryStream(fil))
                    {
                        string Model;
                        // The model name returned by Get is not used here; only the parsed
                        // configuration is passed on, with InitializeMode.File.
                        var m = ((IConfigurationService)new FileConfigurationService(m1))
                            .Get(out Model);
                        cfgToFill.FillAllConfigurationElements(m, InitializeMode.File);
                    }
                    MessageBox.Show(this, string.Format(Resources.ZaładowanoKonfigurację, url), Resources.OperacjaUdana,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
        }

        private void tvCfg_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            ReadData();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            var p = tvCfg.SelectedNode;
            if (p != null)
            {
                var url = p.Tag as string;

                if (url != null)
                {

                    var status = FTPHelpers.DeleteFTPFile(url,
                        new NetworkCredential(AppConstants.Configuration.FTPUser,
                            AppConstants.Configuration.FTPPass));
                    // The tree is rebuilt before the result is shown, whatever the status, so the
                    // selection is lost.
                    InitData();
                    var response = status;
                    // Only FileActionOK counts as success; any other status code is shown by name
                    // along with the URL.
                    if (response == FtpStatusCode.FileActionOK)
                    {
                        MessageBox.Show(this, string.Format(Resources.PlikZostałUsunięty, url), Resources.OperacjaZakończona,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, string.Format(Resources.BłądPlikNieZostałUsunięty, response.ToString(), url),
                            Resources.OperacjaZakończona,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }
    }
}
