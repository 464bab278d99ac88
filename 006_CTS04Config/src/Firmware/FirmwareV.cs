/*
 * Lets the user pick an encrypted firmware package, flash it into the active CTS04 device, look
 * for a newer package in the download folder after an FTP refresh, and push the package to
 * per-device folders on an FTP server. The control follows the application-wide active device
 * through DeviceNotification. The Device setter moves the channel and device handlers over, so the
 * start and check buttons track whether the device's channel is open. Flashing, the wait for the
 * device to come back and the FTP uploads run on pool threads. They return to the UI thread
 * through Invoke for dialogs, busy-overlay updates and button state. AppConstants.StopEvent is
 * handed to the busy overlay and to the download, and it is reset before each stage that waits on
 * it.
 */
using CTS04Config.FTP;
using EvmeLix;
using EvmeLix.GazModem;
using EvmeLix.UI;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using CTS04Config.Properties;
using System.Threading;

namespace CTS04Config.Firmware
{
    public class FirmwareV : UserControl
    {
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Read-only in the designer. It is filled only by the browse button or by the automatic
        /// check, and Open_Click flashes whatever path it holds.
        /// </summary>
        private System.Windows.Forms.TextBox txtFirmwarePath;
        private System.Windows.Forms.Button Open;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCheckFirmwareUpdates;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSendFTP;

        public FirmwareV()
        {
            InitializeComponent();
            button4.Text = Resources.Przeglądaj;
            label3.Text = Resources.ŚcieżkaPliku;
            Open.Text = Resources.Rozpocznij;
            label2.Text = Resources.ŚcieżkaPliku;
            btnCheckFirmwareUpdates.Text = Resources.SprawdźAktualizacje;
            label1.Text = Resources.WersjaFirmware;
            btnSendFTP.Text = Resources.WyślijNaFTP;
            button4.Text = Resources.Przeglądaj;
            label3.Text = Resources.ŚcieżkaPliku;
            Open.Image = Resources._1391712384_play;
            Open.Text = Resources.Rozpocznij;
            label2.Text = Resources.ŚcieżkaPliku;
            btnCheckFirmwareUpdates.Image = Resources._1384269585_arrow_refresh;
            btnCheckFirmwareUpdates.Text = Resources.SprawdźAktualizacje;
            label1.Text = Resources.WersjaFirmware;
            btnSendFTP.Image = Resources._1391712502_gnome_ftp;
            btnSendFTP.Text = Resources.WyślijNaFTP;

            // The window is made here, on the UI thread: under Mono an Invoke on a control without
            // one runs on the calling pool thread, and a window made there (by the automatic check's
            // dialog) would take every later Invoke to that thread, where nothing answers.
            CreateHandle();
            // Takes the device that is active now, and the subscription below follows later
            // changes. Assigning through Device also hooks that device's channel and sets the
            // buttons at once.
            Device = AppConstants.DeviceNotification.ActiveDevice;
            AppConstants.DeviceNotification.PropertyChanged += DeviceNotification_PropertyChanged;
        }

        /// <summary>
        /// Only ActiveDevice changes matter here. The handler can run on any thread, because the
        /// button update it triggers goes through Invoke.
        /// </summary>
        private void DeviceNotification_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveDevice")
                Device = AppConstants.DeviceNotification.ActiveDevice;
        }

        private bool wasInit = false;
        /// <summary>
        /// Change this only through Device, so the handlers follow the new device and wasInit is
        /// cleared together with the swap.
        /// </summary>
        private ICTS04Device m_Device;

        protected ICTS04Device Device
        {
            get
            {
                return m_Device;
            }
            set
            {
                // Unsubscribing from the outgoing device first stops a replaced device's channel
                // events from toggling this control's buttons.
                if (m_Device != null)
                {
                    ((INotifyPropertyChanged)m_Device.DataProtocol.CommunicationChannel).PropertyChanged -= CommunicationChannel_PropertyChanged;
                    ((INotifyPropertyChanged)m_Device).PropertyChanged -= m_Device_PropertyChanged;
                }
                m_Device = value;
                if (m_Device != null)
                {
                    ((INotifyPropertyChanged)m_Device.DataProtocol.CommunicationChannel).PropertyChanged += CommunicationChannel_PropertyChanged;
                    ((INotifyPropertyChanged)m_Device).PropertyChanged += m_Device_PropertyChanged;
                    // The device comes with its channel already open: the buttons follow it now.
                    CommunicationChannel_PropertyChanged(this, new PropertyChangedEventArgs("IsOpen"));
                }
                // Runs for null as well, as Dispose does. With a non-null device, the new device's
                // next InfoTab change can start a fresh automatic check.
                wasInit = false;
            }
        }

