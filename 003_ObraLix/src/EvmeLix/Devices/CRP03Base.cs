using System;
using System.Diagnostics;
using System.Threading;
using EvmeLix.Factories;

namespace EvmeLix.Devices
{
    /// <summary>
    /// A CRP-03 part (ID device or calculator) behind a GazModem master at GazModemAddress: its
    /// plate, the restart and boot events and the firmware upgrade flow (erase, wait for the erase,
    /// write the pages, restart, wait for the plate). The flash and restart commands belong to the
    /// device classes; here they answer false.
    /// </summary>
    public abstract class CRP03Base : NotificationBase, IDeviceVALTARIA
    {
        protected IDataProtocol<IFrame> gazModemMaster;
        protected ManualResetEvent stopEvnt = new ManualResetEvent(false);
        protected IBootladerInfoService botSrv;
        string user;
        string password;

        protected CRP03Base(ushort gmAddress, IDataProtocol<IFrame> gmMaster)
        {
            GazModemAddress = gmAddress;
            gazModemMaster = gmMaster;
        }

        public IDataProtocol<IFrame> GazModemMaster { get { return gazModemMaster; } }

        public ushort GazModemAddress { get; private set; }

        public string User { get { return user; } set { user = value; OnPropertyChanged("User"); } }

        public string Password { get { return password; } set { password = value; OnPropertyChanged("Password"); } }

        public event EventHandler DeviceRestarted;

        public event EventHandler<MnemonicValueArgs> BootloadProgress;

        public event EventHandler<BootResult> BootCompleted;

        protected void OnDeviceRestarted()
        {
            var handler = DeviceRestarted;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        protected void botSrv_KeyValueFound(object sender, MnemonicValueArgs e)
        {
            var handler = BootloadProgress;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Pause between the plate questions while waiting for the restarted device.
        /// </summary>
        protected virtual TimeSpan WaitToSendAskFrameMs
        {
            get { return TimeSpan.FromMilliseconds(500); }
        }

        public virtual bool Restart()
        {
            return false;
        }

        public virtual bool ClearFirmwareFlash()
        {
            return false;
        }

        /// <summary>
        /// Called after the erase is ordered; true when the flash is ready to be written.
        /// </summary>
        public virtual bool AfterClearFlash()
        {
            return true;
        }

        public virtual bool WriteFlash(uint startAddress, byte[] data)
        {
            return false;
        }

        /// <summary>
        /// The plate (function 0x09) or null when the device does not answer.
        /// </summary>
        protected DeviceInfo09 ReadPlate()
        {
            var ret = gazModemMaster.Send(FrameFactory.CreateFrame(GazModemAddress, 0x09), true);
            return ret != null && ret.Code == 0x89 ? new DeviceInfo09(ret.Data) : null;
        }

        public void Upgrade(Page[] data, Action<Exception, bool, DeviceInfo09> completed = null, Action<UpgradeStep, int> progress = null,
            int waitForDeviceSecs = 45, ManualResetEvent stopEv = null, bool restart = true)
        {
            new Thread(() =>
            {
                try
                {
                    if (stopEv != null) stopEvnt = stopEv;
                    if (!ClearFirmwareFlash() || !AfterClearFlash())
                        throw new Exception(DORRENIX.Properties.Resources.BłądKasowaniaPamięci2);
                    Progress(progress, UpgradeStep.FlashCleared, 0);
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (stopEvnt.WaitOne(0))
                        {
                            Complete(completed, null, false, null);
                            return;
                        }
                        if (!WriteFlash(data[i].Address, data[i].Data))
                            throw new Exception(DORRENIX.Properties.Resources.BłądProgramowania);
                        Progress(progress, UpgradeStep.FirmwareSending, (i + 1) * 100 / data.Length);
                    }
                    Progress(progress, UpgradeStep.FirmwareSent, 100);
                    if (restart)
                        RestartAndWait(completed, progress, waitForDeviceSecs);
                    else
                        Complete(completed, null, true, null);
                }
                catch (Exception ex)
                {
                    Complete(completed, ex, false, null);
                }
            }) { IsBackground = true }.Start();
        }

        public void RestartAndReadPlate(Action<Exception, bool, DeviceInfo09> completed = null, Action<UpgradeStep, int> progress = null,
            int waitForDeviceSecs = 45, ManualResetEvent stopEv = null)
        {
            if (stopEv != null) stopEvnt = stopEv;
            new Thread(() =>
            {
                try
                {
                    RestartAndWait(completed, progress, waitForDeviceSecs);
                }
                catch (Exception ex)
                {
                    Complete(completed, ex, false, null);
                }
            }) { IsBackground = true }.Start();
        }

        void RestartAndWait(Action<Exception, bool, DeviceInfo09> completed, Action<UpgradeStep, int> progress, int waitForDeviceSecs)
        {
            if (!Restart())
                throw new Exception(DORRENIX.Properties.Resources.BłądResetu);
            Progress(progress, UpgradeStep.Restarted, 0);
            var st = Stopwatch.StartNew();
            while (st.Elapsed.TotalSeconds < waitForDeviceSecs)
            {
                if (stopEvnt.WaitOne(WaitToSendAskFrameMs))
                    break;
                var plate = ReadPlate();
                if (plate != null)
                {
                    Progress(progress, UpgradeStep.Booted, 100);
                    Complete(completed, null, true, plate);
                    return;
                }
            }
            Complete(completed, null, false, null);
        }

        static void Progress(Action<UpgradeStep, int> progress, UpgradeStep step, int percent)
        {
            if (progress != null) progress(step, percent);
        }

        void Complete(Action<Exception, bool, DeviceInfo09> completed, Exception ex, bool ok, DeviceInfo09 plate)
        {
            if (botSrv != null)
            {
                botSrv.KeyValueFound -= botSrv_KeyValueFound;
                botSrv.Dispose();
                botSrv = null;
            }
            var handler = BootCompleted;
            if (handler != null) handler(this, new BootResult(ok, plate, ex));
            if (completed != null) completed(ex, ok, plate);
        }
    }
}
