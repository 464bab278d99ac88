/*
 * Lets the user choose a serial port and baud rate, and can search for a connected CTS04 device.
 * The port list holds name/friendly-name pairs from SerialPortHelpers. Choosing a port or baud
 * rate writes the choice to AppConstants.Configuration. The search button refreshes the list and
 * then probes candidate ports on a thread-pool thread, trying each rate from the baud list. On the
 * first port that answers, it marshals back through Invoke to select that port and rate. The
 * stopFind event is shared by the STOP button, the busy indicator and the probe loop, and cancels
 * the search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using EvmeLix;
using System.Threading;


namespace CTS04Config
{
    public partial class SerialConnection : UserControl
    {

        /// <summary>
        /// Starts unsignalled. It is reset at the start of each search and set by STOP. The worker
        /// polls it with WaitOne(0) before each port, and it is also handed to the busy control and
        /// the probe.
        /// </summary>
        ManualResetEvent stopFind = new ManualResetEvent(false);

        public SerialConnection()
        {
            InitializeComponent();

            this.label3.Text = Properties.Resources.Prędkość1;
            this.label2.Text = Properties.Resources.Port;
            this.btnStopFind.Text = "STOP";
            this.btnFindCfg.Text = Properties.Resources.Szukaj1;
            this.label3.Text = Properties.Resources.Prędkość1;
            this.label2.Text = Properties.Resources.Port;
            this.btnStopFind.Image = Properties.Resources._1389195525_close_delete;
            this.btnFindCfg.Image = Properties.Resources._1384441770_search;
            this.btnFindCfg.Text = Properties.Resources.Szukaj1;

            // The Key, the bare port name, is both the displayed text and the value. So Port and
            // Configuration.Port never contain the friendly name.
            this.cmbPort.DisplayMember = "Key";
            this.cmbPort.ValueMember = "Key";
            this.cmbPort.ColumnFilter.Add("Value");
            // A port missing from the list (e.g. a pty link such as /tmp/ttyCTS04) can be typed.
            this.cmbPort.DropDownStyle = ComboBoxStyle.DropDown;
            this.cmbPort.MaxDropDownItems = 15;
            this.cmbPort.TabStop = false;
            this.toolTip1.SetToolTip(this.btnFindCfg, Properties.Resources.Odświeża_dostępne_porty_COM_i_wyszukuje_urządzenia_USB_firmy_COMMON_S_A_);
            this.cmbPort.DataSource = ConvertPortName(SerialPortHelpers.GetSortedSerialPortsWithDescription());
            // KeyValuePair is a struct, so when no port matches, FirstOrDefault yields a default
            // pair with a null Key. The check below catches that mismatch and puts the configured
            // name in as typed text. For example, "/tmp/ttyCTS04" is not in the list, so it is
            // shown as text.
            this.cmbPort.SelectedItem = (this.cmbPort.DataSource as KeyValuePair<string, string>[]).FirstOrDefault(w => w.Key == AppConstants.Configuration.Port);
            if (this.cmbPort.SelectedItem == null || ((KeyValuePair<string, string>)this.cmbPort.SelectedItem).Key != AppConstants.Configuration.Port)
                this.cmbPort.Text = AppConstants.Configuration.Port;

            // The search reads this same array back from DataSource and passes it to the probe as
            // the rates to try.
            var vals = new int[] { 9600, 14400, 19200, 38400, 57600, 115200 };
            this.cmbBaud.DataSource = vals;
            this.cmbBaud.SelectedItem = AppConstants.Configuration.Baud;

            // A typed port name leaves SelectedItem null and is not written here. Port reads the
            // typed text instead.
            this.cmbPort.SelectedIndexChanged += (s, e) =>
            {
                if (this.cmbPort.SelectedItem != null)
                    AppConstants.Configuration.Port = ((KeyValuePair<string, string>)this.cmbPort.SelectedItem).Key;
            };
            this.cmbBaud.SelectedIndexChanged += (s, e) => { AppConstants.Configuration.Baud = (int)this.cmbBaud.SelectedItem; };
        }

        /// <summary>
        /// Keeps the input order, one pair per PortName (Name to FriendlyName). An empty input
        /// gives an empty array.
        /// </summary>
        KeyValuePair<string, string>[] ConvertPortName(EvmeLix.PortName[] portName)
        {
            var res = new KeyValuePair<string, string>[portName.Length];
            for (int i = 0; i < portName.Length; i++)
            {
                res[i] = new KeyValuePair<string, string>(portName[i].Name, portName[i].FriendlyName);
            }
            return res;
        }

        public int Baud
        {
            get
            {
                return (int)this.cmbBaud.SelectedItem;
            }
            set { this.cmbBaud.SelectedItem=value; }

        }

        /// <summary>
        /// Prefers the selected pair's Key. Otherwise it returns typed text, or null when the box
        /// is empty.
        /// </summary>
        public string Port
        {
            get
            {
                if (this.cmbPort.SelectedItem == null)
                    return string.IsNullOrEmpty(this.cmbPort.Text) ? null : this.cmbPort.Text;
                return ((KeyValuePair<string, string>)this.cmbPort.SelectedItem).Key;
            }
        }


        private void btnStopFind_Click(object sender, EventArgs e)
        {
            stopFind.Set();
        }

        private void btnFindCfg_Click(object sender, EventArgs e)
        {
            try
            {
                // If nothing was selected, a default pair with a null Key is remembered, and the
                // refreshed list then finds no match.
                var lastSel = cmbPort.SelectedItem is KeyValuePair<string, string>
                    ? (KeyValuePair<string, string>)cmbPort.SelectedItem
                    : new KeyValuePair<string, string>();
                // Drawing is suspended while the data source is swapped and the selection
                // restored, so the list repaints once.
                Helpers.SuspendDrawing(cmbPort);
                this.cmbPort.DataSource = ConvertPortName(SerialPortHelpers.GetSortedSerialPortsWithDescription());
                this.cmbPort.SelectedItem = (this.cmbPort.DataSource as KeyValuePair<string, string>[])
                    .FirstOrDefault(w => w.Key == lastSel.Key);
                Helpers.ResumeDrawing(cmbPort);

                var vals = this.cmbBaud.DataSource as int[];
                uint fact = 0;

                // The designer places the two buttons over each other, so swapping their
                // visibility turns search into STOP.
                this.btnFindCfg.Visible = false;
                this.btnStopFind.Visible = true;
                // The reset comes before the busy control gets the event, so a STOP from an
                // earlier search cannot cancel this one at once.
                stopFind.Reset();
                AppConstants.BusyService.StartBusy(new BusyCtrlv1(Properties.Resources.cts04, Properties.Resources.loader, stopFind, Properties.Resources.WyszukiwanieUrządzenia, ProgressBarStyle.Marquee));


                ThreadPool.QueueUserWorkItem((w) =>
                {
                    try
                    {
                        // Candidates are ports matching the configured VID/PID pairs, then USB
                        // serial devices whose bus description contains "OPTO-GAZ". A failure in
                        // the second enumeration is swallowed, so the VID/PID ports are still
                        // probed.
                        var comports = SerialPortHelpers.FindComPortsVidPid(AppConstants.Configuration.VIDsPIDs);
                        var devices = new List<string>();
                        if (comports != null)
                            devices.AddRange(comports);

                        try
                        {
                            var images = SerialPortHelpers.GetUSBSerialPortDevices().Where(z => z.BusDescription.Contains("OPTO-GAZ")).Select(z => z.PortName);
                            devices.AddRange(images.ToArray());
                        }
                        catch (Exception) { }

                        if (devices != null && devices.Count > 0)
                        {
                            var found = false;
                            // After reversing, the bus-description matches are probed before the
                            // VID/PID matches. A port found both ways is probed twice.
                            devices.Reverse();
                            foreach (var item in devices)
                            {
                                if (stopFind.WaitOne(0))
                                {
                                    break;
                                }

                                EvmeLix.GazModem.CTS04Plate devPlate;

                                // Returns -1 when no rate got an answer. Any other value is put
                                // straight into cmbBaud.SelectedItem and shown followed by "bps".
                                var speedIdx = CTS04SerialPortHelpers.RecognizePortBaudCTS04(fact, item, vals, stopFind, out devPlate);

                                if (speedIdx != -1)
                                {
                                    // Invoke blocks this worker until the UI lambda, including the
                                    // message box, has finished. The return then ends the work
                                    // item.
                                    this.Invoke(new MethodInvoker(() =>
                                    {
                                        this.cmbPort.SelectedItem = (this.cmbPort.DataSource as KeyValuePair<string, string>[])
                                            .FirstOrDefault(z => z.Key == item);
                                        this.cmbBaud.SelectedItem = speedIdx;

                                        found = true;

                                        this.btnFindCfg.Visible = true;
                                        this.btnStopFind.Visible = false;
                                        AppConstants.BusyService.StopBusy();
                                        MessageBox.Show(this, Properties.Resources.ZnalezionoUrządzenieCTS04 + item + ": " + speedIdx.ToString() + "bps\n" + string.Format(Properties.Resources.ProducentModelNrFabrycznyFirmware,
                                            devPlate.Manufacturer, devPlate.DeviceName, devPlate.FactoryNum, devPlate.FirmwareVer), Properties.Resources.ZnalezionoUrządzenie, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }));
                                    return;
                                }


                            }
                            // Reached when the loop finishes or is stopped without a match. Both
                            // cases restore the buttons and show the same warning.
                            if (!found)
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    this.btnFindCfg.Visible = true;
                                    this.btnStopFind.Visible = false;

                                    AppConstants.BusyService.StopBusy();
                                    MessageBox.Show(this, Properties.Resources.WyglądaNaToŻeNieMaszPodłączonegoCTS04,
                                        Properties.Resources.NieZnalezionoUrządzenia, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }));
                            }
                        }
                        else
                        {
                            // No candidate ports at all shows the same text, but with an error
                            // icon instead of a warning icon.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                this.btnFindCfg.Visible = true;
                                this.btnStopFind.Visible = false;

                                AppConstants.BusyService.StopBusy();
                                MessageBox.Show(this, Properties.Resources.WyglądaNaToŻeNieMaszPodłączonegoCTS04,
                                    Properties.Resources.NieZnalezionoUrządzenia, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }));
                        }
                    }
                    catch (Exception exc)
                    {
                        // Restores the buttons and the busy state on the UI thread before the
                        // exception is reported.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            this.btnFindCfg.Visible = true;
                            this.btnStopFind.Visible = false;

                            AppConstants.BusyService.StopBusy();
                        }));
                        EvmeLix.Helpers.ShowExceptionMessage(this, exc);
                    }
                });

            }
            catch (Exception exc)
            {
                // Covers failures on the UI thread while refreshing the list or queueing the work,
                // before any probing starts.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.btnFindCfg.Visible = true;
                    this.btnStopFind.Visible = false;
                }));
                EvmeLix.Helpers.ShowExceptionMessage(this, exc);
            }
        }
    }
}