        private void m_Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The automatic check runs once per device. wasInit is cleared whenever Device changes
            // and is set on the UI thread just before the check runs, so later queued checks skip.
            if (e.PropertyName == "InfoTab" && !wasInit && AppConstants.Configuration.AutoUpdateDevice)
            {
                // Sleeping on a pool thread rather than on the UI thread keeps the window
                // responsive during the three-second delay before the check.
                ThreadPool.QueueUserWorkItem((w) => 
                    {
                        Thread.Sleep(3000);
                        // Invoke blocks this pool thread until the check returns, including any
                        // dialog it opens. Passing true hides the "already newest" message, but a
                        // found update still goes through the flashing confirmation prompt.
                        Invoke(new MethodInvoker(() =>
                        {
                            if (wasInit)
                                return;
                            wasInit = true;
                            CheckFirmwareDeviceLocal(true);
                        }));
                    });
            }
        }

        private void CommunicationChannel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsOpen")
            {
                // Stays false when no device is set, so clearing the device disables both buttons.
                bool commOpen = false;
                if (m_Device != null)
                {
                    commOpen = m_Device.DataProtocol.CommunicationChannel.IsOpen;
                }

                // The channel can raise this on a worker thread, and button state may only change
                // on the UI thread. Invoke needs the handle made in the constructor.
                Invoke(new Action(() =>
                {
                    Open.Enabled = commOpen;
                    btnCheckFirmwareUpdates.Enabled = commOpen;
                }));
            }
        }

        /// <summary>
        /// Accepts a picked file only if a firmware version can be read from it with the firmware
        /// password. Any read error is swallowed and treated as an empty version. A wrong or
        /// damaged package therefore shows the invalid-format message and leaves the previous path
        /// and version in place.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            openFileDialog2.Filter = "(*.bin)|*.BIN";
            openFileDialog2.Multiselect = false;
            openFileDialog2.CheckFileExists = true;
            openFileDialog2.InitialDirectory = AppConstants.Configuration.FirmwareDownloadDir;
            try
            {
                if (openFileDialog2.ShowDialog() == DialogResult.OK)
                {
                    string firmVer = "";
                    try
                    {
                        firmVer = CTS04DeviceHelper.GetCTS04FirmwareVersionEncrypted(openFileDialog2.FileName, AppConstants.LicCfg.PasswordFirmware);
                    }
                    catch (Exception) { }

                    if (!String.IsNullOrEmpty(firmVer))
                    {
                        txtFirmwarePath.Text = openFileDialog2.FileName;
                        lblVer.Text = firmVer;
                    }
                    else
                        MessageBox.Show(this, Resources.WskazanyPlikNieJestPoprawnymPlikiemZFirmwarem, Resources.NieprawidłowyFormatPliku, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }

        /// <summary>
        /// Also called with null arguments by CheckFirmwareDeviceLocal. Errors raised before the
        /// pool work is queued are shown here, while later errors reach Upgrade's finish callback.
        /// </summary>
        private void Open_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(txtFirmwarePath.Text) && File.Exists(txtFirmwarePath.Text))
                {
                    Upgrade(Device, txtFirmwarePath.Text);
                }
                else
                    MessageBox.Show(this, Resources.BłędnaŚcieżkaPliku, Resources.BrakPliku,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }

        /// <summary>
        /// Lets a pool thread show a message box through Invoke and get the user's answer back.
        /// Invoke returns it as object, so callers cast it to DialogResult.
        /// </summary>
        private delegate DialogResult MessageBoxDelegate(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon);
        private DialogResult ShowMessage(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(this, msg,
                title, buttons, icon);
        }

        /// <summary>
        /// Opens the first entry of the password-protected zip as the firmware stream. It hands
        /// that stream to SendFirmware on a pool thread with three callbacks: a confirmation called
        /// with the package version that returns whether to flash, a finish callback, and
        /// ShowUpgradeProgress for progress.
        /// </summary>
        private void Upgrade(ICTS04Device cTS04Dev, string path)
        {
            FirmwareDownload firmwareDownload = new FirmwareDownload(cTS04Dev, new MemoryPageCreator(), 980, 0x8000, 0x26E00, 0xA1);
            Stream fs = null;
            ZipFile zipFile = null;
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                // Cleared before the transfer, so a stop left set by an earlier busy overlay does
                // not end this transfer as soon as it starts.
                AppConstants.StopEvent.Reset();
                try
                {
                    zipFile = new ZipFile(path);
                    zipFile.Password = "FIRMWARE_PACKAGE_PASSWORD";
                    // Index 0 takes the package's first entry as the firmware image. A wrong
                    // password or an empty archive throws here and lands in the catch below.
                    fs = zipFile.GetInputStream(0);
                    ThreadPool.QueueUserWorkItem((w) =>
                    {
                        firmwareDownload.SendFirmware(fs, new Func<string, bool>((string firmVer) =>
                            {
                                // Falls back to the "unknown" resource text when InfoTab is null
                                // or reading it throws, so the prompt can still be shown.
                                string devicefirmVer = Resources.Nieznany;
                                try
                                {
                                    devicefirmVer = cTS04Dev.InfoTab.FirmwareVer;
                                }
                                catch (Exception) { }
                                DialogResult dr = (DialogResult)Invoke(new MessageBoxDelegate(ShowMessage), String.Format(Resources.CzyChceszWgraćFirmwareDoUrządzenia, firmVer, devicefirmVer),
                                Resources.WersjaFirmware2, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                // Only Yes starts the continuous busy overlay and returns true. No
                                // and Cancel both return false.
                                if (dr == DialogResult.Yes)
                                {
                                    Invoke(new MethodInvoker(() =>
                                    {
                                        AppConstants.BusyService.StartBusy(new BusyCtrlv1(
                                            Resources._1398270370_interact, Resources.loader,
                                            AppConstants.StopEvent, Resources.UpgradeOprogramowania, ProgressBarStyle.Continuous));
                                    }));
                                }
                                // The overlay is already up when SendFirmware goes on, so its
                                // progress calls find a BusyCtrlv1 to update.
                                return dr == DialogResult.Yes ? true : false;
                            }), new Action<Exception, bool>((x, rs) =>
                            {
                                fs.Close();
                                zipFile.Close();
                                // Cleared so the reconnection wait below starts unsignalled and
                                // ends only on a new stop from its own overlay.
                                AppConstants.StopEvent.Reset();
                                if (x != null)
                                {
                                    Invoke(new Action(() =>
                                    {
                                        AppConstants.BusyService.StopBusy();
                                    }));
                                    Helpers.ShowExceptionMessage(this, x);
                                }
                                else if (x == null && !rs)
                                {
                                    //prompt was denied
                                    Invoke(new Action((() =>
                                    {
                                        AppConstants.BusyService.StopBusy();
                                    })));
                                }
                                //restart device
                                else
                                {
                                    Invoke(new Action(() =>
                                    {
                                        AppConstants.BusyService.StopBusy();
                                    }));
                                    Stopwatch sw = new Stopwatch();
                                    // The stopwatch starts inside the Invoke, so the 30-second
                                    // limit counts from the moment the marquee overlay is shown.
                                    Invoke(new MethodInvoker(() =>
                                    {
                                        sw.Start();
                                        AppConstants.StopEvent.Reset();
                                        AppConstants.BusyService.StartBusy(new BusyCtrlv1(
                                            Resources.loader, Resources.loader,
                                            AppConstants.StopEvent, "", ProgressBarStyle.Marquee));
                                    }));

                                    // Each pass waits up to 100 ms for a stop and then polls the
                                    // device for its info. The loop ends on a stop, on the first
                                    // non-null info, or after 30 seconds, so it makes at most
                                    // about 300 polls.
                                    while (sw.Elapsed < TimeSpan.FromSeconds(30))
                                    {
                                        if (AppConstants.StopEvent.WaitOne(100, false))
                                            break;
                                        if (cTS04Dev.GetInfoTab() != null)
                                        {
                                            // Guest mode needs no login. Any other mode logs in
                                            // once with the password stored for the configured
                                            // mode.
                                            if (AppConstants.Configuration.AuthMode == (int)CTS04AuthMode.Guest)
                                                break;
                                            cTS04Dev.Login((CTS04AuthMode)(int)AppConstants.Configuration.AuthMode, AppConstants.Configuration.GetPassword((CTS04AuthMode)AppConstants.Configuration.AuthMode));
                                            break;
                                        }
                                    }
                                }
                                AppConstants.BusyService.StopBusy();
                            }), new Action<string, int>(ShowUpgradeProgress), AppConstants.StopEvent, true);
                        if (fs != null)
                        {
                            fs.Close();
                            zipFile.Close();
                        }
                    });
                }
                catch (Exception x)
                {
                    // Covers only opening the zip and queuing the work. Errors on the pool thread
                    // go to the finish callback instead.
                    MessageBox.Show(x.ToString());
                    if (fs != null)
                    {
                        fs.Close();
                        zipFile.Close();
                    }
                    AppConstants.BusyService.StopBusy();
                }
            }
            else
            {
                MessageBox.Show(this,Resources.BłędnaŚcieżkaPliku, Resources.BrakPliku,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Delegate form so ShowUpdateInfo can be run through Invoke from another thread. The
        /// dialog is modal with this control as its owner, and its result is returned to the
        /// caller.
        /// </summary>
        private delegate DialogResult UpdateInfoDelegate(string currV, string newV, string desc);
        private DialogResult ShowUpdateInfo(string currV, string newV, string desc)
        {
            UpdateInfoFrm ai = new UpdateInfoFrm(currV, newV, desc, String.Empty);
            return ai.ShowDialog(this);
        }

        private void btnCheckFirmwareUpdates_Click(object sender, EventArgs e)
        {
            CheckUpdatesInDevice();
        }

        /// <summary>
        /// The button stays disabled while the FTP refresh runs. The callback ignores both the
        /// error and the result, re-enables the button and checks the folder, so packages already
        /// downloaded are still compared when the refresh fails.
        /// </summary>
        private void CheckUpdatesInDevice(bool silent = false)
        {
            try
            {
                btnCheckFirmwareUpdates.Enabled = false;
                CTS04DeviceHelper.CheckUpdatesFTP(this, AppConstants.Configuration.FirmwareDownloadDir, AppConstants.LicCfg.UpdateFirmwarePath, AppConstants.LicCfg.PasswordFirmware,
                    true, new Action<Exception, bool>((Exception ex, bool res) => 
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            btnCheckFirmwareUpdates.Enabled = true;
                            CheckFirmwareDeviceLocal(silent);
                        }));
                    }));
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }

        /// <summary>
        /// Takes the most recent version in the download folder and flashes it through Open_Click.
        /// That happens when the device reports an older version, or when the device version starts
        /// with "255." and differs. Example: device 1.4 and folder 1.5 give a negative comparison,
        /// so the path is set and the confirmation prompt follows. With no device or no InfoTab,
        /// nothing happens and no message is shown, even when silent is false.
        /// </summary>
        private void CheckFirmwareDeviceLocal(bool silent)
        {
            IFirmwareChecker fc = new FolderCTS04FirmwareChecker(AppConstants.Configuration.FirmwareDownloadDir, AppConstants.LicCfg.UpdateFirmwarePath, AppConstants.LicCfg.PasswordFirmware);
                        string version = fc.FindMostRecentVersion();
                        if (version != null)
                        {
                            if (Device != null)
                            {
                                if (Device.InfoTab != null)
                                {
                                    if (fc.CompareVersions(Device.InfoTab.FirmwareVer, version) < 0 ||
                                        (version != Device.InfoTab.FirmwareVer && Device.InfoTab.FirmwareVer.StartsWith("255.")))
                                    {
                                        txtFirmwarePath.Text = fc.GetFirmwarePath(version);
                                        // The label is refilled from the package itself, so it
                                        // shows the version the device would receive.
                                        lblVer.Text = CTS04DeviceHelper.GetCTS04FirmwareVersionEncrypted(txtFirmwarePath.Text, AppConstants.LicCfg.PasswordFirmware);
                                        Open_Click(null, null);
                                    }
                                    else
                                    {
                                        if (!silent)
                                            MessageBox.Show(this, Resources.MaszNajnowszyFirmwareWUrządzeniu,
                                                Resources.Aktualizacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!silent)
                                MessageBox.Show(this, Resources.MaszNajnowszyFirmwareWUrządzeniu,
                                    Resources.Aktualizacja, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
        }

        /// <summary>
        /// Only refreshes the download folder from FTP. No callback is passed, so no device
        /// comparison follows.
        /// </summary>
        private void FirmwareV_Load(object sender, EventArgs e)
        {
            if (AppConstants.Configuration.AutoUpdateDir)
            {
                CTS04DeviceHelper.CheckUpdatesFTP(this, AppConstants.Configuration.FirmwareDownloadDir, AppConstants.LicCfg.UpdateFirmwarePath, AppConstants.LicCfg.PasswordFirmware);
            }
        }

        private void btnSendFTP_Click(object sender, EventArgs e)
        {
            // Turns the chosen package into the bytes sent to every device folder. A null or empty
            // result means nothing is offered for upload.
            byte[] fileToSend = new CTS04Ftp().PreapareFirmwareFile(txtFirmwarePath.Text, "FIRMWARE_PACKAGE_PASSWORD");
            if (fileToSend != null && fileToSend.Length > 0)
            {
                FtpConfirmationFrm fcFrm = new FtpConfirmationFrm();
                if (fcFrm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    List<byte> rawFile = new List<byte>(fileToSend);
                    // Checked after the confirmation dialog, so an empty device list is reported
                    // only once the user has agreed to send.
                    if (AppConstants.Configuration.DeviceListStr.Length == 0)
                    {
                        MessageBox.Show(this, Resources.BrakPrawidłowychNumerówFabrycznychUrządzeń,
                            Resources.BrakDanych, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (rawFile.Count > 0)
                    {
                        btnSendFTP.Enabled = false;
                        BusyCtrlv1 busyCtrl = new BusyCtrlv1(Resources._1391712297_ftp_px_png, Resources.loader, null, Resources.WgrywaniePlikówZFirmwaremNaFTP, ProgressBarStyle.Continuous);
                        AppConstants.BusyService.StartBusy(busyCtrl);
                        // Adds the scheme if it is missing and writes it back to the
                        // configuration, so the URLs built below and later runs use it.
                        if (!AppConstants.Configuration.FTPAddress.ToLower().StartsWith("ftp://"))
                            AppConstants.Configuration.FTPAddress = "ftp://" + AppConstants.Configuration.FTPAddress;

                        // Walks the device list on a pool thread and writes config.cts04 into a
                        // folder named after each non-empty entry. Progress is reported through
                        // Invoke after each successful upload.
                        ThreadPool.QueueUserWorkItem((w) =>
                            {
                                try
                                {
                                    using (MemoryStream ms = new MemoryStream(rawFile.ToArray()))
                                    {
                                        int i = 0;
                                        foreach (var item in AppConstants.Configuration.DeviceListStr)
                                        {
                                            if (!String.IsNullOrEmpty(item))
                                            {
                                                try
                                                {
                                                    // The unmerged upload below reads ms to its end, so
                                                    // its position goes back to zero before each device.
                                                    ms.Position = 0;
                                                    byte[] readedFile = FTPHelpers.DownloadFTPFile(String.Format("{0}/{1}/config.cts04", AppConstants.Configuration.FTPAddress, item.ToString()),
                                                        new System.Net.NetworkCredential(AppConstants.Configuration.FTPUser,
                                                            AppConstants.Configuration.FTPPass));
                                                    // When a file already exists, a new one is built
                                                    // from the old configuration, then the new
                                                    // configuration, then the new firmware. If the
                                                    // package carries no firmware, the old firmware is
                                                    // kept instead.
                                                    if (readedFile != null && readedFile.Length > 0)
                                                    {
                                                        List<byte> rawMergedFile = new List<byte>();
                                                        byte[] oldCfg = CTS04DeviceHelper.GetAllCfg(readedFile);
                                                        byte[] newCfg = CTS04DeviceHelper.GetAllCfg(rawFile.ToArray());
                                                        byte[] oldFirmware = CTS04DeviceHelper.GetAllFirmware(readedFile);
                                                        byte[] newFirmware = CTS04DeviceHelper.GetAllFirmware(rawFile.ToArray());
                                                        if (oldCfg != null && oldCfg.Length > 0)
                                                            rawMergedFile.AddRange(oldCfg);
                                                        if (newCfg != null && newCfg.Length > 0)
                                                            rawMergedFile.AddRange(newCfg);
                                                        if (newFirmware != null && newFirmware.Length > 0)
                                                            rawMergedFile.AddRange(newFirmware);
                                                        else if (oldFirmware != null && oldFirmware.Length > 0)
                                                            rawMergedFile.AddRange(oldFirmware);
                                                        using (MemoryStream msToSend = new MemoryStream(rawMergedFile.ToArray()))
                                                            FTPHelpers.UploadFTPFile(AppConstants.Configuration.FTPAddress, String.Format("/{0}", item.ToString()), "/config.cts04", msToSend, new System.Net.NetworkCredential(AppConstants.Configuration.FTPUser,
                                                                AppConstants.Configuration.FTPPass));
                                                    }
                                                    else
                                                        FTPHelpers.UploadFTPFile(AppConstants.Configuration.FTPAddress, String.Format("/{0}", item.ToString()), "/config.cts04", ms, new System.Net.NetworkCredential(AppConstants.Configuration.FTPUser,
                                                        AppConstants.Configuration.FTPPass));
                                                    // Counts only successful uploads, but divides by the
                                                    // full list length, empty entries included. Example:
                                                    // three entries with one empty end at 2 of 3, which
                                                    // gives (int)(0.667 * 100) = 66.
                                                    i++;
                                                    Invoke(new MethodInvoker(() =>
                                                    {
                                                        busyCtrl.TitleText = String.Format(Resources.WgrywaniePlikówZFirmwaremNaFTP1, i.ToString(), AppConstants.Configuration.DeviceListStr.Length.ToString());
                                                        busyCtrl.Progress = (int)(((float)i / AppConstants.Configuration.DeviceListStr.Length) * 100);
                                                    }));

                                                }
                                                catch (Exception exc)
                                                {
                                                    // An error for one device is reported, and the loop
                                                    // goes on with the next device.
                                                    Helpers.ShowExceptionMessage(this, exc);
                                                }
                                            }
                                        }
                                    }
                                    // Runs after the loop whether or not single devices failed.
                                    Invoke(new MethodInvoker(() =>
                                        {
                                            btnSendFTP.Enabled = true;
                                            AppConstants.BusyService.StopBusy();
                                            MessageBox.Show(this, Resources.WysłanoDaneNaFTP, Resources.OperacjaUdana, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }));
                                }
                                catch (Exception exc)
                                {
                                    btnSendFTP.Enabled = true;
                                    Helpers.ShowExceptionMessage(this, exc);
                                    Invoke(new MethodInvoker(() =>
                                    {
                                        AppConstants.BusyService.StopBusy();
                                    }));
                                }
                            });
                    }
                    else
                    {
                        MessageBox.Show(this, Resources.BrakDanychDoWygenerowania, Resources.BrakDanych, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing from the application-wide notification and clearing Device removes
            // every handler this control added. Otherwise a later device or channel change would
            // reach this disposed control through Invoke.
            if (disposing)
            {
                AppConstants.DeviceNotification.PropertyChanged -= DeviceNotification_PropertyChanged;
                Device = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button4 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFirmwarePath = new System.Windows.Forms.TextBox();
            this.Open = new System.Windows.Forms.Button();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCheckFirmwareUpdates = new System.Windows.Forms.Button();
            this.lblVer = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSendFTP = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.button4.Location = new System.Drawing.Point(498, 28);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(103, 25);
            this.button4.TabIndex = 9;
            this.button4.Text = CTS04Config.Properties.Resources.Przeglądaj;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-93, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = CTS04Config.Properties.Resources.ŚcieżkaPliku;
            // 
            // txtFirmwarePath
            // 
            this.txtFirmwarePath.Location = new System.Drawing.Point(8, 30);
            this.txtFirmwarePath.Name = "txtFirmwarePath";
            this.txtFirmwarePath.ReadOnly = true;
            this.txtFirmwarePath.Size = new System.Drawing.Size(484, 20);
            this.txtFirmwarePath.TabIndex = 7;
            // 
            // Open
            // 
            this.Open.Enabled = false;
            this.Open.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Open.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Open.Image = CTS04Config.Properties.Resources._1391712384_play;
            this.Open.Location = new System.Drawing.Point(186, 97);
            this.Open.Margin = new System.Windows.Forms.Padding(2);
            this.Open.Name = "Open";
            this.Open.Size = new System.Drawing.Size(200, 45);
            this.Open.TabIndex = 6;
            this.Open.Text = CTS04Config.Properties.Resources.Rozpocznij;
            this.Open.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Open.UseVisualStyleBackColor = true;
            this.Open.Click += new System.EventHandler(this.Open_Click);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(5, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 17);
            this.label2.TabIndex = 13;
            this.label2.Text = CTS04Config.Properties.Resources.ŚcieżkaPliku;
            // 
            // btnCheckFirmwareUpdates
            // 
            this.btnCheckFirmwareUpdates.Enabled = false;
            this.btnCheckFirmwareUpdates.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCheckFirmwareUpdates.Image = CTS04Config.Properties.Resources._1384269585_arrow_refresh;
            this.btnCheckFirmwareUpdates.Location = new System.Drawing.Point(8, 53);
            this.btnCheckFirmwareUpdates.Name = "btnCheckFirmwareUpdates";
            this.btnCheckFirmwareUpdates.Size = new System.Drawing.Size(229, 38);
            this.btnCheckFirmwareUpdates.TabIndex = 16;
            this.btnCheckFirmwareUpdates.Text = CTS04Config.Properties.Resources.SprawdźAktualizacje;
            this.btnCheckFirmwareUpdates.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCheckFirmwareUpdates.UseVisualStyleBackColor = true;
            this.btnCheckFirmwareUpdates.Click += new System.EventHandler(this.btnCheckFirmwareUpdates_Click);
            // 
            // lblVer
            // 
            this.lblVer.BackColor = System.Drawing.Color.Black;
            this.lblVer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblVer.ForeColor = System.Drawing.Color.Yellow;
            this.lblVer.Location = new System.Drawing.Point(382, 53);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(110, 18);
            this.lblVer.TabIndex = 17;
            this.lblVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(320, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 18;
            this.label1.Text = CTS04Config.Properties.Resources.WersjaFirmware;
            // 
            // btnSendFTP
            // 
            this.btnSendFTP.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSendFTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSendFTP.Image = global::CTS04Config.Properties.Resources._1391712502_gnome_ftp;
            this.btnSendFTP.Location = new System.Drawing.Point(401, 97);
            this.btnSendFTP.Margin = new System.Windows.Forms.Padding(2);
            this.btnSendFTP.Name = "btnSendFTP";
            this.btnSendFTP.Size = new System.Drawing.Size(200, 45);
            this.btnSendFTP.TabIndex = 19;
            this.btnSendFTP.Text = CTS04Config.Properties.Resources.WyślijNaFTP;
            this.btnSendFTP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSendFTP.UseVisualStyleBackColor = true;
            this.btnSendFTP.Click += new System.EventHandler(this.btnSendFTP_Click);
            // 
            // FirmwareV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnSendFTP);
            this.Controls.Add(this.Open);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.btnCheckFirmwareUpdates);
            this.Controls.Add(this.txtFirmwarePath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.label3);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FirmwareV";
            this.Size = new System.Drawing.Size(615, 155);
            this.Load += new System.EventHandler(this.FirmwareV_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region UpdatePresenter
        /// <summary>
        /// Called by the download with a stage text and a percentage, and moved to the UI thread.
        /// An empty stage text switches the overlay to the data-transfer image once. The casts
        /// assume the current busy control is the BusyCtrlv1 started in the confirmation callback.
        /// </summary>
        private void ShowUpgradeProgress(string str, int x)
        {
            Invoke(new Action(() =>
            {
                if (((AppConstants.BusyService.Control as BusyCtrlv1).Image != (Resources.cable_data_transfer_wapday_com as Image)) && String.IsNullOrEmpty(str))
                    (AppConstants.BusyService.Control as BusyCtrlv1).Image = Resources.cable_data_transfer_wapday_com as Image;
                (AppConstants.BusyService.Control as BusyCtrlv1).TitleText = String.Format(Resources.UpgradeOprogramowaniaPostęp, str, x);
                (AppConstants.BusyService.Control as BusyCtrlv1).Progress = x;
            }));
        }

        /// <summary>
        /// Touches controls and shows a dialog, so it has to run on the UI thread. It does the same
        /// steps as the end of the FTP upload loop.
        /// </summary>
        private void FtpUploadFinished()
        {
            btnSendFTP.Enabled = true;
            AppConstants.BusyService.StopBusy();
            MessageBox.Show(this, Resources.WysłanoDaneNaFTP, Resources.OperacjaUdana, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
