/*
 * Runs a complete upgrade of a CPT-04 E device and reports through the Progress and Completed
 * events. Start reads the device plate and compares it with the package versions, unless the force
 * flags are set, to decide whether to flash the bootloader, the firmware or both, bootloader
 * first. Each flash goes through UpgradeFrimware: optional erase, page programming via
 * DeviceService, CRC check and reset, with the device timeout raised for the slow steps. After
 * each successful flash, WaitForDevice polls until the device answers again. DService, GMDev and
 * FirmwareFile must be set before Start, and Stop sets the shared stop event to cancel.
 */
using System;
using System.Threading;
using EvmeLix;
using EvmeLix.GazModem;
using EGMTester;

namespace EGMTester.UI
{
    public class CPT04EUpgradeService : NotificationBase
    {
        private bool eraseChange = false;
        private DeviceService dService;
        private CPT04EFirmwareFile firmwareFile;
        /// <summary>
        /// This is the page size limit passed to PreparePages, where it is rounded down to a
        /// multiple of 8.
        /// </summary>
        private ushort bufferLen = 0;
        private bool forceUpgradeFW = false;
        private bool forceUpgradeBL = false;
        private ManualResetEvent stopEvent;

        private TimeSpan interFrameDelay;
        private bool lastAck;
        private ushort everyAck;
       
        EvmeLix.IGazModem2Device gm2Dev;

        private bool isActive;       

        /// <summary>
        /// Builds a DeviceService whose firmware and calibration protocols share the same link,
        /// address and credentials. The same stop event goes to both the firmware protocol and the
        /// service.
        /// </summary>
        public static DeviceService GetDevice(IDataProtocol<IFrame> gmProtocol, ushort gmAddress, string user, string pass, ManualResetEvent stopEvent)
        {
            var fProt = new FirmwareUpdateProtocolGM(gmProtocol, gmAddress, user, pass, stopEvent);

            var gmProt = new DeviceCalibGMProtocol(gmProtocol, gmAddress, user, pass);

            var service = new DeviceService(fProt, gmProt, stopEvent);

            return service;
        }

        public DeviceService DService
        {
            get { return dService; }
            set { dService = value; this.OnPropertyChanged("DService");}
        }

        public CPT04EFirmwareFile FirmwareFile 
        {
            get { return this.firmwareFile; }
            set { this.firmwareFile = value; this.OnPropertyChanged("FirmwareFile"); }
        }
        
        public ushort BufferLength
        {
            get { return this.bufferLen; }
            set { eraseChange = this.bufferLen != value; this.bufferLen = value; this.OnPropertyChanged("BufferLength"); }
        }

        public bool ForceUpgradeFW
        {
            get { return this.forceUpgradeFW; }
            set { this.forceUpgradeFW = value; this.OnPropertyChanged("ForceUpgradeFW"); }
        }

        public bool ForceUpgradeBL
        {
            get { return this.forceUpgradeBL; }
            set { this.forceUpgradeBL = value; this.OnPropertyChanged("ForceUpgradeBL"); }
        }

        /// <summary>
        /// Returns true only when programming, the CRC check and the reset all succeed. Each
        /// failure raises Completed with an error text before returning false.
        /// </summary>
        public bool UpgradeFrimware(Page[] pages, byte[] data, TimeSpan interFrameDelay, bool lastAck, ushort everyAck, bool eraseMemory)
        {
            int newTimeout = 10000;
            int oldtimeOut;
            if (eraseMemory)
            {
                oldtimeOut = dService.GMProtocol.GazModemMaster.DeviceTimeout;
                // The timeout is raised to at least 10 s only for this call and then restored.
                // Raising it only when it is lower keeps a longer configured timeout.
                if (dService.GMProtocol.GazModemMaster.DeviceTimeout < newTimeout) dService.GMProtocol.GazModemMaster.DeviceTimeout = newTimeout;

                // The erase covers data.Length bytes from address 0, the same range that Start's
                // pages cover.
                bool erased = dService.Erase(0, (uint)data.Length);

                dService.GMProtocol.GazModemMaster.DeviceTimeout = oldtimeOut;

                if (!erased)
                {
                    this.OnCompleted(null, false, DORRENIX.Properties.Resources.BłądKasowaniaPamięci2);
                    return false;
                }
            }
            eraseChange = false;

            // firstAck is the inverse of eraseMemory, so the first page is acknowledged only when
            // no erase came before it. Start always passes true for eraseMemory.
            if (dService.Program(pages, interFrameDelay, pr =>
            {
                this.OnProgress(pr, DORRENIX.Properties.Resources.WgrywanieProgramu);
            }, lastAck, everyAck, !eraseMemory))
            {
                this.OnProgress(100, DORRENIX.Properties.Resources.WeryfikacjaProgramu);
                // The device is asked to confirm the CRC-16 of the whole image. SendCRCCommand can
                // throw instead of returning false; under Start, such an exception is reported
                // through Completed.
                ushort crc = EvmeLix.GazModem.GazModemHelpers.CalculateCRC16(data);

                oldtimeOut = dService.GMProtocol.GazModemMaster.DeviceTimeout;
                if (dService.GMProtocol.GazModemMaster.DeviceTimeout < newTimeout) dService.GMProtocol.GazModemMaster.DeviceTimeout = newTimeout;

                bool crcOk = dService.CRC16(crc);

                dService.GMProtocol.GazModemMaster.DeviceTimeout = oldtimeOut;

                if (!crcOk)
                {
                    this.OnCompleted(null, false, DORRENIX.Properties.Resources.BłądCRC);
                    return false;
                }

                this.OnProgress(100, DORRENIX.Properties.Resources.ResetowanieUrządzenia);

                oldtimeOut = dService.GMProtocol.GazModemMaster.DeviceTimeout;
                if (dService.GMProtocol.GazModemMaster.DeviceTimeout < newTimeout) dService.GMProtocol.GazModemMaster.DeviceTimeout = newTimeout;

                // The reset runs under the same raised timeout, and Start then waits for the
                // device to answer again.
                var ret = dService.ResetSystem();

                dService.GMProtocol.GazModemMaster.DeviceTimeout = oldtimeOut;

                if(!ret)
                    this.OnCompleted(null, false, DORRENIX.Properties.Resources.BłądResetu);

                return ret;
            }
            bool wasCanceled = false;
            // If the stop event is set, Completed reports this failure as a cancellation.
            if (stopEvent != null && stopEvent.WaitOne(0, false))
            {
                wasCanceled = true;
            }
            this.OnCompleted(null, wasCanceled, DORRENIX.Properties.Resources.BłądProgramowania);
            return false;
        }

