/*
 * Lets the user load a .bin firmware file (through a dialog, by dropping it on the path box, or by
 * a remote check), shows its header version, and upgrades the connected device through a
 * CRS04UpgradeService on a thread-pool thread. Init must be called with the device object before
 * Start, Stop or the remote check, because all three use sG. firmwareFile is the shared state:
 * firmwarePath or button1_Click set it, failures clear it, and btnStart_Click reads it. Service
 * events arrive on the upgrade thread, so each handler changes the UI only through Invoke.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Timers;
using EvmeLix;
using SmartGas;
using SmartGas.FirmwareUpgrade;
using SmartGas.WinForms.Helpers;
using SmartGas.WinForms.Properties;

namespace SmartGasMaster
{
    [SmartGasMainModule(typeof(Resources), "FirmwareUpgrade2", null, false,"AktualizacjaFirmware","ModułAktualizacjiOprogramowania", 100, false,"", ImageKey = "ID_9")]
    public partial class FirmwareUpgrade3UC : UserControl
    {
        /// <summary>
        /// Device object supplied by Init. Start, Stop and the remote check all read it.
        /// </summary>
        private SmartGasBase sG = null;
        /// <summary>
        /// The firmware that is loaded and usable. Null means there is none, and btnStart_Click
        /// then does nothing.
        /// </summary>
        private CRS04FirmwareFile firmwareFile = null;
        private CRS04UpgradeService upgradeService = null;


        public FirmwareUpgrade3UC()
        {
            InitializeComponent();
            this.chckForceUpgrade.Text = Resources.ForceUpgrade;
            label1.Text = Resources.Wersja;
            btnStart.Text = Resources.Rozpocznij;
            label2.Text = Resources.ŚcieżkaPliku;
            btnChoose.Text = Resources.Wskaż;
            btnStop.Text = Resources.Przerwij;
            label3.Text = Resources.MaxRozmiarStrony;
            label4.Text = "B";
            label5.Text = "ms";
            label6.Text = Resources.OpóźnieniePomiędzyWysyłanymiPakietami;
            
            // A single service serves this control for its whole life. The defaults of 820 bytes
            // and 10 ms are set before the bindings below, so the numeric boxes show them from the
            // start.
            upgradeService = new CRS04UpgradeService();
            upgradeService.MaxPageSize = 820;
            upgradeService.WaitForDevice = false;
            upgradeService.Progress += new EventHandler<EventArgs<string, int>>(UpgradeService_Progress);
            upgradeService.UpgradeCompleted += new EventHandler<CRS04UpgradeResult>(UpgradeService_UpgradeCompleted);
            upgradeService.UpgradeStarted += new EventHandler(UpgradeService_UpgradeStarted);
            upgradeService.WaitingForDevice += new EventHandler(UpgradeService_WaitingForDevice);
            upgradeService.DelayMSBetweenPackets = 10;

            // OnPropertyChanged writes each edit of the numeric box straight back to the service
            // property. The designer limits page size to 1–65535 and the delay to 0–30000 ms.
            this.nmMaxPageSize.DataBindings.Add("Value", upgradeService, "MaxPageSize", false, DataSourceUpdateMode.OnPropertyChanged);
            this.nmDelay.DataBindings.Add("Value", upgradeService, "DelayMSBetweenPackets", false, DataSourceUpdateMode.OnPropertyChanged);

            // A file dropped on the read-only path box is loaded the same way as one chosen with
            // the Choose button.
            this.txtFirmwarePath.AllowDrop = true;
            this.txtFirmwarePath.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBoxFiles_DragEnter);
            this.txtFirmwarePath.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBoxFiles_DragDrop);
            this.txtFirmwarePath.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBoxFiles_DragEnter);
        }
        /// <summary>
        /// Only a single file whose extension is exactly ".bin" gets the Copy effect. The
        /// comparison is case-sensitive, so "fw.BIN" gets None. A drop of several files leaves the
        /// effect unchanged.
        /// </summary>
        private void listBoxFiles_DragEnter(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files != null && files.Length == 1)
            {
                if (System.IO.Path.GetExtension(files[0])== ".bin")
                {
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                        e.Effect = DragDropEffects.Copy;
                }
                else if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Checks the same rule again before loading, because the drop itself carries the file
        /// list.
        /// </summary>
        private void listBoxFiles_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files != null)
            {
                if (files.Length == 1 && System.IO.Path.GetExtension(files[0]) == ".bin")
                {
                    firmwarePath(files[0]);
                }
            }
        }

        /// <summary>
        /// The service panel and the remote-check button are visible only while the device's
        /// ServiceMode is true. With DataSourceUpdateMode.Never, the controls never write Visible
        /// back to the device.
        /// </summary>
        public void Init(SmartGasBase sg)
        {
            sG = sg;
            this.pnlSrvice.DataBindings.Clear();
            this.pnlSrvice.DataBindings.Add("Visible", sG, "ServiceMode", false, DataSourceUpdateMode.Never);
            this.btnCheckNewFirmware.DataBindings.Add("Visible", sG, "ServiceMode", false, DataSourceUpdateMode.Never);
        }

        /// <summary>
        /// Invoke blocks the upgrade thread until the UI is updated. Disabling Start stops a second
        /// upgrade from being queued while this one runs.
        /// </summary>
        private void UpgradeService_UpgradeStarted(object sender, EventArgs e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.btnStart.Enabled = false;
                this.progressLabel1.Value = 0;
                this.lblProgress.Text = String.Empty;
                this.pnlProgress.Visible = true;
            }));
        }

        /// <summary>
        /// The progress panel is hidden before any message appears. Each Invoke is synchronous, so
        /// on success the device is disconnected only after the user closes the message box, and
        /// that disconnect runs on the upgrade thread.
        /// </summary>
        private void UpgradeService_UpgradeCompleted(object sender, CRS04UpgradeResult e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.pnlProgress.Visible = false;
                this.btnStart.Enabled = true;
            }));

            if (e.OK)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (e.NewFirmware != null)
                        MessageBox.Show(this, e.NewFirmware.ToString(), Resources.AktualizacjaUdana, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(this, Resources.ZaktualizowanoUrządzenie, Resources.AktualizacjaUdana, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));

                if (e.FirmwareChanged)
                    sG.Disconnect();
            }
            else
            {
                this.Invoke(new MethodInvoker(() =>
                    {
                        if (e.Exception != null)
                            MessageBox.Show(this, e.Exception.Message, Resources.FirmwareUpgrade, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show(this, Resources.AktualizacjaNieudana, Resources.FirmwareUpgrade, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
            }
        }

        /// <summary>
        /// Data1 carries the status text and Data2 the progress bar value.
        /// </summary>
        private void UpgradeService_Progress(object sender, EventArgs<string, int> e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.progressLabel1.Value = e.Data2;
                this.lblProgress.Text = e.Data1;
            }));
        }



        private void UpgradeService_WaitingForDevice(object sender, EventArgs e)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.lblProgress.Text = Resources.OczekiwanieNaRestartUrządzenia;
            }));
        }


        /// <summary>
        /// Does nothing when no file is loaded. Force upgrade skips the version check. Otherwise
        /// CanUpgradeFirmware compares the file header with the device's firmware and hardware
        /// version values, and a refusal only shows a message.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (firmwareFile != null)
            {
                upgradeService.Device = sG;

                if (upgradeService.Device != null)
                {
                    upgradeService.Firmware = firmwareFile;
                    upgradeService.ForceUpgrade = this.chckForceUpgrade.Checked;
                    // Uses the device's StopEvent, so btnStop_Click can interrupt this upgrade by
                    // setting it.
                    upgradeService.StopEvent = sG.StopEvent;

                    if (upgradeService.ForceUpgrade || CRS04UpgradeService.CanUpgradeFirmware(firmwareFile.Header, this.sG.ObjSet.InfoObjGroup.FIRMWARE_VERSION.Value, this.sG.ObjSet.InfoObjGroup.HARDWARE_VERSION.Value))
                    {
                        // StartUpgradeSync blocks, so it runs off the UI thread to keep the
                        // control responsive.
                        ThreadPool.QueueUserWorkItem((z) =>
                        {
                            upgradeService.StartUpgradeSync();
                        });
                    }
                    else
                    {
                        MessageBox.Show(this, Resources.WersjaFirmwareWUrządzeniuJestTakaSamaLubNowszaNiżWskazanaWPliku, Resources.AktualizacjaNiepotrzebna, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// If the dialog is cancelled, the file loaded earlier stays in place.
        /// </summary>
        private void btnChoose_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = Resources.FirmwareFiles + "|*.bin";

            if (openDlg.ShowDialog(this) == DialogResult.OK)
            {
                firmwarePath(openDlg.FileName);
            }
        }

        /// <summary>
        /// Clears the previous file first. A failed load therefore never leaves a stale file: if
        /// Init returns false, both boxes are emptied without a message; if it throws, the message
        /// is shown and the boxes are emptied.
        /// </summary>
        private void firmwarePath(string  of)
        {
            txtVerFWBL.Text= "";
            txtFirmwarePath.Text = "";
            firmwareFile = null;
            txtFirmwarePath.Text = of;
            firmwareFile = new CRS04FirmwareFile();

            try
            {
                if (firmwareFile.Init(txtFirmwarePath.Text))
                {
                    txtVerFWBL.Text = firmwareFile.Header.VersionString;
                }
                else
                {
                    txtVerFWBL.Text = "";
                    txtFirmwarePath.Text = "";
                    firmwareFile = null;
                }
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
                txtVerFWBL.Text = "";
                txtFirmwarePath.Text = "";
                firmwareFile = null;
            }

        }

        /// <summary>
        /// Sets the event that btnStart_Click gave the service. It depends on Init having set sG.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            sG.StopEvent.Set();
        }

        /// <summary>
        /// Asks for firmware at the HTTP_PATH stored in the device's CRS04 object set. A file that
        /// is found replaces firmwareFile, but the path box keeps its old text. Start is called in
        /// every case, so when nothing is found, a file loaded earlier, if any, is used.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            CRS04FirmwareFile fw = new SmartGas.FirmwareFTPChecker((sG.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.HTTP_PATH).CheckFirmware();

            if (fw != null)
            {
                firmwareFile = fw;

                try
                {
                    txtVerFWBL.Text = firmwareFile.Header.VersionString;
                }
                catch (Exception ex)
                {
                    Helpers.ShowExceptionMessage(this, ex);
                    txtVerFWBL.Text = "";
                    txtFirmwarePath.Text = "";
                    firmwareFile = null;
                }
            }

            this.btnStart_Click(null, EventArgs.Empty);
        }
    }
}
