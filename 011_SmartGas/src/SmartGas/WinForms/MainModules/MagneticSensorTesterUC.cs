/*
 * Shows a live view of magnetic field samples from the device held by the SmartGasBase given to
 * Init, so Init must run before Start or "Odczytaj zakresy" is used. Start creates a
 * PulseDataReceiver whose PulseDataArrived handler tracks per-axis minimum and maximum under
 * lockObj, updates the counter and chart, and keeps every sample for CSV export. All control
 * updates go through Invoke. Reading the ranges fetches the sensor configuration on a pool thread
 * into settingsLF. AddLfMinMax then draws its limit bands on the chart for each checked box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SmartGas.WinForms.MainModules
{
    using EvmeLix;
    using EvmeLix.WinForms.WinApi;
    using Helpers;
    using PulseDataAnalyzer;
    using SmartGas.Objects;

    [SmartGasMainModule(typeof(Properties.Resources), "Dodatkowe", null, true, "CzujnikMagnetyczny", "ModułTestowaniaCzujnikaMagnetycznego", 170, false, "", ImageKey = "ID_15")]
    public partial class MagneticSensorTesterUC : UserControl
    {
        /// <summary>
        /// Assigned only by Init; dereferenced without a null check by btnStart_Click and
        /// btnReadRanges_Click.
        /// </summary>
        private SmartGasBase sg;
        private long receivedPackets;
        private IPulseDataReceiver pulseReceiver;

        /// <summary>
        /// Running extremes per axis; null means no sample since the last reset. Starting a new run
        /// does not clear them, only the Reset button next to txtMinMax does. Shared between the
        /// event handler and the reset worker, both of which take lockObj.
        /// </summary>
        private double? minX = null;
        private double? maxX = null;
        private double? minY = null;
        private double? maxY = null;
        private double? minZ = null;
        private double? maxZ = null;

        private object lockObj = new object();
        /// <summary>
        /// Samples of the current run, appended only inside Invoke delegates and replaced with a
        /// fresh list on each Start; the save button exports it.
        /// </summary>
        private List<PulseData> dataTemp = new List<PulseData>();
        /// <summary>
        /// Null until a range read succeeds, and AddLfMinMax does nothing while it is null. A later
        /// failed read disables the checkboxes but keeps the last value.
        /// </summary>
        private sMagneticSensor_Config settingsLF;

        /// <summary>
        /// Stop stays disabled until a Start succeeds, so Stop is not offered before a receiver
        /// exists.
        /// </summary>
        public MagneticSensorTesterUC()
        {
            InitializeComponent();

            btnStop.Text = "Stop";
            btnStart.Text = "Start";

            btnReset.Text = "Reset wykresu";
            groupBox1.Text = "Skala osi Y";
            btnSetAxis.Text = "Ustaw";
            label6.Text = "Max";
            label5.Text = "Min";

            btnResetMin.Text = "Reset";
            lblReceivedPackets.Text = "0";
            label4.Text = "Odebrano paczek danych:";

            label1.Text = "ms";

            lblError.Text = "Błąd odczytu";

            chckLfbX.Text = "Lfb X";
            chckLfbY.Text = "Lfb Y";
            chckLfbZ.Text = "Lfb Z";
            chckLf.Text = "Lf";
            label2.Text = "Zakresy:";
            btnReadRanges.Text = "Odczytaj zakresy";

            chartUC1.SetMinMax(-3.5f, 3.5f);
            btnStop.Enabled = false;
        }

        public void Init(SmartGasBase sb)
        {
            sg = sb;
        }

        /// <summary>
        /// Applies whatever the two numeric fields hold; nothing checks that Min is below Max.
        /// </summary>
        private void btnSetAxis_Click(object sender, EventArgs e)
        {
            chartUC1.SetMinMax((float)nmMin.Value, (float)nmMax.Value);
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            chartUC1.Reset();
        }

        /// <summary>
        /// Runs on a pool thread so the UI thread never waits on lockObj. If the lock cannot be
        /// taken within 2 s, the reset is skipped without notice.
        /// </summary>
        private void btnResetMin_Click_1(object sender, EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((w) =>
                {
                    if (System.Threading.Monitor.TryEnter(lockObj, TimeSpan.FromSeconds(2)))
                    {
                        minX = null;
                        minY = null;
                        minZ = null;
                        maxX = null;
                        maxY = null;
                        maxZ = null;
                        this.Invoke(new MethodInvoker(() =>
                            {
                                txtMinMax.Text = "";
                            }));

                        System.Threading.Monitor.Exit(lockObj);
                    }
                });
        }

        /// <summary>
        /// A null payload shows the read-error label and returns before counting, charting or
        /// storing. The next valid packet hides the label again.
        /// </summary>
        private void PulseReceiver_PulseDataArrived(object sender, EventArgs<PulseData> e)
        {
            if (e.Data == null)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblError.Visible = true;
                }));
                return;
            }

            if (lblError.Visible)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblError.Visible = false;
                }));
            }

            // Incremented outside lockObj; the Invoke delegate at the end reads it to show the
            // count.
            receivedPackets++;

            // If the lock is not obtained within 2 s, this packet skips the min/max update but is
            // still counted, charted and stored.
            if (System.Threading.Monitor.TryEnter(lockObj, TimeSpan.FromSeconds(2)))
            {
                // Example: with all extremes null, a first sample X = 0.2 sets minX and maxX to
                // 0.2. A next X = -0.1 lowers minX only, so the shown Δ becomes 0.3.
                if (minX == null || minX > e.Data.FieldXmT)
                {
                    minX = e.Data.FieldXmT;
                }

                if (minY == null || minY > e.Data.FieldYmT)
                {
                    minY = e.Data.FieldYmT;
                }

                if (minZ == null || minZ > e.Data.FieldZmT)
                {
                    minZ = e.Data.FieldZmT;
                }

                if (maxX == null || maxX < e.Data.FieldXmT)
                {
                    maxX = e.Data.FieldXmT;
                }

                if (maxY == null || maxY < e.Data.FieldYmT)
                {
                    maxY = e.Data.FieldYmT;
                }

                if (maxZ == null || maxZ < e.Data.FieldZmT)
                {
                    maxZ = e.Data.FieldZmT;
                }

                this.Invoke(new MethodInvoker(() =>
                    {
                        // Indices 6 to 8 are the nullable differences max − min per axis. The text
                        // is built while lockObj is still held, because Invoke waits for the UI
                        // thread.
                        txtMinMax.Text = string.Format("[oś]: [min - max - Δ] |   X: {0}; {1}; {6}  |  Y: {2}; {3}; {7}  |  Z: {4}; {5}; {8}", minX, maxX, minY, maxY, minZ, maxZ, maxX - minX, maxY - minY, maxZ - minZ);
                    }));

                System.Threading.Monitor.Exit(lockObj);
            }

            // Chart and list updates run on the UI thread, which is also where Start and save
            // touch dataTemp.
            this.Invoke(new MethodInvoker(() =>
                {
                    lblReceivedPackets.Text = receivedPackets.ToString("N0");
                    chartUC1.AddPulseData(e.Data);
                    dataTemp.Add(e.Data);
                }));
        }

        /// <summary>
        /// Clears the counter and chart, then reapplies the Y scale from the numeric fields. It
        /// subscribes the handler before Start, so packets arriving right after Start reach it. The
        /// delay from nmDelay is passed as an int. Buttons switch state only if everything
        /// succeeds; any exception shows its message and leaves Start enabled.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                dataTemp = new List<PulseData>();
                // AddLfMinMax multiplies the configured limits by the same 0.0011.
                double scale = 0.0011;
                lblError.Visible = false;
                receivedPackets = 0;
                lblReceivedPackets.Text = receivedPackets.ToString("N0");
                chartUC1.ClearData();
                chartUC1.Reset();
                chartUC1.SetMinMax((float)nmMin.Value, (float)nmMax.Value);

                lblReceivedPackets.Text = "0";

                pulseReceiver = new PulseDataReceiver(sg, scale, (int)nmDelay.Value);
                pulseReceiver.PulseDataArrived += new EventHandler<EventArgs<PulseData>>(PulseReceiver_PulseDataArrived);
                
                pulseReceiver.Start();

                // Redraws the limit bands, which the chart clear above may have removed; nothing
                // is drawn if ranges were never read.
                AddLfMinMax();

                btnStart.Enabled = false;
                btnStop.Enabled = true;
                nmDelay.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Błąd");
            }
        }

        /// <summary>
        /// Unsubscribing with a new delegate instance works because delegates compare equal by
        /// target and method. The finally block restores the idle button state even if Stop throws.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (pulseReceiver != null)
                {
                    pulseReceiver.PulseDataArrived -= new EventHandler<EventArgs<PulseData>>(PulseReceiver_PulseDataArrived);
                    pulseReceiver.Stop();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Błąd");
            }
            finally
            {
                nmDelay.Enabled = true;
                btnStart.Enabled = true;
                btnStop.Enabled = false;
            }
        }

        /// <summary>
        /// All four checkboxes share this handler. While no receiver is active, changes take effect
        /// at the next Start.
        /// </summary>
        private void chckLf_CheckedChanged(object sender, EventArgs e)
        {
            if(pulseReceiver != null && pulseReceiver.IsActive)
                AddLfMinMax();
        }

        /// <summary>
        /// Clears every annotation first and then adds one band per checked box, so unchecking
        /// removes that band on the next call. Invoke runs the delegate synchronously, whether it
        /// is called from the UI thread or not.
        /// </summary>
        private void AddLfMinMax()
        {
            if (settingsLF != null)
            {
                double scale = 0.0011;
                this.Invoke(new MethodInvoker(() =>
                    {
                        chartUC1.ClearAnnotations();
                        if (chckLf.Checked)
                        {
                            string axis = "X";
                            // The LF band uses the axis set in the configuration and falls back to
                            // X for any value other than Y or Z.
                            if (settingsLF.Axis == eSelectionWorkAxis.eeSelectionWorkAxis_Y)
                                axis = "Y";
                            else if (settingsLF.Axis == eSelectionWorkAxis.eeSelectionWorkAxis_Z)
                                axis = "Z";

                            chartUC1.SetLf("LF", settingsLF.MagneticSensorLevelLF_min * scale, settingsLF.MagneticSensorLevelLF_max * scale, axis);
                        }
                        if (chckLfbX.Checked)
                        {
                            chartUC1.SetLf("LFb X", settingsLF.LevelLFb_X_lo * scale, settingsLF.LevelLFb_X_hi * scale, "X");
                        }
                        if (chckLfbY.Checked)
                        {
                            chartUC1.SetLf("LFb Y", settingsLF.LevelLFb_Y_lo * scale, settingsLF.LevelLFb_Y_hi * scale, "Y");
                        }
                        if (chckLfbZ.Checked)
                        {
                            chartUC1.SetLf("LFb Z", settingsLF.LevelLFb_Z_lo * scale, settingsLF.LevelLFb_Z_hi * scale, "Z");
                        }
                    }));
            }
        }

        /// <summary>
        /// Sends the request and waits for the answer on a pool thread so the UI stays responsive.
        /// Only exactly one response whose Id matches the config object and whose LastOperation is
        /// OBJD_OK counts as success.
        /// </summary>
        private void btnReadRanges_Click(object sender, EventArgs e)
        {
            System.Threading.ThreadPool.QueueUserWorkItem((w) =>
                {
                    try
                    {
                        var res = sg.SmartGasSender.GetResponse(new IObjBase[]
                        {
                            ((sg.ObjSet as Objects.CRS04ObjSet).CRS04TempGroup.MagneticSensor_Config as Objects.Obj).PreapareGetRequest()
                        });

                        if(res != null && res.Length == 1 && 
                            res[0].Id == ((sg.ObjSet as Objects.CRS04ObjSet).CRS04TempGroup.MagneticSensor_Config as Objects.Obj).Id &&
                            res[0].LastOperation == Objects.ObjErrorCode.OBJD_OK)
                        {
                            // Value is read from the object set after the response was checked.
                            settingsLF = (sg.ObjSet as Objects.CRS04ObjSet).CRS04TempGroup.MagneticSensor_Config.Value;
                            this.Invoke(new MethodInvoker(() =>
                                {
                                    chckLf.Enabled = true;
                                    chckLfbX.Enabled = true;
                                    chckLfbY.Enabled = true;
                                    chckLfbZ.Enabled = true;
                                    MessageBox.Show(this, "Zakresy odczytane",
                                        "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }));
                        }
                        else
                        {
                            this.Invoke(new MethodInvoker(() =>
                                {
                                    chckLf.Enabled = false;
                                    chckLfbX.Enabled = false;
                                    chckLfbY.Enabled = false;
                                    chckLfbZ.Enabled = false;
                                    MessageBox.Show(this, "Nie udało się odczytać zakresów",
                                        "Błąd odczytu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Shown from the pool thread, since the handler is not wrapped in Invoke.
                        EvmeLix.Helpers.ShowExceptionMessage(this, ex);
                    }
                });
        }

        /// <summary>
        /// Does nothing when no samples were collected.
        /// </summary>
        private void btnSaveResults_Click(object sender, EventArgs e)
        {
            if (dataTemp.Count > 0)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = "Wskaż miejsce zapisu raportu";
                dlg.Filter = "Pliki csv|*.csv";
                dlg.FileName = "raport_acc.csv";

                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var item in dataTemp)
                    {
                        // One line per sample, separated by semicolons, with no header row. Values
                        // are formatted with the current culture, so the decimal separator follows
                        // the system settings.
                        sb.AppendLine(string.Join(";", new string[]{
                            item.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                            item.FieldXmT.ToString("F4"),
                            item.FieldYmT.ToString("F4"),
                            item.FieldZmT.ToString("F4"),
                        }));
                    }

                    System.IO.File.WriteAllText(dlg.FileName, sb.ToString());

                    // Opens the file location once the file is written.
                    ProcessHelpers.ShowInExplorer(dlg.FileName);
                }
            }
        }
    }
}
