/*
 * Shows a device panel with a diagnostic readout, the activity state and the unsent-data flags for
 * profiles 1 to 3, and offers device commands: program stop, reset, download or delete of stored
 * data, and the diagnostics and transmission-preview windows. The panel follows the app-wide
 * active device through AppConstants.DeviceNotification. The Device setter moves a PropertyChanged
 * subscription onto each new device, and the "DiagnosticInfo", "ActivePrograms", "InfoTab" and
 * "Authorization" notifications repaint the matching controls on the UI thread. Device commands
 * run on ThreadPool work items and report back through Invoke'd message boxes and the shared
 * AppConstants.BusyService overlay. Visibility of the data buttons follows the login level, while
 * their enabled state follows the connection and the per-profile flags. Dispose detaches both
 * subscriptions.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.GazModem;
using CTS04Config.Firmware;
using CTS04Config.Properties;
using CTS04Config.ServiceFunctions;

#endregion

namespace CTS04Config.DeviceFunc
{
    public partial class DeviceInfoAdditional : UserControl
    {
        /// <summary>
        /// One balloon tooltip shared by two labels. lblErrors gets the list of hardware errors and
        /// lblActivity gets the full activity description when it is too long to show inline.
        /// </summary>
        private readonly ToolTip tt;
        /// <summary>
        /// Backing field for Device. Assign it only through the property so the PropertyChanged
        /// subscription moves with it.
        /// </summary>
        private ICTS04Device m_Device;

        /// <summary>
        /// Designer container that owns imageList1 and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Label label1;
        private Label label3;
        private Label lblRsGazTime;
        private Label label5;
        private Label lblGSMTime;
        private Label label7;
        private Label lblAllTime;
        private Label label4;
        private Label lblTemp;
        private Label label6;
        /// <summary>
        /// Shows a one-word summary of the diagnostic error flags. Its tooltip lists each flag that
        /// is set.
        /// </summary>
        private Label lblErrors;
        /// <summary>
        /// The three unsent-data checkboxes mirror IsRsGazDataExists for profiles 1 to 3. They are
        /// disabled in the designer, so they only display state and never take input.
        /// </summary>
        private CheckBox chckUnsendData1;
        private CheckBox chckUnsendData2;
        private CheckBox chckUnsendData3;
        private Label label8;
        /// <summary>
        /// The GSM, input, opto, battery and antenna checkboxes are display-only indicators,
        /// disabled in the designer and set from DiagnosticInfo.
        /// </summary>
        private CheckBox chckGSM;
        private CheckBox chckIn1;
        private CheckBox chckIn2;
        private CheckBox chckOpto;
        private CheckBox chckChangeBatteriesSynch;
        private CheckBox chckAntena;
        /// <summary>
        /// Download buttons for profiles 1 to 3. ShowProperButtons decides whether they are shown,
        /// and ShowUnsentDataFlags and SetConnected decide whether they are enabled.
        /// </summary>
        private Button btnGetUnsentData1;
        private Button btnGetUnsentData2;
        private Button btnGetUnsentData3;
        private ImageList imageList1;
        /// <summary>
        /// Delete buttons for profiles 1 to 3. They are shown only at the Owner and Producer levels
        /// and are enabled by the same flags as the download buttons.
        /// </summary>
        private Button btnRemData1;
        private Button btnRemData2;
        private Button btnRemData3;
        private Button btnDiagnostics;
        private Button btnProgramStop;
        private Button btnReset;
        private Button btnRefresh;
        private Button btnDebuger;
        /// <summary>
        /// Shows the sleep or busy state from ActivePrograms. A long description goes into its
        /// tooltip.
        /// </summary>
        private Label lblActivity;
        private Label label9;
        private Button btnRefreshActivity;

        /// <summary>
        /// The control is not bound to any device when built. Device is set only when the
        /// notification source next reports a change of "ActiveDevice", so until then every device
        /// handler stays silent.
        /// </summary>
        public DeviceInfoAdditional()
        {
            // The designer sets most of these captions too. The assignments below then set them
            // from Resources again.
            InitializeComponent();
            label1.Text = Resources.InformacjeOUrządzeniu;
            label3.Text = Resources.CzasRsGaz;
            label5.Text = Resources.CzasGSM;
            label7.Text = Resources.CzasCałkowity;
            label4.Text = Resources.TemperaturaC;
            label6.Text = Resources.BłędySprzętowe;
            chckUnsendData1.Text = Resources.NiewysłaneDaneUrządzenie1;
            chckUnsendData2.Text = Resources.NiewysłaneDaneUrządzenie2;
            chckUnsendData3.Text = Resources.NiewysłaneDaneUrządzenie3;
            label8.Text = Resources.StanWejść;
            chckGSM.Text = "GSM";
            chckIn1.Text = Resources.Wejście1;
            chckIn2.Text = Resources.Wejście2;
            chckOpto.Text = "Opto-Gaz";
            chckChangeBatteriesSynch.Text = Resources.WymianaBaterii;
            chckAntena.Text = Resources.AntenaZewnętrzna;
            btnProgramStop.Text = Resources.ProgramSTOP;
            btnReset.Text = Resources.ResetUrządzenia;
            btnDiagnostics.Text = Resources.Diagnostyka;
            btnRemData3.Text = Resources.Usuń;
            btnRemData2.Text = Resources.Usuń;
            btnRemData1.Text = Resources.Usuń;
            // The designer gives the download buttons the Pobierz text. These lines replace it
            // with Pobierz2.
            btnGetUnsentData3.Text = Resources.Pobierz2;
            btnGetUnsentData2.Text = Resources.Pobierz2;
            btnGetUnsentData1.Text = Resources.Pobierz2;
            btnDebuger.Text = Resources.PodglądTransmisji;
            label9.Text = Resources.Aktywność;
            label1.Text = Resources.InformacjeOUrządzeniu;
            label3.Text = Resources.CzasRsGaz;
            label5.Text = Resources.CzasGSM;
            label7.Text = Resources.CzasCałkowity;
            label4.Text = Resources.TemperaturaC;
            label6.Text = Resources.BłędySprzętowe;
            chckUnsendData1.Text = Resources.NiewysłaneDaneUrządzenie1;
            chckUnsendData2.Text = Resources.NiewysłaneDaneUrządzenie2;
            chckUnsendData3.Text = Resources.NiewysłaneDaneUrządzenie3;
            label8.Text = Resources.StanWejść;
            chckIn1.Text = Resources.Wejście1;
            chckIn2.Text = Resources.Wejście2;
            chckChangeBatteriesSynch.Text = Resources.WymianaBaterii;
            chckAntena.Text = Resources.AntenaZewnętrzna;
            btnProgramStop.Text = Resources.ProgramSTOP;
            btnReset.Text = Resources.ResetUrządzenia;
            btnDiagnostics.Text = Resources.Diagnostyka;
            btnRemData3.Text = Resources.Usuń;
            btnRemData2.Text = Resources.Usuń;
            btnRemData1.Text = Resources.Usuń;
            btnRefresh.Image = Resources._1384269710_gtk_refresh;
            btnDebuger.Text = Resources.PodglądTransmisji;
            label9.Text = Resources.Aktywność;
            btnRefreshActivity.Image = Resources._1384269710_gtk_refresh;
            // ShowAlways lets the balloon appear even while the parent form is not the active
            // window.
            tt = new ToolTip {BackColor = Color.Yellow, IsBalloon = true, ShowAlways = true, ToolTipIcon = ToolTipIcon.Info, ToolTipTitle = Resources.Informacja};
            // Each data button stays disabled until an "InfoTab" notification reports stored data
            // for its profile.
            btnGetUnsentData1.Enabled = false;
            btnGetUnsentData2.Enabled = false;
            btnGetUnsentData3.Enabled = false;
            btnRemData1.Enabled = false;
            btnRemData2.Enabled = false;
            btnRemData3.Enabled = false;
            // The data buttons stay hidden until an "Authorization" notification reports an open
            // channel and a login level that allows them.
            btnGetUnsentData1.Visible = false;
            btnGetUnsentData2.Visible = false;
            btnGetUnsentData3.Visible = false;
            btnRemData1.Visible = false;
            btnRemData2.Visible = false;
            btnRemData3.Visible = false;
            // AppConstants.DeviceNotification is reached through the class, so this subscription
            // would keep the control reachable after it is gone. Dispose removes it again.
            AppConstants.DeviceNotification.PropertyChanged += DeviceNotification_PropertyChanged;
        }

        /// <summary>
        /// The device commands work only in a session: off while none is open (the unsent-data
        /// buttons too; their next session's flags enable them again), on at Połącz. Diagnostyka
        /// opens its window without one.
        /// </summary>
        internal void SetConnected(bool connected)
        {
            // Only enabled state changes here. Visibility stays with ShowProperButtons, so a
            // visible button can still be greyed out.
            btnProgramStop.Enabled = btnReset.Enabled = btnRefresh.Enabled = btnRefreshActivity.Enabled = btnDebuger.Enabled = connected;
            if (!connected)
                btnGetUnsentData1.Enabled = btnGetUnsentData2.Enabled = btnGetUnsentData3.Enabled = btnRemData1.Enabled = btnRemData2.Enabled = btnRemData3.Enabled = false;
        }

        /// <summary>
        /// May run on any thread. It only swaps the Device reference and touches no control, so it
        /// needs no Invoke.
        /// </summary>
        private void DeviceNotification_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler ignores every other property name on the notification source.
            if (e.PropertyName == "ActiveDevice")
            {
                Device = AppConstants.DeviceNotification.ActiveDevice;
            }
        }


        /// <summary>
        /// The setter accepts null, which only detaches; Dispose relies on this. Assigning the same
        /// device again unsubscribes and then subscribes, so the handler is still attached exactly
        /// once.
        /// </summary>
        protected ICTS04Device Device
        {
            get { return m_Device; }
            set
            {
                // Detach before replacing so the previous device can no longer repaint this panel.
                if (m_Device != null)
                {
                    m_Device.PropertyChanged -= m_Device_PropertyChanged;
                }
                m_Device = value;
                if (m_Device != null)
                {
                    m_Device.PropertyChanged += m_Device_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// The device raises these notifications, possibly off the UI thread. The first two
        /// sections always Invoke. The last two read device values on the raising thread first and
        /// Invoke only when InvokeRequired. Invoke is synchronous, so the raising thread waits
        /// until the repaint finishes. Each event carries one PropertyName, so only one section
        /// runs per call.
        /// </summary>
        private void m_Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null DiagnosticInfo skips the whole update and leaves the previous values on
            // screen.
            if (e.PropertyName == "DiagnosticInfo" && Device.DiagnosticInfo != null)
            {
                // Device.DiagnosticInfo is read again inside the delegate, once per use, on the UI
                // thread.
                Invoke((MethodInvoker) delegate
                {
                    lblRsGazTime.Text = Device.DiagnosticInfo.RSGazWorkTimeDesc;
                    lblGSMTime.Text = Device.DiagnosticInfo.GSMWorkTimeDesc;
                    lblAllTime.Text = Device.DiagnosticInfo.AllWorkTimeDesc;
                    // "F2" rounds to two decimals, so 23.456 shows as "23.46", with the current
                    // culture's decimal separator.
                    lblTemp.Text = Device.DiagnosticInfo.Temp.ToString("F2");

                    // Any one of these eleven flags turns the summary red with the Występują text.
                    // Only when all eleven are clear does it show Brak1 on a transparent
                    // background.
                    if (Device.DiagnosticInfo.FlashCommunication || Device.DiagnosticInfo.Power_Fail_Error || Device.DiagnosticInfo.RSG_Current_Error ||
                        Device.DiagnosticInfo.RTC_Date || Device.DiagnosticInfo.RTC_Power_Fail || Device.DiagnosticInfo.RTCCommunication ||
                        Device.DiagnosticInfo.CurrentCounter || Device.DiagnosticInfo.RTC_BatteryBackUpError || Device.DiagnosticInfo.GSM_PIN_Error ||
                        Device.DiagnosticInfo.SIMCARD_None || Device.DiagnosticInfo.LastPinTry)
                    {
                        lblErrors.BackColor = Color.Red;
                        lblErrors.ForeColor = Color.Yellow;
                        lblErrors.Text = Resources.Występują;
                    }
                    else
                    {
                        lblErrors.BackColor = Color.Transparent;
                        lblErrors.ForeColor = Color.Black;
                        lblErrors.Text = Resources.Brak1;
                    }
                    // Builds one line per flag that is set, in the same order as the check above.
                    // With no flag set the tooltip text is an empty string.
                    var sb = new StringBuilder();
                    if (Device.DiagnosticInfo.FlashCommunication) sb.AppendLine(Resources.KomunikacjaZPamięciąFlash);
                    if (Device.DiagnosticInfo.Power_Fail_Error) sb.AppendLine(Resources.Zasilanie);
                    if (Device.DiagnosticInfo.RSG_Current_Error) sb.AppendLine(Resources.PrądRSGAZ2);
                    if (Device.DiagnosticInfo.RTC_Date) sb.AppendLine(Resources.CzasRTC);
                    if (Device.DiagnosticInfo.RTC_Power_Fail) sb.AppendLine(Resources.ZasilanieRTC);
                    if (Device.DiagnosticInfo.RTCCommunication) sb.AppendLine(Resources.KomunikacjaZRTC);
                    if (Device.DiagnosticInfo.CurrentCounter) sb.AppendLine(Resources.LicznikPrądu);
                    if (Device.DiagnosticInfo.RTC_BatteryBackUpError) sb.AppendLine(Resources.BateriaRTC);
                    if (Device.DiagnosticInfo.GSM_PIN_Error) sb.AppendLine(Resources.BłędnyPIN);
                    if (Device.DiagnosticInfo.SIMCARD_None) sb.AppendLine(Resources.BrakKartySIM);
                    if (Device.DiagnosticInfo.LastPinTry) sb.AppendLine(Resources.WyczerpanoLimitPróbWprowadzaniaKoduPinDoKartySIM);
                    tt.SetToolTip(lblErrors, sb.ToString());
                    // Each indicator below follows one rule: checked shows red on yellow,
                    // unchecked shows black on transparent.
                    chckGSM.Checked = Device.DiagnosticInfo.SW1;
                    if (chckGSM.Checked)
                    {
                        chckGSM.BackColor = Color.Yellow;
                        chckGSM.ForeColor = Color.Red;
                    }
                    else
                    {
                        chckGSM.BackColor = Color.Transparent;
                        chckGSM.ForeColor = Color.Black;
                    }
                    // The antenna box is inverted. A cleared SW2 bit checks it.
                    chckAntena.Checked = !Device.DiagnosticInfo.SW2;
                    if (chckAntena.Checked)
                    {
                        chckAntena.BackColor = Color.Yellow;
                        chckAntena.ForeColor = Color.Red;
                    }
                    else
                    {
                        chckAntena.BackColor = Color.Transparent;
                        chckAntena.ForeColor = Color.Black;
                    }
                    // The caption depends on chckGSM, so it must be set after chckGSM.Checked.
                    // With SW1 set it reads Parowanie, otherwise WymianaBaterii. The checked state
                    // itself comes from the Button flag.
                    chckChangeBatteriesSynch.Text = chckGSM.Checked ? Resources.Parowanie : Resources.WymianaBaterii;
                    chckChangeBatteriesSynch.Checked = Device.DiagnosticInfo.Button;
                    if (chckChangeBatteriesSynch.Checked)
                    {
                        chckChangeBatteriesSynch.BackColor = Color.Yellow;
                        chckChangeBatteriesSynch.ForeColor = Color.Red;
                    }
                    else
                    {
                        chckChangeBatteriesSynch.BackColor = Color.Transparent;
                        chckChangeBatteriesSynch.ForeColor = Color.Black;
                    }
                    chckIn1.Checked = Device.DiagnosticInfo.IN1;
                    if (chckIn1.Checked)
                    {
                        chckIn1.BackColor = Color.Yellow;
                        chckIn1.ForeColor = Color.Red;
                    }
                    else
                    {
                        chckIn1.BackColor = Color.Transparent;
                        chckIn1.ForeColor = Color.Black;
                    }
                    chckIn2.Checked = Device.DiagnosticInfo.IN2;
                    if (chckIn2.Checked)
                    {
                        chckIn2.BackColor = Color.Yellow;
                        chckIn2.ForeColor = Color.Red;
                    }
                    else
                    {
                        chckIn2.BackColor = Color.Transparent;
                        chckIn2.ForeColor = Color.Black;
                    }
                    chckOpto.Checked = Device.DiagnosticInfo.OptoDetect;
                    if (chckOpto.Checked)
                    {
                        chckOpto.BackColor = Color.Yellow;
                        chckOpto.ForeColor = Color.Red;
                    }
                    else
                    {
                        chckOpto.BackColor = Color.Transparent;
                        chckOpto.ForeColor = Color.Black;
                    }
                });
            }
            if (e.PropertyName == "ActivePrograms")
            {
                Invoke((MethodInvoker) delegate
                {
                    // A Check value of 0 is shown as the grey Uśpiony state with its tooltip
                    // cleared.
                    if (Device.ActivePrograms.Check == 0)
                    {
                        lblActivity.BackColor = Color.Gray;
                        lblActivity.ForeColor = Color.White;
                        lblActivity.Text = Resources.Uśpiony;
                        tt.SetToolTip(lblActivity, "");
                    }
                    else
                    {
                        lblActivity.BackColor = Color.Yellow;
                        lblActivity.ForeColor = Color.Red;
                        // Any non-zero Check turns the label yellow and red. A null or empty
                        // description changes only the colours and leaves the previous text in
                        // place.
                        var text = Device.ActivePrograms.ActiveProgramsDescription;
                        if (!string.IsNullOrEmpty(text))
                        {
                            // Splitting on '\n' counts lines. "A\nB" gives 2 parts and shows
                            // inline, while "A\nB\nC" gives 3 parts, so the label shows Zajęty and
                            // the full text moves to the tooltip. A trailing newline counts too:
                            // "A\nB\n" also gives 3 parts.
                            if (text.Split('\n').Length > 2)
                            {
                                text = Resources.Zajęty;
                                tt.SetToolTip(lblActivity, Device.ActivePrograms.ActiveProgramsDescription);
                                lblActivity.Text = text;
                            }
                            else
                                lblActivity.Text = text;
                        }
                    }
                });
            }
            if (e.PropertyName == "InfoTab")
            {
                // The three profile queries run on the raising thread before any marshalling, so
                // only the three results cross to the UI thread.
                var prof1 = Device.IsRsGazDataExists(1);
                var prof2 = Device.IsRsGazDataExists(2);
                var prof3 = Device.IsRsGazDataExists(3);
                // Checking InvokeRequired lets the same code serve a notification raised on the UI
                // thread without a self-Invoke.
                if (InvokeRequired)
                {
                    Invoke((Action<bool, bool, bool>) (ShowUnsentDataFlags), prof1, prof2, prof3);
                }
                else
                {
                    ShowUnsentDataFlags(prof1, prof2, prof3);
                }
            }
            if (e.PropertyName == "Authorization")
            {
                // False when there is no device, no channel or a closed channel. Without a device
                // the mode falls back to Guest.
                var commOpen = Device != null && ((IUpgradableDevice) Device).DataProtocol.CommunicationChannel != null && ((IUpgradableDevice) Device).DataProtocol.CommunicationChannel.IsOpen;
                // The login level is read here, on the raising thread, and passed to the UI thread
                // as a value.
                var mode = Device != null ? Device.Authorization : CTS04AuthMode.Guest;
                if (InvokeRequired)
                {
                    Invoke((Action<bool, CTS04AuthMode>) (ShowAuth), commOpen, mode);
                }
                else
                {
                    ShowAuth(commOpen, mode);
                }
            }
        }

        /// <summary>
        /// For each profile, the checkbox copies the flag, and both of that profile's buttons take
        /// the same enabled state. Visibility is left alone. For example, (true, false, false)
        /// enables and highlights only profile 1.
        /// </summary>
        private void ShowUnsentDataFlags(bool prof1, bool prof2, bool prof3)
        {
            chckUnsendData1.Checked = prof1;
            btnGetUnsentData1.Enabled = chckUnsendData1.Checked;
            btnRemData1.Enabled = chckUnsendData1.Checked;
            if (chckUnsendData1.Checked)
            {
                chckUnsendData1.BackColor = Color.Yellow;
                chckUnsendData1.ForeColor = Color.Red;
            }
            else
            {
                chckUnsendData1.BackColor = Color.Transparent;
                chckUnsendData1.ForeColor = Color.Black;
            }

            chckUnsendData2.Checked = prof2;
            btnGetUnsentData2.Enabled = chckUnsendData2.Checked;
            btnRemData2.Enabled = chckUnsendData2.Checked;
            if (chckUnsendData2.Checked)
            {
                chckUnsendData2.BackColor = Color.Yellow;
                chckUnsendData2.ForeColor = Color.Red;
            }
            else
            {
                chckUnsendData2.BackColor = Color.Transparent;
                chckUnsendData2.ForeColor = Color.Black;
            }
            chckUnsendData3.Checked = prof3;
            btnGetUnsentData3.Enabled = chckUnsendData3.Checked;
            btnRemData3.Enabled = chckUnsendData3.Checked;
            if (chckUnsendData3.Checked)
            {
                chckUnsendData3.BackColor = Color.Yellow;
                chckUnsendData3.ForeColor = Color.Red;
            }
            else
            {
                chckUnsendData3.BackColor = Color.Transparent;
                chckUnsendData3.ForeColor = Color.Black;
            }
        }


        /// <summary>
        /// Callers in this class already marshal before calling, so this check normally finds the
        /// UI thread and calls ShowProperButtons directly.
        /// </summary>
        private void ShowAuth(bool commOpen, CTS04AuthMode mode)
        {
            if (InvokeRequired)
            {
                Invoke((Action<bool, CTS04AuthMode>) (ShowProperButtons), commOpen, mode);
            }
            else
            {
                ShowProperButtons(commOpen, mode);
            }
        }

        /// <summary>
        /// While the channel is open, visibility follows the login level. Guest sees no data
        /// buttons, User sees download only, and Owner and Producer see download and delete.
        /// Only Owner and Producer see the transmission viewer. A closed channel hides all of
        /// them. Enabled state is set separately in ShowUnsentDataFlags, so a button is usable only when both
        /// allow it.
        /// </summary>
        private void ShowProperButtons(bool commOpen, CTS04AuthMode auth)
        {
            // A marshalled notification can reach the control while it is being torn down. The
            // update is then skipped instead of touching disposed controls.
            if (Disposing || IsDisposed)
                return;
            if (commOpen)
            {
                // The transmission viewer follows the auth argument. The branches below read
                // Device.Authorization again at this moment, so they need a non-null Device while
                // the channel is open.
                btnDebuger.Visible = auth == CTS04AuthMode.Owner || auth == CTS04AuthMode.Producer;
                // A level that matches none of the three branches leaves visibility as it was.
                if (Device.Authorization == CTS04AuthMode.Guest)
                {
                    btnGetUnsentData1.Visible = false;
                    btnGetUnsentData2.Visible = false;
                    btnGetUnsentData3.Visible = false;
                    btnRemData1.Visible = false;
                    btnRemData2.Visible = false;
                    btnRemData3.Visible = false;
                    return;
                }
                if (Device.Authorization == CTS04AuthMode.User)
                {
                    btnGetUnsentData1.Visible = true;
                    btnGetUnsentData2.Visible = true;
                    btnGetUnsentData3.Visible = true;
                    btnRemData1.Visible = false;
                    btnRemData2.Visible = false;
                    btnRemData3.Visible = false;
                    return;
                }
                if (Device.Authorization == CTS04AuthMode.Owner || Device.Authorization == CTS04AuthMode.Producer)
                {
                    btnGetUnsentData1.Visible = true;
                    btnGetUnsentData2.Visible = true;
                    btnGetUnsentData3.Visible = true;
                    btnRemData1.Visible = true;
                    btnRemData2.Visible = true;
                    btnRemData3.Visible = true;
                    return;
                }
            }
            else
            {
                // With the channel closed, every data button and the viewer are hidden regardless
                // of login level.
                btnDebuger.Visible = false;
                btnGetUnsentData1.Visible = false;
                btnGetUnsentData2.Visible = false;
                btnGetUnsentData3.Visible = false;
                btnRemData1.Visible = false;
                btnRemData2.Visible = false;
                btnRemData3.Visible = false;
            }
        }

        /// <summary>
        /// Order of steps: prepare the save dialog and start the busy overlay on the UI thread;
        /// fetch the data on a pool thread; if any came back, Invoke back to ask for a file, write
        /// it and optionally offer deletion; then stop the overlay. A null or empty result shows
        /// BrakDanychRSGAZ2 instead. The outer catch covers only the setup; the worker has its own
        /// catch, which also stops the overlay.
        /// </summary>
        private void GetUnsentData(byte profileNum)
        {
            // The device is captured before the work starts, so a change of active device during
            // the download does not redirect the rest of the operation.
            var dev = Device;
            try
            {
                var sf = new SaveFileDialog();
                sf.Title = Resources.ZapiszDaneRSGAZ2;
                // The timestamp is taken at click time with the pattern shown. Profile 2 yields
                // RsGaz2Data_2_, then that timestamp, then .bin.
                sf.FileName = "RsGaz2Data_" + profileNum + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".bin";
                // Every path inside the worker ends in StopBusy, so the overlay never stays up
                // after the worker returns.
                AppConstants.BusyService.StartBusy(new BusyCtrlv1(Resources.cts04, Resources.loader, null, Resources.PobieranieDanychZUrządzenia, ProgressBarStyle.Marquee));
                ThreadPool.QueueUserWorkItem(w =>
                                             {
                                                 try
                                                 {
                                                 // The fetch runs off the UI thread. Its result
                                                 // decides between the save branch and the no-data
                                                 // message.
                                                 var data = dev.GetAllUnreadRsGazData(profileNum, 980);
                                                 if (data != null && data.Length > 0)
                                                 {
                                                     Invoke((MethodInvoker) delegate
                                                                            {
                                                                                if (sf.ShowDialog() == DialogResult.OK)
                                                                                {
                                                                                    // Replaces the overlay content for the write.
                                                                                    // File.WriteAllBytes creates the file or overwrites
                                                                                    // an existing one.
                                                                                    AppConstants.BusyService.Control = new BusyCtrlv1(Resources.cts04, Resources.loader, null, Resources.ZapisDoPliku, ProgressBarStyle.Marquee);
                                                                                    File.WriteAllBytes(sf.FileName, data);
                                                                                    MessageBox.Show(this, Resources.ZapisanoDaneDoPliku, Resources.OperacjaUdana, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                                    // When the stored AuthMode is above 1 as an int, the
                                                                                    // delete confirmation runs against the captured
                                                                                    // device, not the currently active one.
                                                                                    if (AppConstants.Configuration.AuthMode > 1)
                                                                                    {
                                                                                        RemoveUnsentData(profileNum, dev);
                                                                                    }
                                                                                }
                                                                            });
                                                 }
                                                 else
                                                 {
                                                     Invoke((MethodInvoker) delegate
                                                                            {
                                                                                MessageBox.Show(this, Resources.BrakDanychRSGAZ2, Resources.BrakDanych, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                            });
                                                 }
                                                 // Invoke waits for the delegate, so the overlay
                                                 // stays up through the save dialog and the delete
                                                 // prompt. The delete itself runs later on its own
                                                 // work item.
                                                 AppConstants.BusyService.StopBusy();
                                                 }
                                                 catch (Exception ex)
                                                 {
                                                     AppConstants.BusyService.StopBusy();
                                                     Helpers.ShowExceptionMessage(this, ex);
                                                 }
                                             });
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
                AppConstants.BusyService.StopBusy();
            }
        }

        /// <summary>
        /// Only a Yes answer proceeds; No and Cancel both do nothing. The prompt runs on the
        /// calling thread: the UI thread for the button clicks, or inside GetUnsentData's Invoke.
        /// No busy overlay is shown.
        /// </summary>
        private void RemoveUnsentData(byte profileNum, ICTS04Device target = null)
        {
            if (MessageBox.Show(this, Resources.CzyChceszUsunąćZUrządzeniaOdczytaneDane,
                                Resources.UsuwanieNiewysłanychDanychRSGAZ2, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Captured so the delete goes to the given device, or else to the device that was
                // active when it was confirmed.
                var dev = target ?? Device;
                ThreadPool.QueueUserWorkItem(w =>
                                             {
                                                 try
                                                 {
                                                     // The boolean result from ClearRsGazData chooses
                                                     // between the OperacjaUdana box and the Błąd box,
                                                     // each marshalled back to the UI thread.
                                                     if (dev.ClearRsGazData(profileNum))
                                                     {
                                                         Invoke((MethodInvoker) delegate
                                                                                {
                                                                                    MessageBox.Show(this, Resources.OperacjaUdana, @"Ok", MessageBoxButtons.OK,
                                                                                                    MessageBoxIcon.Asterisk);
                                                                                });
                                                     }
                                                     else
                                                     {
                                                         Invoke((MethodInvoker) delegate
                                                                                {
                                                                                    MessageBox.Show(this, Resources.Błąd, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                });
                                                     }
                                                 }
                                                 catch (Exception ex)
                                                 {
                                                     Helpers.ShowExceptionMessage(this, ex);
                                                 }
                                             });
            }
        }

        private void btnGetUnsentData1_Click(object sender, EventArgs e)
        {
            GetUnsentData(1);
        }

        private void btnGetUnsentData2_Click(object sender, EventArgs e)
        {
            GetUnsentData(2);
        }

        private void btnGetUnsentData3_Click(object sender, EventArgs e)
        {
            GetUnsentData(3);
        }

        private void btnRemData1_Click(object sender, EventArgs e)
        {
            RemoveUnsentData(1);
        }

        private void btnRemData2_Click(object sender, EventArgs e)
        {
            RemoveUnsentData(2);
        }

        private void btnRemData3_Click(object sender, EventArgs e)
        {
            RemoveUnsentData(3);
        }

        /// <summary>
        /// Opens the transmission preview (the debug terminal), one window at a time.
        /// </summary>
        private void btnDebuger_Click(object sender, EventArgs e)
        {
            // Scans the application's open forms so a second DebugerForm is never created while
            // one is open.
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is DebugerForm)
                {
                    if (frm.WindowState == FormWindowState.Minimized)
                        frm.WindowState = FormWindowState.Normal;
                    frm.BringToFront();
                    return;
                }
            }
            // Shown modeless with this control as owner.
            new DebugerForm().Show(this);
        }

        /// <summary>
        /// Same single-window pattern for DiagnosticsForm. The loop does not stop at the first
        /// match, so every open instance is restored and raised, and the flag only prevents
        /// creating another one.
        /// </summary>
        private void btnDiagnostics_Click(object sender, EventArgs e)
        {
            var exist = false;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm is DiagnosticsForm)
                {
                    exist = true;
                    if ((frm as DiagnosticsForm).WindowState == FormWindowState.Minimized)
                    {
                        (frm as DiagnosticsForm).WindowState = FormWindowState.Normal;
                    }
                    (frm as DiagnosticsForm).BringToFront();
                }
            }
            if (!exist)
            {
                var diagnostyka = new DiagnosticsForm();
                diagnostyka.Show(this);
            }
        }

        /// <summary>
        /// Captures the device, then runs ProgramStop on a pool thread. Its boolean result picks
        /// the success or error box; no busy overlay is shown.
        /// </summary>
        private void btnProgramStop_Click(object sender, EventArgs e)
        {
            var dev = Device;
            ThreadPool.QueueUserWorkItem(w =>
                                         {
                                             try
                                             {
                                                 if (dev.ProgramStop())
                                                 {
                                                     Invoke((MethodInvoker) delegate
                                                                            {
                                                                                MessageBox.Show(this, Resources.OperacjaUdana, @"OK", MessageBoxButtons.OK,
                                                                                                MessageBoxIcon.Asterisk);
                                                                            });
                                                 }
                                                 else
                                                 {
                                                     Invoke((MethodInvoker) delegate
                                                                            {
                                                                                MessageBox.Show(this, Resources.Błąd, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                            });
                                                 }
                                             }
                                             catch (Exception ex)
                                             {
                                                 Helpers.ShowExceptionMessage(this, ex);
                                             }
                                         });
        }

        /// <summary>
        /// After a successful ResetDevice, the worker polls the device until it answers, the
        /// overlay is cancelled, or 30 seconds pass. It then logs in again and stops the overlay.
        /// When the time runs out with no answer, the loop just ends and the overlay closes without
        /// a message.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            var dev = Device;
            try
            {
                // StopEvent is cleared before the overlay receives it. A signal left from an
                // earlier operation would otherwise end the wait at once.
                AppConstants.StopEvent.Reset();
                AppConstants.BusyService.StartBusy(new BusyCtrlv1(Resources.cts04, Resources.loader, AppConstants.StopEvent, "", ProgressBarStyle.Marquee));
                ThreadPool.QueueUserWorkItem(w =>
                                             {
                                                 try
                                                 {
                                                 if (dev.ResetDevice())
                                                 {
                                                     var sw = new Stopwatch();
                                                     sw.Start();
                                                     // Each pass waits up to 100 ms on StopEvent before
                                                     // polling, so a device that answers after about 3
                                                     // seconds takes roughly 30 passes, plus the time
                                                     // each GetInfoTab call itself takes.
                                                     while (sw.Elapsed < TimeSpan.FromSeconds(30))
                                                     {
                                                         // When the overlay sets StopEvent, the wait ends at
                                                         // once and skips the login.
                                                         if (AppConstants.StopEvent.WaitOne(100, false))
                                                             break;
                                                         if (dev.GetInfoTab() != null)
                                                         {
                                                             // The first non-null info tab means the device
                                                             // answers again. The configured login level is then
                                                             // applied again with its stored password, except for
                                                             // Guest, which needs no login.
                                                             if (AppConstants.Configuration.AuthMode != (int) CTS04AuthMode.Guest)
                                                                 dev.Login((CTS04AuthMode) AppConstants.Configuration.AuthMode, AppConstants.Configuration.GetPassword((CTS04AuthMode) AppConstants.Configuration.AuthMode));
                                                             break;
                                                         }
                                                     }
                                                 }
                                                 else
                                                 {
                                                     MessageBox.Show(this, Resources.NieudanaPróbaRestaruUrządzenia, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                 }
                                                 // Reached after the polling loop or the failure
                                                 // message. The overlay closes in either case.
                                                 AppConstants.BusyService.StopBusy();
                                                 }
                                                 catch (Exception ex)
                                                 {
                                                     AppConstants.BusyService.StopBusy();
                                                     Helpers.ShowExceptionMessage(this, ex);
                                                 }
                                             }
                    );
            }
            catch (Exception ex)
            {
                Helpers.ShowExceptionMessage(this, ex);
            }
        }

        /// <summary>
        /// Reads the active programs on a pool thread and shows res.ToString() in a box; a null
        /// result shows the error box.
        /// </summary>
        private void btnCheckPrograms_Click(object sender, EventArgs e)
        {
            var dev = Device;
            ThreadPool.QueueUserWorkItem(w =>
                                         {
                                             try
                                             {
                                                 var res = dev.ReadActivePrograms();
                                                 if (res != null)
                                                 {
                                                     Invoke((MethodInvoker) delegate
                                                                            {
                                                                                MessageBox.Show(this, res.ToString(), @"OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                            });
                                                 }
                                                 else
                                                 {
                                                     Invoke((MethodInvoker) delegate
                                                                            {
                                                                                MessageBox.Show(this, Resources.Błąd, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                            });
                                                 }
                                             }
                                             catch (Exception ex)
                                             {
                                                 Helpers.ShowExceptionMessage(this, ex);
                                             }
                                         });
        }


        private void DeviceInfoAdditional_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The button is disabled for the whole sequence so refreshes cannot overlap. The four
        /// reads run in order, and their return values are discarded. The panel changes only
        /// through m_Device_PropertyChanged, and an exception stops the sequence at the failing
        /// read.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
            ThreadPool.QueueUserWorkItem(w =>
                                         {
                                             try
                                             {
                                                 Device.GetInfoTab();
                                                 Device.GetDiagnosticInfo();
                                                 Device.GetTime();
                                                 Device.ReadActivePrograms();
                                             }
                                             catch (Exception ex)
                                             {
                                                 Helpers.ShowExceptionMessage(this, ex);
                                             }
                                             finally
                                             {
                                                 // Runs whether or not the sequence succeeded. The
                                                 // button comes back only if a device is still bound
                                                 // at that moment.
                                                 Invoke((MethodInvoker) delegate { btnRefresh.Enabled = Device != null; });
                                             }
                                         });
        }

        /// <summary>
        /// Runs funcToExecute on a pool thread. A true result shows OperacjaUdana and a false one
        /// shows Błąd. With silent set, every message is suppressed, including the exception
        /// message.
        /// </summary>
        protected void ExecuteCommand(Func<bool> funcToExecute, bool silent = false)
        {
            ThreadPool.QueueUserWorkItem(w =>
                                         {
                                             try
                                             {
                                                 if (funcToExecute())
                                                 {
                                                     if (!silent)
                                                         Invoke((MethodInvoker) delegate
                                                                                {
                                                                                    MessageBox.Show(this, Resources.OperacjaUdana, @"OK", MessageBoxButtons.OK,
                                                                                                    MessageBoxIcon.Asterisk);
                                                                                });
                                                 }
                                                 else
                                                 {
                                                     if (!silent)
                                                         Invoke((MethodInvoker) delegate
                                                                                {
                                                                                    MessageBox.Show(this, Resources.Błąd, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                                });
                                                 }
                                             }
                                             catch (Exception ex)
                                             {
                                                 if (!silent)
                                                     Helpers.ShowExceptionMessage(this, ex);
                                             }
                                         });
        }

        /// <summary>
        /// Only failure is reported here. A successful read changes the label only through the
        /// "ActivePrograms" handler.
        /// </summary>
        private void btnRefreshActivity_Click(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(w =>
                                         {
                                             try
                                             {
                                                 if ((Device.ReadActivePrograms() == null))
                                                 {
                                                     Invoke((MethodInvoker) delegate
                                                                            {
                                                                                MessageBox.Show(this, Resources.Błąd, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                                            });
                                                 }
                                             }
                                             catch (Exception ex)
                                             {
                                                 Helpers.ShowExceptionMessage(this, ex);
                                             }
                                         });
        }

        /// <summary>
        /// Detaches from the app-wide notification first. Setting Device to null then detaches from
        /// the device through the setter, so neither source can call into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AppConstants.DeviceNotification.PropertyChanged -= DeviceNotification_PropertyChanged;
                Device = null;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: positions, fonts, the image list used by the command buttons, and the
        /// Click wiring for each button. The indicator checkboxes start disabled and btnDebuger
        /// starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(DeviceInfoAdditional));
            label1 = new Label();
            label3 = new Label();
            lblRsGazTime = new Label();
            label5 = new Label();
            lblGSMTime = new Label();
            label7 = new Label();
            lblAllTime = new Label();
            label4 = new Label();
            lblTemp = new Label();
            label6 = new Label();
            lblErrors = new Label();
            chckUnsendData1 = new CheckBox();
            chckUnsendData2 = new CheckBox();
            chckUnsendData3 = new CheckBox();
            label8 = new Label();
            chckGSM = new CheckBox();
            chckIn1 = new CheckBox();
            chckIn2 = new CheckBox();
            chckOpto = new CheckBox();
            chckChangeBatteriesSynch = new CheckBox();
            chckAntena = new CheckBox();
            imageList1 = new ImageList(components);
            btnProgramStop = new Button();
            btnReset = new Button();
            btnDiagnostics = new Button();
            btnRemData3 = new Button();
            btnRemData2 = new Button();
            btnRemData1 = new Button();
            btnGetUnsentData3 = new Button();
            btnGetUnsentData2 = new Button();
            btnGetUnsentData1 = new Button();
            btnRefresh = new Button();
            btnDebuger = new Button();
            lblActivity = new Label();
            label9 = new Label();
            btnRefreshActivity = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            label1.Location = new Point(3, 6);
            label1.Name = "label1";
            label1.Size = new Size(188, 17);
            label1.TabIndex = 0;
            label1.Text = Resources.InformacjeOUrządzeniu;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(3, 32);
            label3.Name = "label3";
            label3.Size = new Size(68, 13);
            label3.TabIndex = 4;
            label3.Text = Resources.CzasRsGaz;
            // 
            // lblRsGazTime
            // 
            lblRsGazTime.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            lblRsGazTime.Location = new Point(99, 28);
            lblRsGazTime.Name = "lblRsGazTime";
            lblRsGazTime.Size = new Size(100, 23);
            lblRsGazTime.TabIndex = 3;
            lblRsGazTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(3, 55);
            label5.Name = "label5";
            label5.Size = new Size(60, 13);
            label5.TabIndex = 6;
            label5.Text = Resources.CzasGSM;
            // 
            // lblGSMTime
            // 
            lblGSMTime.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            lblGSMTime.Location = new Point(99, 51);
            lblGSMTime.Name = "lblGSMTime";
            lblGSMTime.Size = new Size(100, 23);
            lblGSMTime.TabIndex = 5;
            lblGSMTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(3, 78);
            label7.Name = "label7";
            label7.Size = new Size(82, 13);
            label7.TabIndex = 8;
            label7.Text = Resources.CzasCałkowity;
            // 
            // lblAllTime
            // 
            lblAllTime.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            lblAllTime.Location = new Point(99, 74);
            lblAllTime.Name = "lblAllTime";
            lblAllTime.Size = new Size(100, 23);
            lblAllTime.TabIndex = 7;
            lblAllTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(3, 101);
            label4.Name = "label4";
            label4.Size = new Size(90, 13);
            label4.TabIndex = 9;
            label4.Text = Resources.TemperaturaC;
            // 
            // lblTemp
            // 
            lblTemp.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            lblTemp.Location = new Point(99, 97);
            lblTemp.Name = "lblTemp";
            lblTemp.Size = new Size(100, 23);
            lblTemp.TabIndex = 10;
            lblTemp.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(3, 195);
            label6.Name = "label6";
            label6.Size = new Size(89, 13);
            label6.TabIndex = 11;
            label6.Text = Resources.BłędySprzętowe;
            // 
            // lblErrors
            // 
            lblErrors.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            lblErrors.Location = new Point(99, 190);
            lblErrors.Name = "lblErrors";
            lblErrors.Size = new Size(100, 23);
            lblErrors.TabIndex = 12;
            lblErrors.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chckUnsendData1
            // 
            chckUnsendData1.AutoSize = true;
            chckUnsendData1.Enabled = false;
            chckUnsendData1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (238)));
            chckUnsendData1.Location = new Point(9, 214);
            chckUnsendData1.Name = "chckUnsendData1";
            chckUnsendData1.Size = new Size(194, 19);
            chckUnsendData1.TabIndex = 13;
            chckUnsendData1.Text = Resources.NiewysłaneDaneUrządzenie1;
            chckUnsendData1.UseVisualStyleBackColor = true;
            // 
            // chckUnsendData2
            // 
            chckUnsendData2.AutoSize = true;
            chckUnsendData2.Enabled = false;
            chckUnsendData2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (238)));
            chckUnsendData2.Location = new Point(8, 261);
            chckUnsendData2.Name = "chckUnsendData2";
            chckUnsendData2.Size = new Size(194, 19);
            chckUnsendData2.TabIndex = 14;
            chckUnsendData2.Text = Resources.NiewysłaneDaneUrządzenie2;
            chckUnsendData2.UseVisualStyleBackColor = true;
            // 
            // chckUnsendData3
            // 
            chckUnsendData3.AutoSize = true;
            chckUnsendData3.Enabled = false;
            chckUnsendData3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (238)));
            chckUnsendData3.Location = new Point(6, 308);
            chckUnsendData3.Name = "chckUnsendData3";
            chckUnsendData3.Size = new Size(194, 19);
            chckUnsendData3.TabIndex = 15;
            chckUnsendData3.Text = Resources.NiewysłaneDaneUrządzenie3;
            chckUnsendData3.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(6, 357);
            label8.Name = "label8";
            label8.Size = new Size(62, 13);
            label8.TabIndex = 16;
            label8.Text = Resources.StanWejść;
            // 
            // chckGSM
            // 
            chckGSM.AutoSize = true;
            chckGSM.Enabled = false;
            chckGSM.Location = new Point(130, 376);
            chckGSM.Name = "chckGSM";
            chckGSM.Size = new Size(50, 17);
            chckGSM.TabIndex = 17;
            chckGSM.Text = "GSM";
            chckGSM.UseVisualStyleBackColor = true;
            // 
            // chckIn1
            // 
            chckIn1.AutoSize = true;
            chckIn1.Enabled = false;
            chckIn1.Location = new Point(9, 422);
            chckIn1.Name = "chckIn1";
            chckIn1.Size = new Size(73, 17);
            chckIn1.TabIndex = 18;
            chckIn1.Text = Resources.Wejście1;
            chckIn1.UseVisualStyleBackColor = true;
            // 
            // chckIn2
            // 
            chckIn2.AutoSize = true;
            chckIn2.Enabled = false;
            chckIn2.Location = new Point(90, 422);
            chckIn2.Name = "chckIn2";
            chckIn2.Size = new Size(73, 17);
            chckIn2.TabIndex = 19;
            chckIn2.Text = Resources.Wejście2;
            chckIn2.UseVisualStyleBackColor = true;
            // 
            // chckOpto
            // 
            chckOpto.AutoSize = true;
            chckOpto.Enabled = false;
            chckOpto.Location = new Point(9, 399);
            chckOpto.Name = "chckOpto";
            chckOpto.Size = new Size(71, 17);
            chckOpto.TabIndex = 20;
            chckOpto.Text = "Opto-Gaz";
            chckOpto.UseVisualStyleBackColor = true;
            // 
            // chckChangeBatteriesSynch
            // 
            chckChangeBatteriesSynch.AutoSize = true;
            chckChangeBatteriesSynch.Enabled = false;
            chckChangeBatteriesSynch.Location = new Point(90, 399);
            chckChangeBatteriesSynch.Name = "chckChangeBatteriesSynch";
            chckChangeBatteriesSynch.Size = new Size(101, 17);
            chckChangeBatteriesSynch.TabIndex = 21;
            chckChangeBatteriesSynch.Text = Resources.WymianaBaterii;
            chckChangeBatteriesSynch.UseVisualStyleBackColor = true;
            // 
            // chckAntena
            // 
            chckAntena.AutoSize = true;
            chckAntena.Enabled = false;
            chckAntena.Location = new Point(9, 376);
            chckAntena.Name = "chckAntena";
            chckAntena.Size = new Size(117, 17);
            chckAntena.TabIndex = 22;
            chckAntena.Text = Resources.AntenaZewnętrzna;
            chckAntena.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((ImageListStreamer) (resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "1371223722_download.png");
            imageList1.Images.SetKeyName(1, "1371660517_button_cancel.png");
            imageList1.Images.SetKeyName(2, "1391105110_100474.ico");
            imageList1.Images.SetKeyName(3, "1392913505_Cancel.png");
            imageList1.Images.SetKeyName(4, "1380819596_gnome-session-reboot.png");
            imageList1.Images.SetKeyName(5, "1392917722_clipboard_check.png");
            imageList1.Images.SetKeyName(6, "1372088444_System Terminal.png");
            // 
            // btnProgramStop
            // 
            btnProgramStop.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            btnProgramStop.ImageAlign = ContentAlignment.MiddleLeft;
            btnProgramStop.ImageKey = "1392913505_Cancel.png";
            btnProgramStop.ImageList = imageList1;
            btnProgramStop.Location = new Point(17, 155);
            btnProgramStop.Name = "btnProgramStop";
            btnProgramStop.Size = new Size(174, 29);
            btnProgramStop.TabIndex = 62;
            btnProgramStop.Text = Resources.ProgramSTOP;
            btnProgramStop.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnProgramStop.UseVisualStyleBackColor = true;
            btnProgramStop.Click += btnProgramStop_Click;
            // 
            // btnReset
            // 
            btnReset.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            btnReset.ImageAlign = ContentAlignment.MiddleLeft;
            btnReset.ImageKey = "1380819596_gnome-session-reboot.png";
            btnReset.ImageList = imageList1;
            btnReset.Location = new Point(18, 510);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(173, 29);
            btnReset.TabIndex = 61;
            btnReset.Text = Resources.ResetUrządzenia;
            btnReset.TextAlign = ContentAlignment.MiddleLeft;
            btnReset.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnReset.UseVisualStyleBackColor = true;
            btnReset.Click += btnReset_Click;
            // 
            // btnDiagnostics
            // 
            btnDiagnostics.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            btnDiagnostics.ImageAlign = ContentAlignment.MiddleLeft;
            btnDiagnostics.ImageKey = "1391105110_100474.ico";
            btnDiagnostics.ImageList = imageList1;
            btnDiagnostics.Location = new Point(18, 443);
            btnDiagnostics.Name = "btnDiagnostics";
            btnDiagnostics.Size = new Size(173, 29);
            btnDiagnostics.TabIndex = 60;
            btnDiagnostics.Text = Resources.Diagnostyka;
            btnDiagnostics.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnDiagnostics.UseVisualStyleBackColor = true;
            btnDiagnostics.Click += btnDiagnostics_Click;
            // 
            // btnRemData3
            // 
            btnRemData3.ImageKey = "1371660517_button_cancel.png";
            btnRemData3.ImageList = imageList1;
            btnRemData3.Location = new Point(99, 331);
            btnRemData3.Name = "btnRemData3";
            btnRemData3.Size = new Size(75, 23);
            btnRemData3.TabIndex = 28;
            btnRemData3.Text = Resources.Usuń;
            btnRemData3.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnRemData3.UseVisualStyleBackColor = true;
            btnRemData3.Click += btnRemData3_Click;
            // 
            // btnRemData2
            // 
            btnRemData2.ImageKey = "1371660517_button_cancel.png";
            btnRemData2.ImageList = imageList1;
            btnRemData2.Location = new Point(99, 282);
            btnRemData2.Name = "btnRemData2";
            btnRemData2.Size = new Size(75, 23);
            btnRemData2.TabIndex = 27;
            btnRemData2.Text = Resources.Usuń;
            btnRemData2.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnRemData2.UseVisualStyleBackColor = true;
            btnRemData2.Click += btnRemData2_Click;
            // 
            // btnRemData1
            // 
            btnRemData1.ImageKey = "1371660517_button_cancel.png";
            btnRemData1.ImageList = imageList1;
            btnRemData1.Location = new Point(99, 235);
            btnRemData1.Name = "btnRemData1";
            btnRemData1.Size = new Size(75, 23);
            btnRemData1.TabIndex = 26;
            btnRemData1.Text = Resources.Usuń;
            btnRemData1.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnRemData1.UseVisualStyleBackColor = true;
            btnRemData1.Click += btnRemData1_Click;
            // 
            // btnGetUnsentData3
            // 
            btnGetUnsentData3.ImageKey = "1371223722_download.png";
            btnGetUnsentData3.ImageList = imageList1;
            btnGetUnsentData3.Location = new Point(17, 331);
            btnGetUnsentData3.Name = "btnGetUnsentData3";
            btnGetUnsentData3.Size = new Size(75, 23);
            btnGetUnsentData3.TabIndex = 25;
            btnGetUnsentData3.Text = Resources.Pobierz;
            btnGetUnsentData3.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnGetUnsentData3.UseVisualStyleBackColor = true;
            btnGetUnsentData3.Click += btnGetUnsentData3_Click;
            // 
            // btnGetUnsentData2
            // 
            btnGetUnsentData2.ImageKey = "1371223722_download.png";
            btnGetUnsentData2.ImageList = imageList1;
            btnGetUnsentData2.Location = new Point(17, 282);
            btnGetUnsentData2.Name = "btnGetUnsentData2";
            btnGetUnsentData2.Size = new Size(75, 23);
            btnGetUnsentData2.TabIndex = 24;
            btnGetUnsentData2.Text = Resources.Pobierz;
            btnGetUnsentData2.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnGetUnsentData2.UseVisualStyleBackColor = true;
            btnGetUnsentData2.Click += btnGetUnsentData2_Click;
            // 
            // btnGetUnsentData1
            // 
            btnGetUnsentData1.ImageKey = "1371223722_download.png";
            btnGetUnsentData1.ImageList = imageList1;
            btnGetUnsentData1.Location = new Point(17, 235);
            btnGetUnsentData1.Name = "btnGetUnsentData1";
            btnGetUnsentData1.Size = new Size(75, 23);
            btnGetUnsentData1.TabIndex = 23;
            btnGetUnsentData1.Text = Resources.Pobierz;
            btnGetUnsentData1.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnGetUnsentData1.UseVisualStyleBackColor = true;
            btnGetUnsentData1.Click += btnGetUnsentData1_Click;
            // 
            // btnRefresh
            // 
            btnRefresh.Image = Resources._1384269710_gtk_refresh;
            btnRefresh.Location = new Point(151, 0);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(48, 27);
            btnRefresh.TabIndex = 64;
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // btnDebuger
            // 
            btnDebuger.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            btnDebuger.ImageAlign = ContentAlignment.MiddleLeft;
            btnDebuger.ImageKey = "1372088444_System Terminal.png";
            btnDebuger.ImageList = imageList1;
            btnDebuger.Location = new Point(18, 476);
            btnDebuger.Name = "btnDebuger";
            btnDebuger.Size = new Size(173, 29);
            btnDebuger.TabIndex = 65;
            btnDebuger.Text = Resources.PodglądTransmisji;
            btnDebuger.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnDebuger.UseVisualStyleBackColor = true;
            btnDebuger.Visible = false;
            btnDebuger.Click += btnDebuger_Click;
            // 
            // lblActivity
            // 
            lblActivity.BackColor = Color.Gray;
            lblActivity.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (238)));
            lblActivity.ForeColor = Color.White;
            lblActivity.Location = new Point(69, 122);
            lblActivity.Name = "lblActivity";
            lblActivity.Size = new Size(94, 27);
            lblActivity.TabIndex = 67;
            lblActivity.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(6, 129);
            label9.Name = "label9";
            label9.Size = new Size(62, 13);
            label9.TabIndex = 66;
            label9.Text = Resources.Aktywność;
            // 
            // btnRefreshActivity
            // 
            btnRefreshActivity.Image = Resources._1384269710_gtk_refresh;
            btnRefreshActivity.Location = new Point(169, 122);
            btnRefreshActivity.Name = "btnRefreshActivity";
            btnRefreshActivity.Size = new Size(30, 27);
            btnRefreshActivity.TabIndex = 68;
            btnRefreshActivity.UseVisualStyleBackColor = true;
            btnRefreshActivity.Click += btnRefreshActivity_Click;
            // 
            // DeviceInfoAdditional
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.LightYellow;
            Controls.Add(btnRefreshActivity);
            Controls.Add(lblActivity);
            Controls.Add(label9);
            Controls.Add(btnDebuger);
            Controls.Add(btnRefresh);
            Controls.Add(btnProgramStop);
            Controls.Add(btnReset);
            Controls.Add(btnDiagnostics);
            Controls.Add(btnRemData3);
            Controls.Add(btnRemData2);
            Controls.Add(btnRemData1);
            Controls.Add(btnGetUnsentData3);
            Controls.Add(btnGetUnsentData2);
            Controls.Add(btnGetUnsentData1);
            Controls.Add(chckAntena);
            Controls.Add(chckChangeBatteriesSynch);
            Controls.Add(chckOpto);
            Controls.Add(chckIn2);
            Controls.Add(chckIn1);
            Controls.Add(chckGSM);
            Controls.Add(label8);
            Controls.Add(chckUnsendData3);
            Controls.Add(chckUnsendData2);
            Controls.Add(chckUnsendData1);
            Controls.Add(lblErrors);
            Controls.Add(label6);
            Controls.Add(lblTemp);
            Controls.Add(label4);
            Controls.Add(label7);
            Controls.Add(lblAllTime);
            Controls.Add(label5);
            Controls.Add(lblGSMTime);
            Controls.Add(label3);
            Controls.Add(lblRsGazTime);
            Controls.Add(label1);
            Name = "DeviceInfoAdditional";
            Size = new Size(204, 542);
            Load += DeviceInfoAdditional_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
