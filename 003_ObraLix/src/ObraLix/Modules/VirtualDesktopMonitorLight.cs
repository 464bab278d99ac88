using System;
using System.Threading;
using System.ComponentModel;
using System.IO;
using EvmeLix.Devices;

namespace ObraLix.Modules
{
    /// <summary>
    /// Polls the remote display on a background worker every ReadTimeMS milliseconds and raises
    /// ScreenReceived with each screen it fetches.
    /// </summary>
    public class VirtualDesktopMonitorLight : IVirtualDesktopMonitor
    {
        private BackgroundWorker bw;
        private Stream imgStream;
        private ManualResetEvent stopEvent;
        private IRemoteDesktop remoteDesktopService;
        private int ReadTimeMS;
        protected ISynchronizeInvoke synchInvoke;

        public VirtualDesktopMonitorLight(ManualResetEvent stopEv, ISynchronizeInvoke syncInvoke, IRemoteDesktop remDesktopSrv) {
            this.remoteDesktopService = remDesktopSrv;
            this.stopEvent = stopEv;
            this.synchInvoke = syncInvoke;
            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += new DoWorkEventHandler(Bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw_RunWorkerCompleted);
        }

        public event System.EventHandler<EvmeLix.EventArgs<Stream>> ScreenReceived;

        protected virtual void OnScreenReceived(System.IO.Stream stream) {
            if (ScreenReceived != null) {
                ScreenReceived(this, new EvmeLix.EventArgs<Stream>(stream));
            }
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            OnMonitorStopped();
        }

        public event EventHandler MonitorStopped;
        public event EventHandler MonitorStarted;

        protected void OnMonitorStarted() {
            if (MonitorStarted != null) MonitorStarted(this, EventArgs.Empty);
        }

        protected void OnMonitorStopped() {
            if (MonitorStopped != null) MonitorStopped(this, EventArgs.Empty);
        }

        public void Start(int readTime) {
            // Starting while running only requests cancellation. If the worker is still busy when
            // RunWorkerAsync is called, that call throws InvalidOperationException.
            Stop();
            this.ReadTimeMS = readTime;
            bw.RunWorkerAsync();
            OnMonitorStarted();
        }

        public void Stop() {
            if (bw != null && bw.IsBusy) {
                bw.CancelAsync();
            }
        }

        public bool IsBusy { get { return bw != null && bw.IsBusy; } }

        private void Bw_DoWork(object sender, DoWorkEventArgs e) {
            // The shared stop event is reset on each run, so a signal from an earlier stop cannot
            // end this run at once.
            stopEvent.Reset();
            while (true) {
                // The wait doubles as the poll interval. A signal on the stop event ends the loop
                // as well as a cancellation request.
                if (bw.CancellationPending || stopEvent.WaitOne(ReadTimeMS, false)) {
                    bw.CancelAsync();
                    e.Cancel = true;
                    break;
                }

                try {
                    Stream newScreen = remoteDesktopService.GetScreen(null);
                    if (synchInvoke != null) {
                        // The previous stream is disposed and replaced on the synchronizing
                        // thread, so handlers on that thread never receive a stream that is
                        // disposed while they use it.
                        synchInvoke.Invoke(new Action(() => {
                            if (imgStream != null) {
                                imgStream.Dispose();
                            }

                            imgStream = newScreen;
                            if (imgStream == null) {
                                // A null screen is still reported so listeners can clear their
                                // display.
                                this.OnScreenReceived(null);
                                return;
                            }
                            OnScreenReceived(imgStream);

                        })
                      , null);
                    }
                    else {
                        if (imgStream != null) {
                            imgStream.Dispose();
                        }

                        imgStream = newScreen;
                        if (imgStream == null) {
                            this.OnScreenReceived(null);
                            continue;
                        }
                        OnScreenReceived(imgStream);
                    }
                }
                catch (Exception) { }
            }
        }
    }
}