        public CPT04EUpgradeService(ManualResetEvent stopEv)
        {
            this.stopEvent = stopEv;
        }

        public TimeSpan InterFrameDelay
        {
            get { return this.interFrameDelay; }
            set { this.interFrameDelay = value; this.OnPropertyChanged("InterFrameDelay"); }
        }

        public bool LastAck
        {
            get { return this.lastAck; }
            set { this.lastAck = value; this.OnPropertyChanged("LastAck"); }
        }

        public ushort EveryAck
        {
            get { return this.everyAck; }
            set { this.everyAck = value; this.OnPropertyChanged("EveryAck"); }
        }
        
        public EvmeLix.IGazModem2Device GMDev 
        {
            get { return this.gm2Dev; } 
            set { this.gm2Dev = value; this.OnPropertyChanged("GMDev"); }
        }

        /// <summary>
        /// Returns the plate read before the upgrade paired with the plate read after the last
        /// flash, or null on failure or cancellation. A missing package, no device or a wrong
        /// device type throws without raising Completed. When nothing needs flashing, it returns
        /// the old plate with a null second item.
        /// </summary>
        public Tuple<EvmeLix.DeviceInfo09, EvmeLix.DeviceInfo09> Start()
        {
            if (this.FirmwareFile == null)
            {
                throw new Exception(DORRENIX.Properties.Resources.NieWskazanoPlikuZFirmwarem);
            }

            // The event is reset here so that a Stop from an earlier run does not cancel this one.
            this.stopEvent.Reset();

            this.OnProgress(0, DORRENIX.Properties.Resources.OdczytTabliczkiUrządzenia);
            var info = this.GMDev.GetDeviceInfo09();

            if (info == null)
            {
                throw new Exception(DORRENIX.Properties.Resources.BrakUrządzenia);
            }
            if (info.DeviceType != "CPT-04 E")
            {
                throw new Exception(DORRENIX.Properties.Resources.NiewłaściwyTypUrządzenia + info.DeviceType);
            }

            bool upgradeFW = true;
            bool upgradeBL = true;

            if (!this.ForceUpgradeBL)
            {
                // As compared here, OtherInfo[1] holds the device's bootloader version and
                // OtherInfo[0] its firmware version. The package is flashed only when it is
                // strictly newer.
                var devBL = Version.Parse(info.OtherInfo[1]);
                upgradeBL = FirmwareFile.BLVer > devBL;
            }
            if (!this.forceUpgradeFW)
            {
                var devFW = Version.Parse(info.OtherInfo[0]);
                // A device firmware major version of 9 always triggers a firmware upgrade.
                // Otherwise, for example, package 2.1 upgrades a device at 2.0 but not one at 2.1.
                if (devFW.Major == 9)
                {
                    upgradeFW = true;
                }
                else
                {
                    upgradeFW = FirmwareFile.FWVer > devFW;
                }
            }

            this.IsActive = true;
            try
            {
                DeviceInfo09 afterUpgInfo = null;
                if (upgradeBL)
                {
                    // IsFW false switches the command bytes for the bootloader image, and it is
                    // set back to true before the firmware flash.
                    this.DService.IsFW = false;
                    var pages = this.DService.PreparePages(0x00, this.FirmwareFile.Bootloader, this.BufferLength);
                    if (UpgradeFrimware(pages, this.FirmwareFile.Bootloader, this.InterFrameDelay, this.LastAck, this.EveryAck, true))
                    {
                        this.OnProgress(100, DORRENIX.Properties.Resources.OczekiwanieNaUrządzenie);
                        var state = WaitForDevice(this.DService);

                        afterUpgInfo = state;
                        // If the device does not answer after the bootloader flash, the firmware
                        // step is skipped and the thrown exception is reported through Completed.
                        if (state == null)
                        {
                            throw new Exception(DORRENIX.Properties.Resources.BrakUrządzenia);
                        }
                    }
                    else
                    {
                        // UpgradeFrimware has already raised Completed, so only null is returned
                        // here.
                        return null;
                    }
                }

                if (upgradeFW)
                {
                    this.DService.IsFW = true;
                    var pages = this.DService.PreparePages(0x00, this.FirmwareFile.Firmware, this.BufferLength);
                    if (UpgradeFrimware(pages, this.FirmwareFile.Firmware, this.InterFrameDelay, this.LastAck, this.EveryAck, true))
                    {
                        this.OnProgress(100, DORRENIX.Properties.Resources.OczekiwanieNaUrządzenie);
                        var state = WaitForDevice(this.DService);

                        // Unlike the bootloader step, a device that does not come back here still
                        // counts as success, with a null plate in Completed and in the result.
                        afterUpgInfo = state;
                    }
                    else
                    {
                        return null;
                    }
                }

                this.OnCompleted(afterUpgInfo);

                return new Tuple<EvmeLix.DeviceInfo09,EvmeLix.DeviceInfo09>(info, afterUpgInfo);
            }
            catch (Exception e)
            {
                this.OnCompleted(null, false, e.Message);
                return null;
            }
            finally
            {
                // IsActive is cleared on every exit from the try, including the early returns.
                this.IsActive = false;
            }
        }

