/*
 * Lets the user pick a CTS04 configuration file and an encrypted firmware archive, turns them into
 * one byte payload and delivers it in one of three ways: saved to a chosen file, written as
 * config.cts04 into a per-device folder tree, or uploaded to the FTP server under each device's
 * folder. All three delivery handlers build the payload the same way, with the raw config bytes
 * first and then the firmware frames that PreapareFTP joins. The FTP upload runs on thread-pool
 * threads, one work item per non-empty entry of AppConstants.Configuration.DeviceListStr. It
 * shares AppConstants.StopEvent with the busy indicator, so the UI is released when the last
 * worker ends. SendToFtp merges the new payload with any config.cts04 already on the server
 * instead of replacing it outright.
 */
namespace CTS04Config
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;
    using EvmeLix;
    using EvmeLix.GazModem;
    using CTS04Config.Firmware;
    using CTS04Config.Properties;
    using FTP;
    using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// User control with two tabs: the first holds the file choices and the action buttons, the
    /// second hosts ftpSettingsUC1.
    /// </summary>
    public class FtpUC : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Designer container; it owns imageList1 and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.TextBox txtConfig;
        private System.Windows.Forms.TextBox txtFirmware;
        private System.Windows.Forms.Button btnChooseCFG;
        private System.Windows.Forms.Button btnFirmware;
        private System.Windows.Forms.Button btnGenerateFTPfile;
        /// <summary>
        /// When ticked, the file in txtConfig goes at the front of the payload; it also enables
        /// btnChooseCFG through the binding set in the constructor.
        /// </summary>
        private System.Windows.Forms.CheckBox chckCFG;
        /// <summary>
        /// When ticked, the archive in txtFirmware is converted and appended after any config
        /// bytes; it also enables btnFirmware.
        /// </summary>
        private System.Windows.Forms.CheckBox chckFTP;
        private Label label6;
        /// <summary>
        /// Shows the version read from the chosen firmware archive, and is cleared when an archive
        /// fails validation.
        /// </summary>
        private Label lblVer;
        private System.Windows.Forms.TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage3;
        /// <summary>
        /// Disabled for the whole FTP upload and re-enabled on the UI thread once all workers have
        /// finished or the background work fails.
        /// </summary>
        private FtpSettingsUC ftpSettingsUC1;
        private ImageList imageList1;
        private System.Windows.Forms.Button btnSendFtp;
        private Button btnLocal;


        #region Konstruktor i inicjalizacja komponentów
        /// <summary>
        /// Builds the designer layout first, then sets the visible captions from Resources, so they
        /// follow the resource set and not designer literals.
        /// </summary>
        public FtpUC()
        {
            this.InitializeComponent();
            this.btnChooseCFG.Text = "...";
            this.btnFirmware.Text = "...";

            this.btnGenerateFTPfile.Text = Resources.PrzygotujPlikDoRęcznegoWysłania;
            this.chckCFG.Text = Resources.PlikZKonfiguracją;
            this.chckFTP.Text = Resources.PlikZOprogramowaniem;
            this.label6.Text = Resources.Wersja2;
            this.tabPage1.Text = Resources.PrzygotowaniePliku;
            this.btnSendFtp.Text = Resources.WyślijNaFTP;

            this.tabPage3.Text = Resources.UstawieniaFTP;

            this.btnGenerateFTPfile.Text = Resources.PrzygotujPlikDoRęcznegoWysłania;
            this.chckCFG.Text = Resources.PlikZKonfiguracją;
            this.chckFTP.Text = Resources.PlikZOprogramowaniem;
            this.label6.Text = Resources.Wersja2;
            this.tabPage1.Text = Resources.PrzygotowaniePliku;
            this.btnSendFtp.Text = Resources.WyślijNaFTP;

            this.tabPage3.Text = Resources.UstawieniaFTP;

            // The browse buttons are enabled only while their checkbox is ticked. Never: a button
            // disabled while a dialog or the upload runs is not written back into its box.
            this.btnChooseCFG.DataBindings.Add("Enabled", this.chckCFG, "Checked", false, DataSourceUpdateMode.Never);
            this.btnFirmware.DataBindings.Add("Enabled", this.chckFTP, "Checked", false, DataSourceUpdateMode.Never);
        }

        /// <summary>
        /// Only fills txtConfig; the file is not read until a payload is built, and a file missing
        /// at that point is skipped without a message. Cancelling keeps the previous path.
        /// </summary>
        private void btnChooseCFG_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = Resources.WskażPlikZKonfiguracjąDoCTS04;
            ofd.Filter = Resources.FiltrKonfiguracjaCTS04;
            ofd.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtConfig.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Accepts a firmware archive only if CTS04DeviceHelper can read an encrypted version from
        /// it with AppConstants.LicCfg.PasswordFirmware.
        /// </summary>
        private void btnFirmware_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = Resources.WskażPlikZOprogramowaniemDoCTS04;
            ofd.Filter = Resources.FiltrFirmwareCTS04Bin;
            ofd.InitialDirectory = AppConstants.Configuration.FirmwareDownloadDir;
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string ver = CTS04DeviceHelper.GetCTS04FirmwareVersionEncrypted(ofd.FileName, AppConstants.LicCfg.PasswordFirmware);
                // An empty version marks the file as invalid; both the path and the version label
                // are cleared, so a rejected archive never stays selected for the payload
                // builders.
                if (string.IsNullOrEmpty(ver))
                {
                    MessageBox.Show(this, Resources.NieprawidłowyPlikZFirmwarem, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtFirmware.Text = "";
                    this.lblVer.Text = "";
                }
                else
                {
                    this.txtFirmware.Text = ofd.FileName;
                    this.lblVer.Text = ver;
                }
            }
        }

        #endregion Konstruktor i inicjalizacja komponentów

        #region Metody

        /// <summary>
        /// Turns the firmware archive at path into the flat byte block placed after the config
        /// bytes. It reads the first entry of the password-protected ZIP, passes that stream to
        /// FirmwareDownload.PrepareFirmwareFTP and joins the RawFrame bytes of the returned frames
        /// in order. Returns null when the path is empty or missing (no message), when no frames
        /// come back, or when any step throws; the last two show an error box first, so callers
        /// need only a null check.
        /// </summary>
        private byte[] PreapareFTP(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                try
                {
                    var password = "<firmware-archive-password>";
                    // Only entry 0 is read; any further entries in the archive are ignored.
                    var zipFile = new ZipFile(path);
                    zipFile.Password = password;
                    var inputStream = zipFile.GetInputStream(0);
                    // The numeric arguments are passed through unchanged; their meaning lies with
                    // PrepareFirmwareFTP.
                    var res = FirmwareDownload.PrepareFirmwareFTP(inputStream, 0,
                                                                               0x8000,
                                                                               0x26E00,
                                                                               0xA1);
                    inputStream.Close();
                    zipFile.Close();
                    if(res!=null && res.Length > 0)
                    {
                        // The first stream and archive are already closed here, so the archive is
                        // reopened to give GetCTS04FirmwareVersion a stream at the start of the
                        // entry.
                        var zipFile2 = new ZipFile(path);
                        zipFile2.Password = password;
                        var inputStream2 = zipFile2.GetInputStream(0);
                        CTS04DeviceHelper.GetCTS04FirmwareVersion(inputStream2);
                        inputStream2.Close();
                        zipFile2.Close();

                        // Frames are joined back to back with no separator or count, so the length
                        // is the sum of all RawFrame lengths; for example, frames of 10, 10 and 4
                        // bytes give a 24-byte block.
                        List<byte> lstFrame = new List<byte>();
                        foreach (var frame in res)
                        {
                            lstFrame.AddRange(frame.RawFrame);
                        }
                        return lstFrame.ToArray();
                    }
                    else
                    {
                        MessageBox.Show(this, Resources.NieUdałoSięWygenerowaćPlikuZFirmwaremFTP, Resources.FirmwareGenerator, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Resources.FirmwareGenerator, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return null;
        }
        #endregion Metody

        #region Zdarzenia

        /// <summary>
        /// Builds the payload and saves it to one file the user picks, with config.cts04 as the
        /// default name. Each part is included only if its box is ticked and its file exists, so a
        /// skipped part shows no message; a warning appears only when nothing at all was collected.
        /// Cancelling the save dialog writes nothing.
        /// </summary>
        private void btnGenerateFTP_Click(object sender, EventArgs e)
        {
            List<byte> lstFirmware = new List<byte>();
            if (this.chckCFG.Checked && File.Exists(txtConfig.Text))
            {
                lstFirmware.AddRange(File.ReadAllBytes(txtConfig.Text));
            }
            if (this.chckFTP.Checked && File.Exists(txtFirmware.Text))
            {
                var firmware = this.PreapareFTP(txtFirmware.Text);
                if (firmware != null)
                    lstFirmware.AddRange(firmware);
            }
            if (lstFirmware.Count > 0)
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
                fileDialog.Filter = Resources.FiltrDaneFtpCTS04;
                fileDialog.FileName = "config.cts04";
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    File.WriteAllBytes(fileDialog.FileName, lstFirmware.ToArray());
                    MessageBox.Show(this, Resources.WygenerowanoPlikDoWysłaniaNaFTP, Resources.OperacjaUdana, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, Resources.BrakDanychDoWygenerowania, Resources.BrakDanych, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Uploads the payload for one device folder named by item, as
        /// &lt;server&gt;/&lt;item&gt;/config.cts04. Runs on a thread-pool thread; any exception is
        /// reported through Helpers.ShowExceptionMessage and not rethrown, so the caller sees a
        /// normal return.
        /// </summary>
        private void SendToFtp(string item, byte[] rawFile)
        {
            try
            {
                string ftpAddress = AppConstants.Configuration.FTPAddress;
                if (!ftpAddress.ToLower().StartsWith("ftp://"))
                {
                    ftpAddress = "ftp://" + ftpAddress;
                }
                var downloadedFile = FTPHelpers.DownloadFTPFile(string.Format("{0}/{1}/config.cts04", ftpAddress, item),
                                            new NetworkCredential(AppConstants.Configuration.FTPUser,
                                            AppConstants.Configuration.FTPPass));
                // A non-empty existing file is merged, not overwritten; a null or empty download
                // uploads the new payload unchanged.
                if (downloadedFile != null && downloadedFile.Length > 0)
                {
                    var lstFirmware = new List<byte>();
                    // newConfig holds what GetAllCfg extracts from the file already on the server,
                    // and newFile what it extracts from the new payload.
                    var newConfig = CTS04DeviceHelper.GetAllCfg(downloadedFile);
                    var newFile = CTS04DeviceHelper.GetAllCfg(rawFile);
                    var oldFirmware = CTS04DeviceHelper.GetAllFirmware(downloadedFile);
                    var newFirmware = CTS04DeviceHelper.GetAllFirmware(rawFile);

                    // The merged file is ordered as config parts from the server file, then config
                    // parts from the new payload, then firmware. New firmware is used when
                    // present; otherwise the server's old firmware is carried over, so sending
                    // only a config keeps the firmware already there.
                    if (newConfig != null && newConfig.Length > 0)
                        lstFirmware.AddRange(newConfig);
                    if (newFile != null && newFile.Length > 0)
                        lstFirmware.AddRange(newFile);

                    if (newFirmware != null && newFirmware.Length > 0)
                        lstFirmware.AddRange(newFirmware);
                    else if (oldFirmware != null && oldFirmware.Length > 0)
                        lstFirmware.AddRange(oldFirmware);

                    using (MemoryStream memStream = new MemoryStream(lstFirmware.ToArray()))
                    {
                        FTPHelpers.UploadFTPFile(ftpAddress, 
                                            string.Format("/{0}", item.ToString()),
                                            "/config.cts04",
                                            memStream,
                                            new System.Net.NetworkCredential(AppConstants.Configuration.FTPUser,
                                                        AppConstants.Configuration.FTPPass));
                    }
                }
                else
                {
                    using (MemoryStream memStream = new MemoryStream(rawFile))
                    {
                        memStream.Position = 0;
                        FTPHelpers.UploadFTPFile(ftpAddress, 
                                            string.Format("/{0}", item.ToString()),
                                            "/config.cts04",
                                            memStream,
                                            new System.Net.NetworkCredential(AppConstants.Configuration.FTPUser,
                                                        AppConstants.Configuration.FTPPass));
                    }
                }

            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }

        }

        /// <summary>
        /// Builds the payload like btnGenerateFTP_Click, asks for confirmation, then uploads it to
        /// every non-empty device entry in parallel. The device list is checked before the payload,
        /// so an empty list shows the BrakPrawidłowychNumerówFabrycznychUrządzeń error even when no
        /// files are chosen.
        /// </summary>
        private void btnSendFtp_Click(object sender, EventArgs e)
        {
            List<byte> lstFirmware = new List<byte>();
            if (this.chckCFG.Checked && File.Exists(txtConfig.Text))
            {
                lstFirmware.AddRange(File.ReadAllBytes(txtConfig.Text));
            }
            if (this.chckFTP.Checked && File.Exists(txtFirmware.Text))
            {
                var firmware = this.PreapareFTP(txtFirmware.Text);
                if (firmware != null)
                    lstFirmware.AddRange(firmware);
            }
            if (AppConstants.Configuration.DeviceListStr.Length == 0)
            {
                MessageBox.Show(this, Resources.BrakPrawidłowychNumerówFabrycznychUrządzeń, Resources.BrakDanych, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (lstFirmware.Count > 0)
            {
                FtpConfirmationFrm frm = new FtpConfirmationFrm();
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    ftpSettingsUC1.Enabled = false;
                    // StopEvent must be reset before the busy control receives it and before any
                    // worker starts; a set left over from an earlier run would let WaitOne return
                    // at once.
                    AppConstants.StopEvent.Reset();
                    
                    BusyCtrlv1 busy = new BusyCtrlv1(Resources._1391712297_ftp_px_png, Resources.loader, AppConstants.StopEvent, Resources.WgrywaniePlikówNaFTP, ProgressBarStyle.Marquee);
                    AppConstants.BusyService.StartBusy(busy);
                    // The coordinator runs off the UI thread so it can block on StopEvent without
                    // freezing the form; it queues one worker per device and then waits.
                    ThreadPool.QueueUserWorkItem((w) =>
                    {
                        try
                        {
                            // All non-empty entries are counted before any worker is queued, so no
                            // decrement can reach zero early. Example: entries "A", "", "B" give
                            // countTasks = 2; the two workers decrement to 1 and 0, and the one
                            // reaching 0 sets StopEvent.
                            int countTasks = 0;
                            foreach (var item in AppConstants.Configuration.DeviceListStr)
                            {
                                if (!string.IsNullOrEmpty(item))
                                    countTasks++;
                            }
                            // With no non-empty entries no worker would ever set the event, so it
                            // is set here to let WaitOne return.
                            if (countTasks == 0)
                            {
                                AppConstants.StopEvent.Set();
                            }
                            var itemArray = AppConstants.Configuration.DeviceListStr;
                            foreach (var item in itemArray)
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    ThreadPool.QueueUserWorkItem((wt) =>
                                    {
                                        try
                                        {
                                            // Each worker takes its own copy of the shared list
                                            // with ToArray; SendToFtp reports its own errors.
                                            SendToFtp(item, lstFirmware.ToArray());

                                        }catch(Exception){ }
                                        finally
                                        {
                                            // The decrement runs in finally so a failed upload
                                            // still counts as finished; Interlocked keeps
                                            // concurrent decrements from losing a step.
                                            if (Interlocked.Decrement(ref countTasks) == 0)
                                            {
                                                AppConstants.StopEvent.Set();
                                            }
                                        }
                                    });
                                }
                            }
                            // Returns when the last worker signals, or when anything else holding
                            // AppConstants.StopEvent sets it, since the busy control was given the
                            // same event.
                            AppConstants.StopEvent.WaitOne();
                            // Controls and the busy service are touched only through Invoke
                            // because this code runs on a pool thread. The success box appears
                            // after every worker has ended, whether or not single sends reported
                            // errors.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                ftpSettingsUC1.Enabled = true;
                                AppConstants.BusyService.StopBusy();
                                MessageBox.Show(this, Resources.WysłanoDaneNaFTP, Resources.OperacjaUdana, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }));
                        }
                        catch (Exception exf)
                        {
                            // Reached only if the coordinator itself throws; the settings and busy
                            // indicator are restored so the control does not stay locked.
                            Helpers.ShowExceptionMessage(this, exf);
                            this.Invoke(new MethodInvoker(() =>
                            {
                                ftpSettingsUC1.Enabled = true;
                                AppConstants.BusyService.StopBusy();
                            }));
                        }
                    });                    
                }
            }
            else
            {
                MessageBox.Show(this, Resources.BrakDanychDoWygenerowania, Resources.BrakDanych, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the payload into a local copy of the server layout, as
        /// &lt;folder&gt;/&lt;item&gt;/config.cts04 for every non-empty device entry, creating the
        /// device folder when needed and replacing an existing file. Validation order matches
        /// btnSendFtp_Click. After all files are written the chosen folder is opened with the
        /// shell; an exception stops the loop, so later devices get no file, and it is shown via
        /// Helpers.ShowExceptionMessage.
        /// </summary>
        private void btnLocal_Click(object sender, EventArgs e)
        {
            List<byte> lstFirmware = new List<byte>();
            if (this.chckCFG.Checked && File.Exists(txtConfig.Text))
            {
                lstFirmware.AddRange(File.ReadAllBytes(txtConfig.Text));
            }
            if (this.chckFTP.Checked && File.Exists(txtFirmware.Text))
            {
                var firmware = this.PreapareFTP(txtFirmware.Text);
                if (firmware != null)
                    lstFirmware.AddRange(firmware);
            }
            if (AppConstants.Configuration.DeviceListStr.Length == 0)
            {
                MessageBox.Show(this, Resources.BrakPrawidłowychNumerówFabrycznychUrządzeń, Resources.BrakDanych, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (lstFirmware.Count > 0)
            {
                try
                {
                    var folderDialog = new FolderBrowserDialog();
                    folderDialog.Description = "Wskaż folder";
                    if (folderDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        foreach (var item in AppConstants.Configuration.DeviceListStr)
                        {
                            if(!string.IsNullOrEmpty(item))
                            {
                                var path = System.IO.Path.Combine(folderDialog.SelectedPath, item);
                                if(!System.IO.Directory.Exists(path))
                                {
                                    System.IO.Directory.CreateDirectory(path);
                                }
                                var fpath = System.IO.Path.Combine(folderDialog.SelectedPath, item, "config.cts04");
                                if(System.IO.File.Exists(fpath))
                                {
                                    System.IO.File.Delete(fpath);
                                }
                                System.IO.File.WriteAllBytes(fpath, lstFirmware.ToArray());
                            }
                        }
                        System.Diagnostics.Process.Start(folderDialog.SelectedPath);
                    }
                }
                catch (Exception ex)
                {
                    Helpers.ShowExceptionMessage(this, ex);
                }
            }
            else
            {
                MessageBox.Show(this, Resources.BrakDanychDoWygenerowania, Resources.BrakDanych, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion Zdarzenia

        #region Wygenerowany kod

        /// <summary>
        /// Disposes the designer container, and with it imageList1, only on an explicit Dispose
        /// call; the base class then releases the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: builds the two tab pages, wires the button click handlers and
        /// links the large buttons to images in imageList1 by key.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpUC));
            this.txtConfig = new System.Windows.Forms.TextBox();
            this.txtFirmware = new System.Windows.Forms.TextBox();
            this.btnChooseCFG = new System.Windows.Forms.Button();
            this.btnFirmware = new System.Windows.Forms.Button();
            this.btnGenerateFTPfile = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.chckCFG = new System.Windows.Forms.CheckBox();
            this.chckFTP = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btnSendFtp = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.ftpSettingsUC1 = new CTS04Config.FTP.FtpSettingsUC();
            this.btnLocal = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // txtConfig
            this.txtConfig.Location = new System.Drawing.Point(6, 29);
            this.txtConfig.Name = "txtConfig";
            this.txtConfig.ReadOnly = true;
            this.txtConfig.Size = new System.Drawing.Size(447, 20);
            this.txtConfig.TabIndex = 1;
            // txtFirmware
            this.txtFirmware.Location = new System.Drawing.Point(6, 78);
            this.txtFirmware.Name = "txtFirmware";
            this.txtFirmware.ReadOnly = true;
            this.txtFirmware.Size = new System.Drawing.Size(447, 20);
            this.txtFirmware.TabIndex = 3;
            // btnChooseCFG
            this.btnChooseCFG.Location = new System.Drawing.Point(459, 27);
            this.btnChooseCFG.Name = "btnChooseCFG";
            this.btnChooseCFG.Size = new System.Drawing.Size(32, 23);
            this.btnChooseCFG.TabIndex = 5;
            this.btnChooseCFG.Text = "...";
            this.btnChooseCFG.UseVisualStyleBackColor = true;
            this.btnChooseCFG.Click += new System.EventHandler(this.btnChooseCFG_Click);
            // btnFirmware
            this.btnFirmware.Location = new System.Drawing.Point(459, 76);
            this.btnFirmware.Name = "btnFirmware";
            this.btnFirmware.Size = new System.Drawing.Size(32, 23);
            this.btnFirmware.TabIndex = 6;
            this.btnFirmware.Text = "...";
            this.btnFirmware.UseVisualStyleBackColor = true;
            this.btnFirmware.Click += new System.EventHandler(this.btnFirmware_Click);
            // btnGenerateFTPfile
            this.btnGenerateFTPfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnGenerateFTPfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGenerateFTPfile.ImageKey = "1371659425_stock_save.png";
            this.btnGenerateFTPfile.ImageList = this.imageList1;
            this.btnGenerateFTPfile.Location = new System.Drawing.Point(6, 188);
            this.btnGenerateFTPfile.Name = "btnGenerateFTPfile";
            this.btnGenerateFTPfile.Size = new System.Drawing.Size(315, 55);
            this.btnGenerateFTPfile.TabIndex = 7;
            this.btnGenerateFTPfile.Text = Resources.PrzygotujPlikDoRęcznegoWysłania;
            this.btnGenerateFTPfile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGenerateFTPfile.UseVisualStyleBackColor = true;
            this.btnGenerateFTPfile.Click += new System.EventHandler(this.btnGenerateFTP_Click);
            // imageList1
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1371659425_stock_save.png");
            this.imageList1.Images.SetKeyName(1, "1391712297_ftp-px-png1.png");
            this.imageList1.Images.SetKeyName(2, "1399552704_ftp.png");
            this.imageList1.Images.SetKeyName(3, "1200x630bb.png");
            // chckCFG
            this.chckCFG.AutoSize = true;
            this.chckCFG.Location = new System.Drawing.Point(6, 6);
            this.chckCFG.Name = "chckCFG";
            this.chckCFG.Size = new System.Drawing.Size(112, 17);
            this.chckCFG.TabIndex = 8;
            this.chckCFG.Text = Resources.PlikZKonfiguracją;
            this.chckCFG.UseVisualStyleBackColor = true;
            // chckFTP
            this.chckFTP.AutoSize = true;
            this.chckFTP.Location = new System.Drawing.Point(6, 55);
            this.chckFTP.Name = "chckFTP";
            this.chckFTP.Size = new System.Drawing.Size(140, 17);
            this.chckFTP.TabIndex = 9;
            this.chckFTP.Text = Resources.PlikZOprogramowaniem;
            this.chckFTP.UseVisualStyleBackColor = true;
            // label6
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(280, 101);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 17);
            this.label6.TabIndex = 34;
            this.label6.Text = "Wersja:";
            // lblVer
            this.lblVer.BackColor = System.Drawing.Color.Black;
            this.lblVer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVer.ForeColor = System.Drawing.Color.Yellow;
            this.lblVer.Location = new System.Drawing.Point(342, 101);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(110, 18);
            this.lblVer.TabIndex = 33;
            this.lblVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // tabControl1
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(514, 388);
            this.tabControl1.TabIndex = 35;
            // tabPage1
            this.tabPage1.Controls.Add(this.btnLocal);
            this.tabPage1.Controls.Add(this.btnSendFtp);
            this.tabPage1.Controls.Add(this.btnFirmware);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.txtConfig);
            this.tabPage1.Controls.Add(this.lblVer);
            this.tabPage1.Controls.Add(this.txtFirmware);
            this.tabPage1.Controls.Add(this.btnChooseCFG);
            this.tabPage1.Controls.Add(this.chckFTP);
            this.tabPage1.Controls.Add(this.btnGenerateFTPfile);
            this.tabPage1.Controls.Add(this.chckCFG);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(506, 362);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = Resources.PrzygotowaniePliku;
            this.tabPage1.UseVisualStyleBackColor = true;
            // btnSendFtp
            this.btnSendFtp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSendFtp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendFtp.ImageKey = "1200x630bb.png";
            this.btnSendFtp.ImageList = this.imageList1;
            this.btnSendFtp.Location = new System.Drawing.Point(337, 188);
            this.btnSendFtp.Name = "btnSendFtp";
            this.btnSendFtp.Size = new System.Drawing.Size(154, 55);
            this.btnSendFtp.TabIndex = 36;
            this.btnSendFtp.Text = Resources.WyślijNaFTP;
            this.btnSendFtp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSendFtp.UseVisualStyleBackColor = true;
            this.btnSendFtp.Click += new System.EventHandler(this.btnSendFtp_Click);
            // tabPage3
            this.tabPage3.Controls.Add(this.ftpSettingsUC1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(506, 362);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = Resources.UstawieniaFTP;
            this.tabPage3.UseVisualStyleBackColor = true;
            // ftpSettingsUC1
            this.ftpSettingsUC1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ftpSettingsUC1.Location = new System.Drawing.Point(6, 6);
            this.ftpSettingsUC1.Name = "ftpSettingsUC1";
            this.ftpSettingsUC1.Size = new System.Drawing.Size(449, 243);
            this.ftpSettingsUC1.TabIndex = 37;
            // btnLocal
            this.btnLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnLocal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLocal.ImageKey = "1391712297_ftp-px-png1.png";
            this.btnLocal.ImageList = this.imageList1;
            this.btnLocal.Location = new System.Drawing.Point(6, 261);
            this.btnLocal.Name = "btnLocal";
            this.btnLocal.Size = new System.Drawing.Size(315, 55);
            this.btnLocal.TabIndex = 37;
            this.btnLocal.Text = "Przygotuj strukturę folderów lokalnie";
            this.btnLocal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLocal.UseVisualStyleBackColor = true;
            this.btnLocal.Click += new System.EventHandler(this.btnLocal_Click);
            // FtpUC
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "FtpUC";
            this.Size = new System.Drawing.Size(514, 388);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
