/*
 * Shows and edits one numbered profile (1 to 3) of a CTS04 configuration. The top row holds
 * template load and save buttons, a device-type combo and two detection buttons, and the bottom
 * row holds a master-detail editor of that profile's items. The constructor ties the panel to the
 * globally active device, so the detection buttons are enabled only while that device's
 * communication channel is open. Init must run before any member that uses cfg or detector.
 * Detection goes through the profile's detector, whose Progress and Completed events drive a busy
 * overlay and result messages. Templates are parsed into EEPROM data that fills this profile's
 * items, and are saved as a version frame followed by write frames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.UI;
using System.IO;
using EvmeLix.Serial;
using EvmeLix.GazModem;
using CTS04Config.Model;

namespace CTS04Config.Configuration.ConfigControls
{
    /// <summary>
    /// Panel for a single profile; it is created with its profile number and bound to data later
    /// through Init.
    /// </summary>
    public class ProfileUC : UserControl
    {
        /// <summary>
        /// Profile number given to the constructor. GetProfile, GetCfgTye and Init act on it only
        /// for 1, 2 or 3.
        /// </summary>
        private byte profileN;
        /// <summary>
        /// Active device whose channel PropertyChanged event this panel is subscribed to. It is
        /// kept so that exactly that subscription can be removed when the device changes or the
        /// panel is disposed.
        /// </summary>
        private ICTS04Device devCTS;
        /// <summary>
        /// Configuration passed to Init; it is null until then, and GetProfile and the save and
        /// load paths dereference it.
        /// </summary>
        private CTS04Config.Model.IConfigurationCTS04V cfg;
        /// <summary>
        /// Detector chosen by Init from Detector1, Detector2 or Detector3 to match profileN.
        /// </summary>
        private IDeviceDetector detector;

        private System.ComponentModel.IContainer components;
        private SplitContainerEx splitContainerEx2;
        private System.Windows.Forms.Button btnDetect;
        private EvmeLix.UI.BindableComboBox cmbDevTypeProf1;
        private CTS04Config.ConfigMasterDetail configMasterDetail2;
        private System.Windows.Forms.Label lblProfile;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPaidDev;
        private System.Windows.Forms.ToolStripButton wczytajToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton zapiszToolStripMenuItem;

        /// <summary>
        /// The caller passes the profile number, which picks the configuration part and the
        /// detector later on.
        /// </summary>
        public ProfileUC(byte profileNum)
        {
            InitializeComponent();

            #region Language
            btnPaidDev.Text = Properties.Resources.Sparowane;
            lblProfile.Text = Properties.Resources.Profil1;
            label1.Text = Properties.Resources.UrządzenieRSGAZ2;
            toolStrip1.Text = "toolStrip1";
            wczytajToolStripMenuItem.Text = Properties.Resources.Wczytaj;
            zapiszToolStripMenuItem.Text = Properties.Resources.Zapisz;
            btnDetect.Text = Properties.Resources.Wykryj;
            btnPaidDev.Text = Properties.Resources.Sparowane;
            lblProfile.Text = Properties.Resources.Profil1;
            label1.Text = Properties.Resources.UrządzenieRSGAZ2;
            wczytajToolStripMenuItem.Image = Properties.Resources._1328866806_folder_open;
            wczytajToolStripMenuItem.Text = Properties.Resources.Wczytaj;
            zapiszToolStripMenuItem.Image = Properties.Resources._1371659425_stock_save;
            zapiszToolStripMenuItem.Text = Properties.Resources.Zapisz;
            btnDetect.Text = Properties.Resources.Wykryj;
            #endregion
            profileN = profileNum;
            // Both buttons start disabled; the channel handler enables them once it finds an open
            // channel.
            btnDetect.Enabled = false;
            btnPaidDev.Enabled = false;
            // Shows the profile number in the header label, overriding the fixed texts set above.
            lblProfile.Text = String.Format(Properties.Resources.Profil0, profileN.ToString());

            // Subscribes to changes of the global active device; Dispose removes this handler.
            AppConstants.DeviceNotification.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DeviceNotification_PropertyChanged);
            // A panel made while a device is already active starts from that device's channel.
            DeviceNotification_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ActiveDevice"));
            // Sets the buttons from the current devCTS; with no device it disables them.
            CommunicationChannel_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsOpen"));
        }




        #region IMasterDetailView Members
        /// <summary>
        /// Editor that Init fills with this profile's part and the configuration's view-model list.
        /// </summary>
        public IMasterDetailV MasterDetail
        {
            get { return this.configMasterDetail2; }
        }

        /// <summary>
        /// Raised by the detector while a detection runs. The title change goes through Invoke so
        /// the busy control is updated on this control's thread, and only when the busy control is
        /// a BusyCtrlv2.
        /// </summary>
        private void detector_Progress(object sender, ProgressArgs e)
        {
            Invoke((MethodInvoker)(() =>
                                       {
                                           var ctrl = AppConstants.BusyService.Control as BusyCtrlv2;
                                           if (ctrl != null) ctrl.TitleText = e.Progress;
                                       }));
        }

        /// <summary>
        /// Ends the busy state started by either detection button and reports the outcome. A
        /// cancelled run shows a notice; a failed run shows any device found so far and then the
        /// exception. A run that was neither cancelled nor failed shows the found device. Example:
        /// if IsCancelled is set with no exception, only the cancel notice appears.
        /// </summary>
        private void detector_Completed(object sender, CompletedArgs e)
        {
            Invoke((MethodInvoker)(() =>
                                       {
                                           AppConstants.BusyService.StopBusy();
                                           if (e.IsCancelled)
                                           {
                                               MessageBox.Show(this, Properties.Resources.Przerwano,
                                                               Properties.Resources.OperacjaPrzerwana, MessageBoxButtons.OK,
                                                               MessageBoxIcon.Information);
                                           }
                                           if (e.Exception != null)
                                           {
                                               #region aktualizacja danych urządzenia w polach detektora
                                               if (e.FoundDevice != null)
                                               {
                                                   MessageBox.Show(this, e.FoundDevice.ToString(),
                                                                e.FoundDevice.DeviceType,
                                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                                               }
                                               #endregion
                                               Helpers.ShowExceptionMessage(this, e.Exception);
                                           }
                                           if (!e.IsCancelled && e.Exception == null && e.FoundDevice != null)
                                           {
                                               MessageBox.Show(this, e.FoundDevice.ToString(), e.FoundDevice.DeviceType,
                                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                                              
                                           }
                                       }));
        }

        /// <summary>
        /// Binds the panel to a configuration; it can be called again with a new one. Handlers are
        /// removed from the old detector and also from the new one before being added, so calling
        /// Init again with the same detector does not attach them twice.
        /// </summary>
        public void Init(CTS04Config.Model.IConfigurationCTS04V config)
        {
            #region Detector
            if (detector != null)
            {
                detector.Progress -= new EventHandler<ProgressArgs>(detector_Progress);
                detector.Completed -= new EventHandler<CompletedArgs>(detector_Completed);
            }

            if (profileN == 1)
            {
                detector = config.Detector1;
                detector.Progress -= new EventHandler<ProgressArgs>(detector_Progress);
                detector.Completed -= new EventHandler<CompletedArgs>(detector_Completed);
            }
            else if (profileN == 2)
            {
                detector = config.Detector2;
                detector.Progress -= new EventHandler<ProgressArgs>(detector_Progress);
                detector.Completed -= new EventHandler<CompletedArgs>(detector_Completed);
            }
            else if (profileN == 3)
            {
                detector = config.Detector3;
                detector.Progress -= new EventHandler<ProgressArgs>(detector_Progress);
                detector.Completed -= new EventHandler<CompletedArgs>(detector_Completed);
            }
            detector.Progress += new EventHandler<ProgressArgs>(detector_Progress);
            detector.Completed += new EventHandler<CompletedArgs>(detector_Completed);

            #endregion
            cfg = config;
            // cfg is assigned just above because GetProfile reads it here.
            MasterDetail.Init(GetProfile(), config.Configuration);
            // Init may be called from a worker thread, so the combo rebinding is marshalled onto
            // the control's thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(()=>CmbBindings()));
            }
            else
            {
                CmbBindings();
            }
        }

        /// <summary>
        /// Rebinds the device-type combo to the detector. Existing bindings are cleared first so
        /// repeated calls do not add duplicate bindings for the same property. DataSource and
        /// SelectedItem are then bound to DeviceGMTypes and Device, updating on every property
        /// change.
        /// </summary>
        private void CmbBindings()
        {
            this.cmbDevTypeProf1.DataBindings.Clear();
            cmbDevTypeProf1.DisplayMember = "Name";
            cmbDevTypeProf1.ValueMember = "Value";
            cmbDevTypeProf1.DataSource = this.detector.DeviceGMTypes;
            if (detector != null)
            {
                this.cmbDevTypeProf1.DataBindings.Add("DataSource", detector, "DeviceGMTypes", false,
                                                     DataSourceUpdateMode.OnPropertyChanged);      
                this.cmbDevTypeProf1.DataBindings.Add("SelectedItem", detector, "Device", false,
                                                      DataSourceUpdateMode.OnPropertyChanged);
            }
        }

        #endregion

        #region Współpraca z kontrolką DeviceConnector



        /// <summary>
        /// Follows the globally active device. The old channel's handler is detached before devCTS
        /// is replaced, so a channel is never left pointing at this panel.
        /// </summary>
        private void DeviceNotification_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ActiveDevice")
            {
                if (devCTS != null)
                {
                    devCTS.DataProtocol.CommunicationChannel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(CommunicationChannel_PropertyChanged);
                }
                devCTS = AppConstants.DeviceNotification.ActiveDevice;
                if (devCTS != null)
                {
                    devCTS.DataProtocol.CommunicationChannel.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(CommunicationChannel_PropertyChanged);
                    // The device comes with its channel already open: the buttons follow it now.
                    CommunicationChannel_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsOpen"));
                }
            }

        }

        /// <summary>
        /// Sets both detection buttons to the active device's open state. The state is read from
        /// devCTS rather than from the sender, and the update is invoked on the UI thread because
        /// the channel may raise this event from another thread.
        /// </summary>
        private void CommunicationChannel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsOpen")
            {
                bool isOpen = false;
                if (devCTS != null)
                {
                    isOpen = devCTS.DataProtocol.CommunicationChannel.IsOpen;
                }
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<bool>(RefreshButtons), isOpen);
                }
                else
                {
                    RefreshButtons(isOpen);
                }
            }
        }

        private void RefreshButtons(bool commOpen)
        {
            this.btnDetect.Enabled = commOpen;
            this.btnPaidDev.Enabled = commOpen;
        }

        /// <summary>
        /// Configuration part for this profile: ConfigurationParts index equals the profile number.
        /// Index 0 is not used as a profile here; btnDetect reads its power settings from it. Any
        /// other number gives null.
        /// </summary>
        private CTS04Config.Model.IConfigurationPart GetProfile()
        {
            if(profileN == 1)
                return cfg.Model.ConfigurationParts[1];
            else if(profileN == 2)
                return cfg.Model.ConfigurationParts[2];
            else if(profileN == 3)
                return cfg.Model.ConfigurationParts[3];
            return null;
        }
        #endregion //Współpraca z kontrolką DeviceConnector
        #region Events

        #region Button Detect handlers
        /// <summary>
        /// Starts a detection of the device at this profile's address. The address defaults to
        /// 0xFFFF and the power-up delay to 1 when the matching items are not found. Items are
        /// looked up by their Name compared with localized resource strings. The connection is
        /// checked again right before the call, and the busy overlay started here is stopped in
        /// detector_Completed.
        /// </summary>
        private void btnDetect_Click(object sender, EventArgs e)
        {
            if (AppConstants.DeviceNotification.ActiveDevice != null && AppConstants.DeviceNotification.ActiveDevice.DataProtocol.CommunicationChannel.IsOpen)
            {
                ushort addr = 0xFFFF;
                #region adres urządzenia
                {
                    // Looks the address up in this profile's items.
                    var pItem =Array.Find(GetProfile().GetAll(), w => w.Name == Properties.Resources.AdresGazModemModbus);
                    if (pItem != null)
                        addr = (pItem as BytesValueConfigItem<ushort>).Value;
                }
                #endregion

                #region tryb zasilania rs-gaz2
                PowerUpModes pwrUpMd = PowerUpModes.Off;
                {
                    // The power settings come from part 0, not from this profile.
                    var pItem = Array.Find(cfg.Model.ConfigurationParts[0].GetAll(), w => w.Name == Properties.Resources.TrybZasilaniaRSGAZ2);
                    if (pItem != null)
                        pwrUpMd = (pItem as BytesValueConfigItem<PowerUpModes>).Value;
                } 
                #endregion

                #region opóźnienie zasilania rs-gaz2
                ushort pwrUpDlySec = 1;
                {
                    var pItem = Array.Find(cfg.Model.ConfigurationParts[0].GetAll(), w => w.Name == Properties.Resources.OpóźnienieZasilaniaRSGAZ2);
                    if (pItem != null)
                        pwrUpDlySec = (pItem as BytesValueConfigItem<ushort>).Value;
                } 
                #endregion
                if (AppConstants.DeviceNotification.ActiveDevice != null && AppConstants.DeviceNotification.ActiveDevice.DataProtocol.CommunicationChannel.IsOpen)
                {
                    AppConstants.BusyService.StartBusy(new BusyCtrlv2(AppConstants.StopEvent, Properties.Resources.PobieranieDanychZUrządzeniaRSGAZ2));
                    detector.Detect(AppConstants.DeviceNotification.ActiveDevice, addr, pwrUpDlySec);
                }
                else
                    MessageBox.Show(Properties.Resources.NiepodłączoneUrządzenieRSGAZ2);
                return;
            }
             MessageBox.Show(this, Properties.Resources.BrakOtwartegoPołączeniaZUrządzeniem, Properties.Resources.BrakPołączenia,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }


        #endregion

        /// <summary>
        /// Reloads the available device types each time the list opens, then rebinds so the combo
        /// shows the fresh list.
        /// </summary>
        private void cmbDevTypeProf1_DropDown(object sender, EventArgs e)
        {
            this.detector.RefreshGMTypes();
            CmbBindings();
        }
        #endregion //Events
        #region Migruj z głównego



        /// <summary>
        /// Asks for a template file that must exist. The chosen folder is stored in
        /// DeviceProfilesDir so the next dialog opens there. Cancel gives null.
        /// </summary>
        private string GetFileNameToLoad()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = Properties.Resources.WskażSzablonUrządzeniaDoWczytania;
            ofd.Filter = Properties.Resources.PlikiSzablonówTcts;
            ofd.InitialDirectory = AppConstants.Configuration.DeviceProfilesDir;
            ofd.CheckFileExists = true;
            if(ofd.ShowDialog() == DialogResult.OK)
            {
                AppConstants.Configuration.DeviceProfilesDir = Path.GetDirectoryName(ofd.FileName);
                return ofd.FileName;
            }
            return null;
        }


        /// <summary>
        /// Same as the load dialog but for saving; on cancel it returns null and the folder setting
        /// is left unchanged.
        /// </summary>
        private string GetFileNameToSave()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = Properties.Resources.PlikiSzablonówTcts;
            sfd.Title = Properties.Resources.ZapiszSzablonUrządzenia;
            sfd.InitialDirectory = AppConstants.Configuration.DeviceProfilesDir;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                AppConstants.Configuration.DeviceProfilesDir = Path.GetDirectoryName(sfd.FileName);
                return sfd.FileName;
            }
            return null;
        }


        /// <summary>
        /// Maps the profile number to its configuration type: 1, 2 and 3 go to Profile1 through
        /// Profile3, and anything else goes to Device.
        /// </summary>
        private ConfigurationType GetCfgTye(byte prof)
        {
            if (prof == 1) return ConfigurationType.Profile1;
            else if (prof == 2) return ConfigurationType.Profile2;
            else if (prof == 3) return ConfigurationType.Profile3;
            else return ConfigurationType.Device;
        }

        /// <summary>
        /// Fills only this profile's part from the parsed data in File mode. Errors raised during
        /// filling are shown over the first open form rather than thrown.
        /// </summary>
        private void FillAllConfigurationElements(EEPROMData[] data)
        {
            RegisterMapHelper.FillAllConfigurationElements(data, Model.InitializeMode.File,
                                                           new Model.IConfigurationPart[] { GetProfile() }, GetCfgTye(profileN),
                                                           (ex)
                                                           =>
                                                           {
                                                               Helpers.ShowExceptionMessage(
                                                                   Application.OpenForms[0], ex);
                                                           });
        }

        /// <summary>
        /// Loads a template from bytes already in memory; otherwise it matches ReadProfAllData.
        /// </summary>
        public void LoadProfData(byte[] data)
        {
            try
            {
                using (var ms = new MemoryStream(data))
                {
                    string cfgVer;
                    var cfgData = (new Model.FileConfigurationService(ms)).Get(out cfgVer);
                    FillAllConfigurationElements(cfgData);
                    Enabled = true;

                    var initNow = DateTime.Now;
                    // Ticks only items that the fill just set. Example: an item in File mode whose
                    // InitializedTime is 1.2 s before initNow is checked, and one set 5 s earlier
                    // is left as it is. Items are never unchecked here.
                    foreach (IConfigItemVM item in cfg.Configuration.FindAll(w => Array.Exists(GetProfile().GetAll(), p => w.ControlView.Config == p)))
                    {
                        if (item.ControlView.Config.WasInitialized && item.ControlView.Config.InitMode == CTS04Config.Model.InitializeMode.File)
                        {
                            if ((initNow - item.ControlView.Config.InitializedTime).TotalSeconds < 3)
                            {
                                item.IsChecked = true;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        /// <summary>
        /// Loads a template file into this profile. Parse and fill errors are both caught and shown
        /// with the exception's message.
        /// </summary>
        private void ReadProfAllData(string path)
        {
            try
            {
                using (var fs = new FileStream(path, FileMode.Open))
                {
                    string cfgVer;
                    var cfgData = (new Model.FileConfigurationService(fs)).Get(out cfgVer);
                    FillAllConfigurationElements(cfgData);
                    Enabled = true;

                    var initNow = DateTime.Now;
                    // Ticks every item of this profile that was initialized from File less than 3
                    // seconds before initNow, so the items just loaded are marked for sending or
                    // saving.
                    foreach (IConfigItemVM item in cfg.Configuration.FindAll(w => Array.Exists(GetProfile().GetAll(), p => w.ControlView.Config == p)))
                    {
                        if (item.ControlView.Config.WasInitialized && item.ControlView.Config.InitMode == CTS04Config.Model.InitializeMode.File)
                        {
                            if ((initNow - item.ControlView.Config.InitializedTime).TotalSeconds < 3)
                            {
                                item.IsChecked = true;
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }

        /// <summary>
        /// Writes only checked, valid items. When nothing qualifies or packing fails, it returns
        /// without writing or confirming, and an existing file is overwritten.
        /// </summary>
        private void SaveProfileAllData(string path)
        {
            byte[] devData = PreapareConfigurationData(false);
            if (devData == null) return;
            File.WriteAllBytes(path, devData);
            MessageBox.Show(this, Properties.Resources.ZapisanoPlikZDanymi, Properties.Resources.OperacjaUdana, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }


        private void wczytajToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = GetFileNameToLoad();
            if (!string.IsNullOrEmpty(path)) ReadProfAllData(path);
        }

        private void zapiszToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = GetFileNameToSave();
            if (!string.IsNullOrEmpty(path)) SaveProfileAllData(path);
        }

        /// <summary>
        /// Packs this profile's items into one byte array: a configuration-version frame first,
        /// then one write frame per item. Frames that come back null are skipped. With all false
        /// only checked, valid items count. It returns null when no items qualify, when there are
        /// no bytes, or after a packing exception, which is shown to the user.
        /// </summary>
        public byte[] PreapareConfigurationData(bool all)
        {
            List<IConfigItemVM> validItems = new List<IConfigItemVM>();
            foreach (IConfigItemVM item in cfg.Configuration.FindAll(w=>Array.Exists(GetProfile().GetAll(), p=>w.ControlView.Config==p)))
            {
                if (all)
                    validItems.Add(item);
                else
                {
                    if (item.IsChecked && item.ControlView.Config.IsValid)
                        validItems.Add(item);
                }
            }
            IConfigItemVM[] validItemsArray = (validItems.Count > 0) ? validItems.ToArray() : null;
            if (validItemsArray != null)
            {
                #region get config to send
                EEPROMData[] cfgToSend = GetConfigToSend(validItemsArray, all);
                #endregion //get config to send
                #region packetize config and save to stream
                try
                {
                    List<byte> data = new List<byte>();
                    data.AddRange(CTS04DeviceHelper.GetConfigurationVersionFrame(cfg.Model.ConfigVersion, 0).RawFrame);
                    foreach (var item in cfgToSend)
                    {

                        var itemToSend = CTS04DeviceHelper.GetConfigurationWriteFrame(GetCfgTye(profileN), item.Data, item.StartAddress, 0);
                        if (itemToSend != null)
                            data.AddRange(itemToSend.RawFrame);
                    }
                    return data.Count > 0 ? data.ToArray() : null;

                }
                catch (Exception ex)
                {
                    Helpers.ShowExceptionMessage(this, ex);
                }
                #endregion
            }
            return null;
        }





        #region Configuration Parts
        /// <summary>
        /// Turns each qualifying item into EEPROMData using the register address that this
        /// profile's RegistersMap holds for the item's config and the config's raw bytes. The all
        /// and IsChecked/IsValid filter repeats the caller's, so the same items pass.
        /// </summary>
        private EEPROMData[] GetConfigToSend(IConfigItemVM[] items, bool all)
        {
            List<EEPROMData> configList = new List<EEPROMData>();
            #region append Device configuration
            foreach (var item in items)
            {
                if (all || (item.IsChecked && item.ControlView.Config.IsValid))
                    configList.Add(new EEPROMData(ConfigurationType.Profile1, GetProfile().RegistersMap[item.ControlView.Config], item.ControlView.Config.GetRawData()));
            }

            #endregion //append Device configuration
            return (configList != null) ? configList.ToArray() : new EEPROMData[0];
        }
        #endregion //Configuration Parts


        #endregion

        /// <summary>
        /// Reads the device paired with this profile by passing profileN to the detector. The busy
        /// overlay stays up until detector_Completed stops it.
        /// </summary>
        private void btnPaidDev_Click(object sender, EventArgs e)
        {
            if (AppConstants.DeviceNotification.ActiveDevice != null && AppConstants.DeviceNotification.ActiveDevice.DataProtocol.CommunicationChannel.IsOpen)
            {
                AppConstants.BusyService.StartBusy(new BusyCtrlv2(AppConstants.StopEvent, Properties.Resources.OdczytTabliczkiSparowanegoUrządzenia));
                detector.Detect(AppConstants.DeviceNotification.ActiveDevice, profileN);
                return;
            }
            MessageBox.Show(this, Properties.Resources.BrakOtwartegoPołączeniaZUrządzeniem, Properties.Resources.BrakPołączenia,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        /// <summary>
        /// Releases designer components and detaches both event subscriptions made by this panel,
        /// so the global notifier no longer holds a reference to it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // A disposed panel no longer follows the active device nor its channel.
                AppConstants.DeviceNotification.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(DeviceNotification_PropertyChanged);
                if (devCTS != null)
                    devCTS.DataProtocol.CommunicationChannel.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(CommunicationChannel_PropertyChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a horizontal split whose fixed 29-pixel top row holds the label,
        /// toolbar, device combo and buttons, with the master-detail editor filling the bottom.
        /// Several texts set here are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileUC));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainerEx2 = new SplitContainerEx();
            this.btnPaidDev = new System.Windows.Forms.Button();
            this.lblProfile = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.wczytajToolStripMenuItem = new System.Windows.Forms.ToolStripButton();
            this.zapiszToolStripMenuItem = new System.Windows.Forms.ToolStripButton();
            this.btnDetect = new System.Windows.Forms.Button();
            this.cmbDevTypeProf1 = new EvmeLix.UI.BindableComboBox();
            this.configMasterDetail2 = new CTS04Config.ConfigMasterDetail();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerEx2)).BeginInit();
            this.splitContainerEx2.Panel1.SuspendLayout();
            this.splitContainerEx2.Panel2.SuspendLayout();
            this.splitContainerEx2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "1328866806_folder-open.png");
            this.imageList1.Images.SetKeyName(1, "1371659425_stock_save.png");
            this.imageList1.Images.SetKeyName(2, "1384441770_search.png");
            // 
            // splitContainerEx2
            // 
            this.splitContainerEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerEx2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerEx2.IsSplitterFixed = true;
            this.splitContainerEx2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerEx2.Name = "splitContainerEx2";
            this.splitContainerEx2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerEx2.Panel1
            // 
            this.splitContainerEx2.Panel1.Controls.Add(this.btnPaidDev);
            this.splitContainerEx2.Panel1.Controls.Add(this.lblProfile);
            this.splitContainerEx2.Panel1.Controls.Add(this.label1);
            this.splitContainerEx2.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainerEx2.Panel1.Controls.Add(this.btnDetect);
            this.splitContainerEx2.Panel1.Controls.Add(this.cmbDevTypeProf1);
            // 
            // splitContainerEx2.Panel2
            // 
            this.splitContainerEx2.Panel2.Controls.Add(this.configMasterDetail2);
            this.splitContainerEx2.Size = new System.Drawing.Size(742, 298);
            this.splitContainerEx2.SplitterDistance = 29;
            this.splitContainerEx2.TabIndex = 6;
            // 
            // btnPaidDev
            // 
            this.btnPaidDev.Location = new System.Drawing.Point(659, 2);
            this.btnPaidDev.Name = "btnPaidDev";
            this.btnPaidDev.Size = new System.Drawing.Size(80, 23);
            this.btnPaidDev.TabIndex = 6;
            this.btnPaidDev.Text = Properties.Resources.Sparowane;
            this.btnPaidDev.UseVisualStyleBackColor = true;
            this.btnPaidDev.Click += new System.EventHandler(this.btnPaidDev_Click);
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.BackColor = System.Drawing.Color.White;
            this.lblProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblProfile.Location = new System.Drawing.Point(3, 4);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Size = new System.Drawing.Size(65, 20);
            this.lblProfile.TabIndex = 5;
            this.lblProfile.Text = "Profil 1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(244, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Urządzenie RS-GAZ2:";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wczytajToolStripMenuItem,
            this.zapiszToolStripMenuItem});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(82, 1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(55, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // wczytajToolStripMenuItem
            // 
            this.wczytajToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.wczytajToolStripMenuItem.Image = Properties.Resources._1328866806_folder_open;
            this.wczytajToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.wczytajToolStripMenuItem.Name = "wczytajToolStripMenuItem";
            this.wczytajToolStripMenuItem.Size = new System.Drawing.Size(23, 22);
            this.wczytajToolStripMenuItem.Text = "tsbLoadTemplate";
            this.wczytajToolStripMenuItem.ToolTipText = "Wczytaj dane z szablonu do aktywnego profilu";
            this.wczytajToolStripMenuItem.Click += new System.EventHandler(this.wczytajToolStripMenuItem_Click);
            // 
            // zapiszToolStripMenuItem
            // 
            this.zapiszToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zapiszToolStripMenuItem.Image = Properties.Resources._1371659425_stock_save;
            this.zapiszToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zapiszToolStripMenuItem.Margin = new System.Windows.Forms.Padding(6, 1, 0, 2);
            this.zapiszToolStripMenuItem.Name = "zapiszToolStripMenuItem";
            this.zapiszToolStripMenuItem.Size = new System.Drawing.Size(23, 22);
            this.zapiszToolStripMenuItem.Text = "toolStripButton2";
            this.zapiszToolStripMenuItem.ToolTipText = "Zapisz dane z aktywnego profilu do szablonu. Szablon może później zostać wczytany do innego profilu";
            this.zapiszToolStripMenuItem.Click += new System.EventHandler(this.zapiszToolStripMenuItem_Click);
            // 
            // btnDetect
            // 
            this.btnDetect.ImageKey = "1384441770_search.png";
            this.btnDetect.ImageList = this.imageList1;
            this.btnDetect.Location = new System.Drawing.Point(585, 2);
            this.btnDetect.Name = "btnDetect";
            this.btnDetect.Size = new System.Drawing.Size(68, 23);
            this.btnDetect.TabIndex = 4;
            this.btnDetect.Text = Properties.Resources.Wykryj;
            this.btnDetect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDetect.UseVisualStyleBackColor = true;
            this.btnDetect.Click += new System.EventHandler(this.btnDetect_Click);
            // 
            // cmbDevTypeProf1
            // 
            this.cmbDevTypeProf1.DisableMouseWheel = true;
            this.cmbDevTypeProf1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevTypeProf1.FormattingEnabled = true;
            this.cmbDevTypeProf1.Location = new System.Drawing.Point(381, 3);
            this.cmbDevTypeProf1.Name = "cmbDevTypeProf1";
            this.cmbDevTypeProf1.Size = new System.Drawing.Size(198, 21);
            this.cmbDevTypeProf1.TabIndex = 2;
            this.cmbDevTypeProf1.DropDown += new System.EventHandler(this.cmbDevTypeProf1_DropDown);
            // 
            // configMasterDetail2
            // 
            this.configMasterDetail2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configMasterDetail2.Location = new System.Drawing.Point(0, 0);
            this.configMasterDetail2.Name = "configMasterDetail2";
            this.configMasterDetail2.Size = new System.Drawing.Size(742, 265);
            this.configMasterDetail2.TabIndex = 0;
            // 
            // ProfileUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerEx2);
            this.Name = "ProfileUC";
            this.Size = new System.Drawing.Size(742, 298);
            this.splitContainerEx2.Panel1.ResumeLayout(false);
            this.splitContainerEx2.Panel1.PerformLayout();
            this.splitContainerEx2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerEx2)).EndInit();
            this.splitContainerEx2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
