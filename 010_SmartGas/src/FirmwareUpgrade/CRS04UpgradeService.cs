/*
 * Runs a full bootloader and firmware upgrade of a device synchronously and reports through
 * events. StartUpgradeSync reads the device's current versions and decides which images in
 * Firmware are newer. It uploads the bootloader and then the firmware through CRS04FirmwareUL and
 * a CRS04SmartUpgradeV2 instance, then optionally waits for the device to answer again.
 * UpgradeStarted is raised before anything else, and finished runs report through
 * UpgradeCompleted. StopEvent is shared by Stop, the step checks and the uploader, and it is reset
 * just before uploading, so a Stop issued earlier is discarded.
 */
using System;
using System.Threading;
using SmartGas.Objects;
using System.Net;
using EvmeLix;

namespace SmartGas.FirmwareUpgrade
{
    public class CRS04UpgradeService
    {
        #region Properties

        /// <summary>
        /// Passed to CRS04FirmwareUL as its page size.
        /// </summary>
        public Int32 MaxPageSize { get; set; }
        /// <summary>
        /// Handed to the uploader with each upload as the delay between packets.
        /// </summary>
        public Int32 DelayMSBetweenPackets { get; set; }
        /// <summary>
        /// When true, the version comparison is skipped and both images are uploaded.
        /// </summary>
        public Boolean ForceUpgrade { get; set; } = false;
        /// <summary>
        /// When false, the run ends right after the uploads without querying the device's new
        /// version.
        /// </summary>
        public Boolean WaitForDevice { get; set; } = true;
        public CRS04FirmwareFile Firmware { get; set; }
        public SmartGasBase Device { get; set; }
        /// <summary>
        /// Must be set before Stop or StartUpgradeSync is called; both use it without a null check.
        /// </summary>
        public EventWaitHandle StopEvent { get; set; }

        #endregion // Properties

        #region Events

        public event EventHandler<EventArgs<String, Int32>> Progress;
        /// <summary>
        /// Copying the delegate first means a handler removed on another thread between the check
        /// and the call cannot cause a call through null.
        /// </summary>
        protected void OnProgress(String txt, Int32 prog)
        {
            EventHandler<EventArgs<String, Int32>> handler = Progress;
            if (handler != null)
                handler(this, new EventArgs<String, Int32>(txt, prog));
        }

        public event EventHandler UpgradeStarted;
        public event EventHandler WaitingForDevice;  

