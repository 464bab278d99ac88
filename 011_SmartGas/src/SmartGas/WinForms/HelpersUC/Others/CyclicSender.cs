/*
 * Repeatedly sends the command typed into the text box, at a fixed interval, on a background
 * worker until it is stopped. Start turns the text into bytes and request objects, then launches
 * the worker. Each round either sends the requests through the sender and waits for responses, or
 * sends the bytes as a raw packet. It then updates the counter on the UI thread and waits for the
 * interval. Stop cancels the worker and wakes that wait, and the completion handler restores the
 * controls. Init must run before Start.
 */
using EvmeLix;
using NLog;
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using SmartGas.PacketLayer;
using SmartGas.WinForms.Helpers;

namespace SmartGas.WinForms.HelpersUC.Others {
    [SmartGasMainModuleAttribute(typeof(Properties.Resources),
          "Dodatkowe",
          null,
          true,
          "CykliczneWysyłaniePoleceń",
          "ModułWysyłaniaPoleceńZOkreślonymInterwałemCzasowym",
          150,
          false,
          "", ImageKey = "ID_12")]
    public partial class CyclicSender : UserControl {
        public CyclicSender() {
            InitializeComponent();
            btnStopCycklic.Text = "Zatrzymaj";
            label5.Text = "Wysyłaj co ile milisekund";
            label4.Text = "Zlecenia do wysłania";
            btnStartCyclic.Text = "Rozpocznij";
            chckWait4Ans.Text = "Czekaj na odpowiedź";
            lblCount.Text = "0";
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();

        SmartGasBase _sG;
        BackgroundWorker bw;
        /// <summary>
        /// Holds milliseconds, because it is passed to WaitOne(int).
        /// </summary>
        int cyclicSec = 1;
        string cyclicCmd = "";
        /// <summary>
        /// Signalled by Stop so the pause between sends ends at once; reset on each start.
        /// </summary>
        ManualResetEvent stEv = new ManualResetEvent(false);
        object lockob = new object();
        int sentNum = 0;
        ObjectLayer ol = new ObjectLayer(false);
        IObjBase[] rqsts;
        /// <summary>
        /// Shared between the UI thread and the worker under lockob, so it can be toggled during a
        /// run.
        /// </summary>
        bool wait4Answer = false;
        byte[] rawRataToSend;

        public void Init(SmartGasBase sG) {
            _sG = sG;
        }

        /// <summary>
        /// Runs on the UI thread once the loop exits; bw is nulled so the next start builds a fresh
        /// worker.
        /// </summary>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            bw.DoWork -= Bw_DoWork;
            bw.RunWorkerCompleted -= Bw_RunWorkerCompleted;
            bw.Dispose();
            bw = null;
            btnStartCyclic.Visible = true;
            btnStopCycklic.Visible = false;
            txtCyclic.Enabled = true;
            nmCyclic.Enabled = true;
        }

        private void btnStopCycklic_Click(object sender, EventArgs e) {
            // CancelAsync is only seen at the top of the loop, so a GetResponse call already
            // running finishes first.
            bw.CancelAsync();
            stEv.Set();
        }

        private void btnStartCyclic_Click(object sender, EventArgs e) {
            try {
                sentNum = 0;
                lblCount.Text = "0";
                btnStartCyclic.Visible = false;
                btnStopCycklic.Visible = true;
                txtCyclic.Enabled = false;
                nmCyclic.Enabled = false;
                stEv.Reset();
                // Cleared so a stop signal left over from an earlier run does not end this run
                // after the first response.
                _sG.StopEvent.Reset();
                cyclicCmd = txtCyclic.Text;
                cyclicSec = (int)nmCyclic.Value;
                wait4Answer = chckWait4Ans.Checked;

                // Both the request objects and the raw bytes are prepared, since the wait flag may
                // change mid-run.
                rawRataToSend = cyclicCmd.GetStringToBytes();
                using (MemoryStream ms = new MemoryStream(rawRataToSend)) {
                    ol.InitBinary(ms);
                    rqsts = ol.ObjActions;
                }
                bw = new BackgroundWorker();
                bw.DoWork += Bw_DoWork;
                bw.WorkerSupportsCancellation = true;
                bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
                bw.RunWorkerAsync();
            }
            catch (RemotingException ex) {
                logger.Error(ex.Message);
                btnStartCyclic.Visible = true;
                btnStopCycklic.Visible = false;
                txtCyclic.Enabled = true;
                nmCyclic.Enabled = true;
                return;
            }
        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e) {
            while (!bw.CancellationPending) {
                try {
                    bool wait;
                    lock(lockob) {
                        wait = wait4Answer;
                    }
                    if (wait) {
                        _sG.SmartGasSender.GetResponse(rqsts as IObjBase[]);
                        // A zero timeout polls the event without blocking.
                        if (_sG.StopEvent.WaitOne(0))
                            break;
                    }
                    else {
                        IPacket packet = _sG.PacketFact.Create(rawRataToSend);
                        _sG.PacketLayer.Send(packet);
                    }
                }
                catch (Exception ex) {
                    logger.Error(ex.Message);
                }

                // Counts attempts, including rounds whose send threw and was logged.
                sentNum++;
                // Invoke blocks the worker until the label, owned by the UI thread, is updated.
                this.Invoke((MethodInvoker)delegate 
                {
                    lblCount.Text = sentNum.ToString("N0");
                });
                
                // With 1000 this waits up to one second; it returns true early only if Stop
                // signalled, which ends the loop.
                if (stEv.WaitOne(cyclicSec))
                    break;
            }
        }

        private void chckWait4Ans_CheckedChanged(object sender, EventArgs e) {
            lock(lockob) {
                wait4Answer = chckWait4Ans.Checked;
            }
        }

        private void txtCyclic_KeyDown(object sender, KeyEventArgs e) {
            // A multiline TextBox gets no Ctrl+A select-all by default, so it is handled here.
            if (e.Control && e.KeyCode == Keys.A)
                txtCyclic.SelectAll();
        }
    }
}