        /// <summary>
        /// Polls the plate every 500 ms with a short reply timeout until the device answers,
        /// maxTimeInSec passes or the stop event is set. It then restores the old timeout and
        /// returns the plate, or null if no answer came.
        /// </summary>
        private EvmeLix.DeviceInfo09 WaitForDevice(DeviceService d, int maxTimeInSec = 45, int newTimeoutInms = 1500)
        {
            int oldTimeOut = d.GMProtocol.GazModemMaster.DeviceTimeout;
            d.GMProtocol.GazModemMaster.DeviceTimeout = newTimeoutInms;

            DateTime start = DateTime.Now;
            DeviceInfo09 info = null;
            while (!stopEvent.WaitOne(500, false))
            {
                // The time limit is checked before each poll, so no poll starts after maxTimeInSec
                // has passed.
                if ((DateTime.Now - start).TotalSeconds > maxTimeInSec)
                {
                    break;
                }
                info = this.GMDev.GetDeviceInfo09();
                if (info != null)
                {
                    break;
                }
            }
            d.GMProtocol.GazModemMaster.DeviceTimeout = oldTimeOut;

            return info;
        }
       
        public void Stop()
        {
            // Setting the shared event makes DeviceService.Program stop at its next inter-frame
            // wait and ends the WaitForDevice loop.
            this.stopEvent.Set();    
            this.IsActive = false;
        }

        public bool IsActive {
            get { return this.isActive; } 
            private set { this.isActive = value; this.OnPropertyChanged("IsActive"); } 
        }

        protected void OnProgress(int prog, string txt)
        {
            Progress?.Invoke(this, new ProgressUpgradeArgs(prog, txt));
        }

        protected void OnCompleted(EvmeLix.DeviceInfo09 info, bool cancelled = false, string error = null)
        {
            Completed?.Invoke(this, new CompletedUpgradeArgs(info, cancelled, error));
        }

        public event EventHandler<ProgressUpgradeArgs> Progress;
        public event EventHandler<CompletedUpgradeArgs> Completed;
    }

    public class ProgressUpgradeArgs : EventArgs
    {
        public ProgressUpgradeArgs(int prog, string txt)
        {
            this.Progress = prog;
            this.Text = txt;
        }

        public int Progress { get; set; }
        public string Text { get; set; }
    }

    public class CompletedUpgradeArgs : EventArgs
    {
        /// <summary>
        /// NewPlate is the plate read after the upgrade, and it is null on failure.
        /// </summary>
        public CompletedUpgradeArgs(EvmeLix.DeviceInfo09 info09, bool cancelled = false, string error = null)
        {
            this.NewPlate = info09;
            this.Error = error;
            this.Cancelled = cancelled;
        }

        public bool Cancelled { get; set; }
        public string Error { get; set; }
        public EvmeLix.DeviceInfo09 NewPlate { get; set; }
    }
}