        protected void OnUpgradeStarted()
        {
            EventHandler handler = UpgradeStarted;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public event EventHandler<CRS04UpgradeResult> UpgradeCompleted;

        protected void OnUpgradeCompleted(Exception ex = null, String oldinfo = null, String newInfo = null, bool result = false)
        {
            EventHandler<CRS04UpgradeResult> handler = UpgradeCompleted;
            if (handler != null)
                handler(this, new CRS04UpgradeResult(ex, oldinfo, newInfo, result));
        }

        #endregion

        /// <summary>
        /// Signals cancellation. StartUpgradeSync checks this event between steps and during its
        /// waits, and it is also handed to the uploader.
        /// </summary>
        public void Stop()
        {
            StopEvent.Set();
        }

        public static Boolean CanUpgradeFirmware(CRS04FirmwareFileHeader newFirmware, IPAddress firmwareVer, IPAddress hardwareVer)
        {
            bool blFirmwareGreater = true;
            bool firmFirmwareGreater = true;

            String fwInfo = firmwareVer.ToString(); ;
            IPAddress hwAddr = hardwareVer;

            if ((fwInfo != null) && (hwAddr != null))
            {
                // Get Info
                byte[] bytes = hwAddr.GetAddressBytes();
                bytes[0] = 0;
                bytes[1] = 0;
                // Only the last two hardware bytes are used; they form the bootloader version, as
                // major.minor after the colon.
                String hwInfo = fwInfo + ":" + bytes[2] + "." + bytes[3];

                // Wykryte info
                if ((hwInfo != null) && (hwInfo.Length > 1) && (newFirmware != null))
                {
                    string[] strTemp = hwInfo.Split(':');
                    string hwInfoFirm = strTemp[0];
                    Version hwInfoBl = Version.Parse(strTemp[1]);
                    Version hInfoFirm = Version.Parse(hwInfoFirm);

                    // 10.22.1.8798:0.1

                    Version utilBL = new Version(newFirmware.BootloaderHdr.Version[0], newFirmware.BootloaderHdr.Version[1]);
                    Version utilFW = new Version(newFirmware.FirmwareHdr.Version[0], newFirmware.FirmwareHdr.Version[1],
                                                    newFirmware.FirmwareHdr.Version[2], newFirmware.FirmwareHdr.Version[3]);

                    blFirmwareGreater = hwInfoBl < utilBL;
                    firmFirmwareGreater = hInfoFirm < utilFW;
                }
            }

            return blFirmwareGreater | firmFirmwareGreater;
        }

        public void StartUpgradeSync()
        {
            OnUpgradeStarted();
            try
            {
                bool blFirmwareGreater = true;
                bool firmFirmwareGreater = true;

                string oldInfo = Device.ObjSet.InfoObjGroup.FIRMWARE_VERSION.ValueStr;
                IPAddress hwAddr = Device.ObjSet.InfoObjGroup.HARDWARE_VERSION.Value;

                if ((oldInfo != null) && (hwAddr != null))
                {
                    // Get Info
                    byte[] bytes = hwAddr.GetAddressBytes();
                    bytes[0] = 0;
                    bytes[1] = 0;
                    String hdwInfo = oldInfo + ":" + bytes[2] + "." + bytes[3];

                    // Wykryte info
                    if (!ForceUpgrade &&
                        (hdwInfo != null) && (hdwInfo.Length > 1) && (Firmware != null))
                    {
                        string[] strTemp = hdwInfo.Split(':');
                        string hwInfoFirm = strTemp[0];
                        Version hwInfoBl = Version.Parse(strTemp[1]);

                        Version hInfoFirm = Version.Parse(hwInfoFirm);

                        // 10.22.1.8798:0.1

                        Version utilBL = new Version(Firmware.Header.BootloaderHdr.Version[0], Firmware.Header.BootloaderHdr.Version[1]);
                        Version utilFW = new Version(Firmware.Header.FirmwareHdr.Version[0], Firmware.Header.FirmwareHdr.Version[1],
                                                        Firmware.Header.FirmwareHdr.Version[2], Firmware.Header.FirmwareHdr.Version[3]);

                        blFirmwareGreater = hwInfoBl < utilBL;
                        firmFirmwareGreater = hInfoFirm < utilFW;
                    }

                    if (Firmware != null)
                    {
                        StopEvent.Reset();

                        // Bootloader: clear is allowed 10 s with a 600 ms first wait, and CRC
                        // confirm 10 s with a 2.2 s first wait. Firmware below: clear 60 s with 5
                        // s, confirm 10 s with 1 s.
                        FirmwareDef fmBootloader = new FirmwareDef(FirmwareMode.Bootloader, TimeSpan.FromSeconds(10), TimeSpan.FromMilliseconds(600),
                            TimeSpan.FromSeconds(10), TimeSpan.FromMilliseconds(2200));

                        FirmwareDef fmFirmware = new FirmwareDef(FirmwareMode.Firmware, TimeSpan.FromSeconds(60), TimeSpan.FromSeconds(5),
                            TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(1));

                        Int32 pageSize = MaxPageSize;

                        ICRS04SmartUpgrade smi = null;

                        // Created without a mode; FMode is assigned before each Upload call. It
                        // polls on the device's StopEvent, not on this service's StopEvent.
                        smi = new CRS04SmartUpgradeV2(
                           Device.SmartGasSender,
                           ((CRS04ObjSet)Device.ObjSet).CRS04TempGroup.FirmwareUpgrade2,
                           null,
                           Device.StopEvent);
                      

                        CRS04FirmwareUL fu = new CRS04FirmwareUL(smi, pageSize, 161);

                        Boolean upgradeResult = true;
                        Boolean needWaitForDevice = false;

                        // The bootloader goes first. WaitOne(0) only tests the stop event without
                        // blocking.
                        if (blFirmwareGreater && !StopEvent.WaitOne(0))
                        {
                            smi.FMode = fmBootloader;
                            upgradeResult = Upgrade(Firmware.BLData, Firmware.Header.BootloaderHdr.CRC, fu, OnProgress);
                            needWaitForDevice = true;
                        }

                        // & binds tighter than &&, so this reads (upgradeResult &
                        // firmFirmwareGreater) && not stopped. A failed bootloader upload
                        // therefore skips the firmware.
                        if (upgradeResult & firmFirmwareGreater && !StopEvent.WaitOne(0))
                        {
                            smi.FMode = fmFirmware;

                            upgradeResult = Upgrade(Firmware.FWData, Firmware.Header.FirmwareHdr.CRC, fu, OnProgress);
                            needWaitForDevice = true;
                        }

                        // A stop seen after the uploads is reported as a cancellation even when
                        // both uploads succeeded.
                        if (StopEvent.WaitOne(0))
                        {
                            OnUpgradeCompleted(new Exception("Operacja przerwana przez użytkownika"), oldInfo, null, false);
                            return;
                        }

                        if (WaitForDevice)
                        {
                            if ((upgradeResult) && (needWaitForDevice))
                            {
                                EventHandler handler = WaitingForDevice;
                                if (handler != null)
                                    handler(this, EventArgs.Empty);


                                // Gives the device 10 s before the first version query; a stop
                                // during that pause cancels the run.
                                if (StopEvent.WaitOne(10000, false))
                                {
                                    OnUpgradeCompleted(new Exception("Operacja przerwana przez użytkownika"), oldInfo, null, false);
                                    return;
                                }

                                // Loops until a query gets any response. Each failed query is
                                // followed by a 1 ms check of the stop event, so cancellation is
                                // the only other way out.
                                while (true)
                                {
                                    Obj[] r = Device.SmartGasSender.GetResponse(new IObjBase[]
                                                            {
                                                                Device.ObjSet.InfoObjGroup.FIRMWARE_VERSION.PreapareGetRequest(),
                                                                Device.ObjSet.InfoObjGroup.HARDWARE_VERSION.PreapareGetRequest()
                                                            });

                                    if (r != null)
                                    {
                                        // Rebuilds the version text the same way as before the
                                        // upload: firmware string, colon, last two hardware bytes.
                                        // Index 1 relies on the response keeping the request
                                        // order.
                                        byte[] newBytes = IPAddress.Parse(r[1].ValueStr).GetAddressBytes();
                                        String newInfo = r[0].ValueStr + ":" + newBytes[2] + "." + newBytes[3];

                                        OnUpgradeCompleted(null, oldInfo, newInfo, true);
                                        return;
                                    }

                                    if (StopEvent.WaitOne(1, false))
                                    {
                                        OnUpgradeCompleted(new Exception("Operacja przerwana przez użytkownika"), oldInfo, null, false);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // If nothing was sent, the old version is also reported as the new
                                // one. A failed upload reports no new version.
                                OnUpgradeCompleted(null, oldInfo, upgradeResult ? oldInfo : null, upgradeResult);
                                return;
                            }
                        }
                        else
                        {
                            // Without waiting, no new version is reported, so FirmwareChanged in
                            // the result is true.
                            OnUpgradeCompleted(null, oldInfo, null, upgradeResult);
                            return;
                        }
                    }
                    else
                    {
                        // No firmware file: reported as a failure with no exception.
                        OnUpgradeCompleted(null, oldInfo, null, false);
                        return;
                    }
                }
                else
                {
                    // A missing firmware or hardware version ends the run as a failure before
                    // anything is sent.
                    OnUpgradeCompleted(null, oldInfo, null, false);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the run with no version info. This includes one raised from
                // the upload callback when that callback runs on this thread.
                OnUpgradeCompleted(ex, null, null, false);
            }
        }

        /// <summary>
        /// Returns true only when the uploader's callback reported success with no exception before
        /// SendFirmware returned. An exception passed to the callback is rethrown from inside it.
        /// </summary>
        private Boolean Upgrade(PageRaw[] data, UInt16 crcFromFile, CRS04FirmwareUL firmwareUpgrader, Action<String, Int32> progress)
        {
            Boolean result = false;

            // upgrade
            firmwareUpgrader.SendFirmware(data, crcFromFile,
                (ex, rs) =>
                {
                    if (ex == null)
                    {
                        if (rs)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        throw ex;
                    }
                }
                , progress
                , StopEvent
                , DelayMSBetweenPackets);

            return result;
        }
    }
}
