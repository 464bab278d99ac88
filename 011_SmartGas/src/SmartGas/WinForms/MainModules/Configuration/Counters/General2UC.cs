/*
 * Shows a one-row status strip for a connected device and wires it to the device's object set.
 * Init binds read-only text boxes and labels to objects of sg.ObjSet one way, and subscribes to
 * property changes of the status, modem, tamper, counter and clock objects. Each handler re-reads
 * the current values and repaints, going through Invoke when raised off the UI thread. Dispose
 * removes the handlers Init added. The disconnect button and the Resetuj menu item send commands
 * through sg. Init, ShowStatus and the reset handler cast sg.ObjSet to CRS04ObjSet, so any other
 * object set makes them throw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.UI;
using SmartGas;
using SmartGas.Objects;
using SmartGas.WinForms.Properties;

namespace SmartGas.WinForms.MainModules.Configuration.Counters
{
    public partial class General2UC : UserControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Captions, images and initial texts are assigned here after InitializeComponent, so these
        /// values replace whatever the designer set for the same properties.
        /// </summary>
        public General2UC()
        {
            InitializeComponent();

            lblE.Text = "E [kWh]";
            lblV.Text = "V [m3]";
            lblLocalTime.Text = Resources.CzasLokalnyUrządzenia;
            lblCSQ.Text = "GSM";
            lblBatt.Text = Resources.Bateria;
            lblGasMeter.Text =Resources.WykrytyGazomierz;
            lblHardware.Text = "Hardware";
            lblFirmware.Text = "Firmware";
            lblDevType.Text = Resources.Urządzenie;
            lblFactory.Text = Resources.NrFabryczny;

            txtV.Text = "";
            txtE.Text = "";

            resetujToolStripMenuItem.Text = Resources.Resetuj;
            btnDisconnect.Image = Resources._1418233255_button_cancel;
            pbMagnetic.Image = Resources.magnetic;
            resetujToolStripMenuItem.Image = Resources._1371660517_button_cancel;

            this.Visible = true;

            txtV.SetInnerMargins();
            txtE.SetInnerMargins();

            txtV.AddContextMenu();
            txtE.AddContextMenu();
        }

        /// <summary>
        /// Handlers are detached whether disposing is true or false, so the object set's events
        /// stop calling into this control once it is disposed. If Init never ran, sg and
        /// bndGasMeter are null and only the components container and the base are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (bndGasMeter != null)
            {
                bndGasMeter.Format -= BndGasMeter_Format;
            }
            if (sg != null && sg.SmartClock != null)
                sg.SmartClock.PropertyChanged -= SmartClock_PropertyChanged;
            if (sg != null)
            {
                // Each -= here matches one += in Init, including the repeated STATUS pair, so
                // every subscription Init made is removed.
                sg.ObjSet.StatusObjGroup.STATUS.PropertyChanged -= STATUS_PropertyChanged;
                (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.TAMPER_MAGNETIC_DETECTED.PropertyChanged -= STATUS_PropertyChanged;
                sg.ObjSet.StatusObjGroup.STATUS.PropertyChanged -= STATUS_PropertyChanged;
                sg.ObjSet.ModemObjGroup.MODEM_STATE.PropertyChanged -= STATUS_PropertyChanged;

                sg.ObjSet.CountersUsageObjGroup.UNITS.PropertyChanged -= UNITS_PropertyChanged;
                sg.ObjSet.CountersUsageObjGroup.ENERGY.PropertyChanged -= UNITS_PropertyChanged;
                sg.ObjSet.CountersUsageObjGroup.VOLUME.PropertyChanged -= UNITS_PropertyChanged;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Draws a number in the given box, splitting it at the decimal separator. For "123.45" it
        /// appends "123." in black and then "45" in red. A value with neither '.' nor ',' is
        /// written in full, right-aligned, with no coloring.
        /// </summary>
        private void ShowValue(RichTextBox richTextBox1, string value)
        {
            var sValue = value;
            if (sValue.Contains(".") || sValue.Contains(","))
            {
                richTextBox1.SuspendLayout();
                richTextBox1.Text = "";
                // Splitting on both characters lets one path handle either separator. Only
                // parts[0] and parts[1] are drawn.
                var parts = sValue.Split('.', ',');
                // The separator written back is the one the value contains, with '.' taking
                // precedence, so "7,5" is shown as "7," followed by "5".
                var delimiter = ",";
                if (sValue.Contains("."))
                {
                    delimiter = ".";
                }
                richTextBox1.AppendText(parts[0] + delimiter, Color.Black);
                richTextBox1.AppendText(parts[1], Color.Red);
                richTextBox1.ResumeLayout();
            }
            else
            {
                richTextBox1.Text = "";
                richTextBox1.SelectionAlignment = HorizontalAlignment.Right;
                richTextBox1.AppendText(sValue);
            }
        }

        /// <summary>
        /// Call once, after construction, with a connected device, before its objects start
        /// changing. Every binding uses DataSourceUpdateMode.Never, so the boxes only display
        /// device values and never write them back.
        /// </summary>
        public void Init(SmartGasBase sG)
        {
            sg = sG;
            txtBatt.DataBindings.Add("Value", sG.ObjSet.DiagnosticsObjGroup.BATTERY_LEVEL, "Value", false, DataSourceUpdateMode.Never);
            txtCSQ.DataBindings.Add("Text", sG.ObjSet.ModemObjGroup.GSM_QUALITY, "Value", false, DataSourceUpdateMode.Never);
            txtHardware.DataBindings.Add("Text", sG.ObjSet.InfoObjGroup.HARDWARE_VERSION, "Value", false, DataSourceUpdateMode.Never);
            txtSerial.DataBindings.Add("Text", sG.ObjSet.InfoObjGroup.SERIAL_NBR, "Value", false, DataSourceUpdateMode.Never);
            txtFirmware.DataBindings.Add("Text", sG.ObjSet.InfoObjGroup.FIRMWARE_VERSION, "Value", false, DataSourceUpdateMode.Never);
            // This binding alone enables formatting, so its Format event can turn the raw enum
            // value into the text shown in txtGasMeter.
            bndGasMeter = new Binding("Text", (sG.ObjSet as CRS04ObjSet).CRS04TempGroup.MAGNETICSENSOR_CURRENTLYWORKGASMETER, "Value", true, DataSourceUpdateMode.Never);
            bndGasMeter.Format += BndGasMeter_Format;
            txtGasMeter.DataBindings.Add(bndGasMeter);
            txtDeviceType.DataBindings.Add("Text", sG.ObjSet.InfoObjGroup.DEVICE_TYPE_NAME, "Value", false, DataSourceUpdateMode.Never);

            // All three counters share one handler because the volume and energy displays both
            // depend on the units object as well as their own value.
            sg.ObjSet.CountersUsageObjGroup.UNITS.PropertyChanged += UNITS_PropertyChanged;
            sg.ObjSet.CountersUsageObjGroup.ENERGY.PropertyChanged += UNITS_PropertyChanged;
            sg.ObjSet.CountersUsageObjGroup.VOLUME.PropertyChanged += UNITS_PropertyChanged;

            sg.ObjSet.StatusObjGroup.STATUS.PropertyChanged += STATUS_PropertyChanged;
            (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.TAMPER_MAGNETIC_DETECTED.PropertyChanged += STATUS_PropertyChanged;
            sg.ObjSet.StatusObjGroup.STATUS.PropertyChanged += STATUS_PropertyChanged;
            sg.ObjSet.ModemObjGroup.MODEM_STATE.PropertyChanged += STATUS_PropertyChanged;

            // The same false is passed to each single-object label.
            var isAcronym = false;
            lblBatt.Init(sG.ObjSet.DiagnosticsObjGroup.BATTERY_LEVEL, sg, isAcronym, false);
            lblCSQ.Init(sG.ObjSet.ModemObjGroup.GSM_QUALITY, sg, isAcronym, false);
            lblHardware.Init(sG.ObjSet.InfoObjGroup.HARDWARE_VERSION, sg, isAcronym, false);
            lblFactory.Init(sG.ObjSet.InfoObjGroup.SERIAL_NBR, sg, isAcronym, false);
            lblFirmware.Init(sG.ObjSet.InfoObjGroup.FIRMWARE_VERSION, sg, isAcronym, false);
            lblGasMeter.Init((sG.ObjSet as CRS04ObjSet).CRS04TempGroup.MAGNETICSENSOR_CURRENTLYWORKGASMETER, sg, isAcronym, false);
            lblDevType.Init(sG.ObjSet.InfoObjGroup.DEVICE_TYPE_NAME, sg, isAcronym, false);
            // The composite labels receive several objects each. V and E both include UNITS, and
            // the local-time label receives the clock object and three time-zone offsets.
            lblV.Init(new Obj[]{ sG.ObjSet.CountersUsageObjGroup.UNITS,  sG.ObjSet.CountersUsageObjGroup.VOLUME}, sg, false);
            lblE.Init(new Obj[]{ sG.ObjSet.CountersUsageObjGroup.UNITS,  sG.ObjSet.CountersUsageObjGroup.ENERGY}, sg, false);
            lblLocalTime.Init(new Obj[]{ sG.ObjSet.ClockObjGroup.CLOCK,  sG.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET, sG.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET_SUMMER,sG.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET_WINTER }, sg, false);
            sg.SmartClock.PropertyChanged += SmartClock_PropertyChanged;

            // The handlers fire only on later changes, so the highlights and magnetic icon are
            // painted once here from the current values.
            ShowStatus();

        }
        /// <summary>
        /// Colors the gas-meter box red when the sensor reports MagneticSensor_GasMeterRemoved,
        /// then replaces the enum in e.Value with its description for display. ShowStatus runs
        /// afterwards and sets txtGasMeter's colors again from STATUS bit 0x20, so its result is
        /// the one left on screen.
        /// </summary>
        private void BndGasMeter_Format(object sender, ConvertEventArgs e)
        {
            if ((eMagneticSensor_ChoiceGasmeter)e.Value == eMagneticSensor_ChoiceGasmeter.MagneticSensor_GasMeterRemoved)
            {
                txtGasMeter.BackColor = Color.Red;
            }
            else
            {
                txtGasMeter.BackColor = SystemColors.Control;
            }
            e.Value = ((eMagneticSensor_ChoiceGasmeter)e.Value).GetDescription();

            ShowStatus();
        }
        /// <summary>
        /// Decodes bit flags from MODEM_STATE and STATUS into the red highlight and error tooltip
        /// of txtCSQ and txtGasMeter, and into the visibility, tooltip and menu of the magnetic
        /// icon. For example, MODEM_STATE 0x18 sets both the 0x08 and 0x10 flags, so the modem
        /// tooltip gets two lines and txtCSQ turns red.
        /// </summary>
        private void ShowStatus()
        {
            bool mobile_err_sim_locked = (((byte)sg.ObjSet.ModemObjGroup.MODEM_STATE.Value) & (byte)0x20) != 0;
            bool mobile_err_sim_puk_required = (((byte)sg.ObjSet.ModemObjGroup.MODEM_STATE.Value) & (byte)0x04) != 0;
            bool mobile_err_sim_communicate = (((byte)sg.ObjSet.ModemObjGroup.MODEM_STATE.Value) & (byte)0x08) != 0;
            bool mobile_err_sim_missing = (((byte)sg.ObjSet.ModemObjGroup.MODEM_STATE.Value) & (byte)0x10) != 0;
            // Bit 0x02 is tested on STATUS read as ushort. The other STATUS bits are tested on it
            // read as byte.
            bool mobile_err_modem = (((ushort)sg.ObjSet.StatusObjGroup.STATUS.Value) & (ushort)0x02) != 0;
            bool mobile_sim_error = (((byte)sg.ObjSet.StatusObjGroup.STATUS.Value) & (byte)0x01) != 0;
            bool isGasMeterRemoved = (((byte)sg.ObjSet.StatusObjGroup.STATUS.Value) & (byte)0x20) != 0;

            var statusTooltip = "";
            bool magneticDetected = false;
            // The tamper flag shows the icon with the Wystąpiła text.
            if ((sg.ObjSet as CRS04ObjSet).CRS04TempGroup.TAMPER_MAGNETIC_DETECTED.Value)
            {
                magneticDetected = (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.TAMPER_MAGNETIC_DETECTED.Value;
                statusTooltip = Resources.Wystąpiła;
            }
            // STATUS bit 0x10 also shows the icon, and because it runs second its Trwa text
            // replaces Wystąpiła when both are set.
            if ((((byte)sg.ObjSet.StatusObjGroup.STATUS.Value) & (byte)0x10) != 0)//Status.MagneticDetected
            {
                magneticDetected = true;
                statusTooltip = Resources.Trwa;
            }
            // Each modem or SIM flag adds one line. An empty builder means no error, which clears
            // txtCSQ's tooltip and highlight below.
            StringBuilder sbModem = new StringBuilder();
            if (mobile_err_sim_locked)
            {
                sbModem.AppendLine("Błędny PIN karty SIM!");
            }
            if (mobile_err_sim_puk_required)
            {
                sbModem.AppendLine("Wymagane podanie PUK karty SIM!");
            }
            if (mobile_err_sim_communicate)
            {
                sbModem.AppendLine("Błąd komunikacji z kartą SIM!");
            }
            if (mobile_err_sim_missing)
            {
                sbModem.AppendLine("Brak karty SIM!");
            }
            if (mobile_err_modem)
            {
                sbModem.AppendLine("Błąd modemu, nie może łączyć się z siecią!");
            }
            if (mobile_sim_error)
            {
                sbModem.AppendLine("Błąd karty SIM, nie może być aktywowana!");
            }
            // Both branches apply the same updates. Invoke is used when a change arrives on a
            // non-UI thread and blocks that thread until the update has run.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (isGasMeterRemoved)
                    {
                        toolTip2.SetToolTip(this.txtGasMeter, Resources.RejestratorZdjętyZGazomierzaWykonajPonowneUstawienieTypuINrFabrycznegoGazomierza);
                        txtGasMeter.BackColor = Color.Red;
                        txtGasMeter.ForeColor = Color.White;
                    }
                    else
                    {
                        toolTip2.SetToolTip(this.txtGasMeter, "");
                        txtGasMeter.BackColor = SystemColors.Control;
                        txtGasMeter.ForeColor = Color.Black;
                    }
                    if (!string.IsNullOrEmpty(sbModem.ToString()))
                    {
                        toolTip2.SetToolTip(this.txtCSQ, sbModem.ToString());
                        txtCSQ.BackColor = Color.Red;
                        txtCSQ.ForeColor = Color.White;
                    }
                    else
                    {
                        toolTip2.SetToolTip(this.txtCSQ, "");
                        txtCSQ.BackColor = SystemColors.Control;
                        txtCSQ.ForeColor = Color.Black;
                    }
                    // The Resetuj menu is attached only while the icon is visible, so a reset can
                    // be requested only while a magnetic event is displayed.
                    toolTip1.SetToolTip(pbMagnetic, statusTooltip);
                    pbMagnetic.Visible = magneticDetected;
                    if (magneticDetected)
                        pbMagnetic.ContextMenuStrip = contextMenuStrip1;
                    else
                        pbMagnetic.ContextMenuStrip = null;
                }));
            }
            else
            {
                if (isGasMeterRemoved)
                {
                    toolTip2.SetToolTip(this.txtGasMeter, Resources.RejestratorZdjętyZGazomierzaWykonajPonowneUstawienieTypuINrFabrycznegoGazomierza);
                    txtGasMeter.BackColor = Color.Red;
                    txtGasMeter.ForeColor = Color.White;
                }
                else
                {
                    toolTip2.SetToolTip(this.txtGasMeter, "");
                    txtGasMeter.BackColor = SystemColors.Control;
                    txtGasMeter.ForeColor = Color.Black;
                }
                if (!string.IsNullOrEmpty(sbModem.ToString()))
                {
                    toolTip2.SetToolTip(this.txtCSQ, sbModem.ToString());
                    txtCSQ.BackColor = Color.Red;
                    txtCSQ.ForeColor = Color.White;
                }
                else
                {
                    toolTip2.SetToolTip(this.txtCSQ, "");
                    txtCSQ.BackColor = SystemColors.Control;
                    txtCSQ.ForeColor = Color.Black;
                }
                toolTip1.SetToolTip(pbMagnetic, statusTooltip);
                pbMagnetic.Visible = magneticDetected;
                if (magneticDetected)
                    pbMagnetic.ContextMenuStrip = contextMenuStrip1;
                else
                    pbMagnetic.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// STATUS, TAMPER_MAGNETIC_DETECTED and MODEM_STATE all route here. Only changes to "Value"
        /// trigger a repaint.
        /// </summary>
        private void STATUS_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                ShowStatus();
            }
        }
        /// <summary>
        /// A change to any of UNITS, VOLUME or ENERGY redraws both boxes from their ValueStr, so
        /// the two boxes stay consistent after a units change.
        /// </summary>
        private void UNITS_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ShowValue(txtV, sg.ObjSet.CountersUsageObjGroup.VOLUME.ValueStr);
                        ShowValue(txtE, sg.ObjSet.CountersUsageObjGroup.ENERGY.ValueStr);
                    }));
                }
                else
                {
                    ShowValue(txtV, sg.ObjSet.CountersUsageObjGroup.VOLUME.ValueStr);
                    ShowValue(txtE, sg.ObjSet.CountersUsageObjGroup.ENERGY.ValueStr);
                }
            }
        }
        /// <summary>
        /// Reacts only to DeviceTimeLocal. The format puts three spaces between date and time, and
        /// zzz appends the UTC offset, such as "+02:00".
        /// </summary>
        private void SmartClock_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DeviceTimeLocal")
            {
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lblDeviceTime.Text = sg.SmartClock.DeviceTimeLocal.ToString("yyyy-MM-dd   HH:mm:ss zzz");
                    }));
                }
                else
                {
                    lblDeviceTime.Text = sg.SmartClock.DeviceTimeLocal.ToString("yyyy-MM-dd   HH:mm:ss zzz");
                }
            }
        }
        /// <summary>
        /// While an operation is busy the button acts as a stop: it signals StopEvent and does
        /// nothing else. When connected, a three-way dialog lets the user choose: Yes calls
        /// Terminate, No calls Disconnect, and Cancel or closing the box does nothing. The default
        /// button is No. When not connected, Terminate is called directly.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            if (sg.BusyService.IsBusy)
            {
                sg.StopEvent.Set();
                return;
            }
            if (sg.IsConnected)
            {
                // The Yes, No and Cancel captions are set between Register and Unregister, around
                // this single Show call.
                MessageBoxManager.Register();
                MessageBoxManager.Yes = Resources.ZamknijSesję;
                MessageBoxManager.No = Resources.TylkoRozłącz;
                MessageBoxManager.Cancel = Resources.Anuluj;
                DialogResult dr = MessageBox.Show(this,Resources.CoChceszZrobićNWybierzOpcję, Resources.Rozłączanie, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                MessageBoxManager.Unregister();
                if (dr == DialogResult.Yes)
                {
                    sg.Terminate();
                }
                else if (dr == DialogResult.No)
                {
                    sg.Disconnect();
                }
            }
            else
            {
                sg.Terminate();
            }
        }
        private void btnStop_Click(object sender, EventArgs e)
        {
            sg.StopEvent.Set();
        }
        /// <summary>
        /// Clears the magnetic-tamper flag on the device. The put request is sent on a thread-pool
        /// thread while a busy indicator tied to StopEvent is shown, and the result is reported
        /// back on the UI thread.
        /// </summary>
        private void resetujToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var magnetReset = (sg.ObjSet as CRS04ObjSet).CRS04TempGroup.TAMPER_MAGNETIC_DETECTED;
            // The value is set to false before the put request is prepared from the same object.
            magnetReset.Value = false;

            // Disabling the item blocks a second reset while one is in flight. Every outcome
            // below, including an exception, re-enables it and stops the busy indicator.
            resetujToolStripMenuItem.Enabled = false;
            sg.BusyService.StartBusy(new BusyStateUCtrl2(sg.StopEvent, Resources.ResetowanieInformacjiOWykryciuPolaMagnetycznego));
            ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    var answer = sg.SmartGasSender.GetResponse(new IObjBase[]{magnetReset.PreaparePutRequest()});
                    Invoke(new MethodInvoker(() =>
                    {
                        // WaitOne(0) only polls, so a stop requested during the send is reported
                        // as an interrupted operation even if an answer arrived.
                        if (sg.StopEvent.WaitOne(0, false))
                        {
                            MessageBox.Show(this, Resources.PrzerwanoOperację);
                        }
                        else if (answer == null || answer.Length == 0)
                        {
                            MessageBox.Show(this, Resources.BrakOdpowiedziUrządzenia);
                        }
                        else if (answer.Any(z => z.LastOperation != ObjErrorCode.OBJD_OK))
                        {
                            var report = new StringBuilder();
                            foreach (var obj in answer)
                            {
                                if (obj.LastOperation != ObjErrorCode.OBJD_OK)
                                {
                                    // Each failed object gets one line, with its Id as three
                                    // lowercase hex digits. Id 26 gives "0x01a", followed by the
                                    // object's name and the error code.
                                    report.AppendLine(string.Format("0x{0} {1} - {2}", obj.Id.ToString("x3"), obj.Name, obj.LastOperation.ToString()));
                                }
                            }
                            MessageBox.Show(this, report.ToString(), Resources.WystąpiłyBłędyPrzyUstawianiuWartości, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        resetujToolStripMenuItem.Enabled = true;
                        sg.BusyService.StopBusy();
                    }));
                }
                catch (Exception)
                {
                    // Any exception from the send is reported as a connection problem on the UI
                    // thread.
                    Invoke(new MethodInvoker(() =>
                    {
                        MessageBox.Show(this, Resources.WystąpiłBłądSprawdźPołączenieZUrządzeniem, Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        resetujToolStripMenuItem.Enabled = true;
                        sg.BusyService.StopBusy();
                    }));
                }
            });
        }
    }
}
