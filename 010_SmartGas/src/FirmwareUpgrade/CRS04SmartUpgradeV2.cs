/*
 * Drives the device side of a firmware upload by writing framed commands into one firmware-upgrade
 * object and sending it as a put request. Every frame starts with a mode byte and a function byte,
 * followed by that function's payload. Sending data is a single attempt. Clearing flash and
 * confirming the CRC poll the device until it succeeds, reports an error other than
 * not-initialised, runs past the mode's time limit, or the stop event is set. All three methods
 * read the current FMode, so it must be set before any of them is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using SmartGas.Objects;
using SmartGasSender;

namespace SmartGas.FirmwareUpgrade
{
    public class CRS04SmartUpgradeV2 : ICRS04SmartUpgrade
    {
        private ISender smartGasSender;
        private ObjValTab<byte[]> firmwareUpgrObj;
        private FirmwareDef fMode;
        private WaitHandle stopEvent;

        /// <summary>
        /// The stop event is only waited on; it is never set or reset here.
        /// </summary>
        public CRS04SmartUpgradeV2(ISender sgSender, ObjValTab<byte[]> firmwareUpgradeObj, FirmwareDef mode, ManualResetEvent stopEv)
        {
            smartGasSender = sgSender;
            firmwareUpgrObj = firmwareUpgradeObj;
            fMode = mode;
            stopEvent = stopEv;
        }

        /// <summary>
        /// Replaceable between uploads, so one instance can serve both bootloader and firmware
        /// modes.
        /// </summary>
        public FirmwareDef FMode
        {
            get { return fMode; }
            set { fMode = value; }
        }

        /// <summary>
        /// The payload is a 4-byte address, a 2-byte length, then the data. On a little-endian
        /// machine, address 0x1000 with 3 data bytes gives mode, Send, 00 10 00 00, 03 00 and the 3
        /// bytes: 11 bytes in all. The length is cast to UInt16, so data of 65536 bytes or more is
        /// recorded modulo 65536.
        /// </summary>
        private Byte[] PrepareFrameSend(FirmwareMode mode, UInt32 startAddress, Byte[] data)
        {
            List<Byte> lst = new List<byte>();
            lst.AddRange(BitConverter.GetBytes(startAddress));
            lst.AddRange(BitConverter.GetBytes((UInt16)data.Length));
            lst.AddRange(data);

            return PrepareFrame(mode, FirmwareFunction.Send, lst.ToArray());
        }

        /// <summary>
        /// The payload is only the 2-byte CRC, in machine byte order.
        /// </summary>
        private Byte[] PrepareFrameConfirm(FirmwareMode mode, UInt16 crc)
        {
            List<Byte> lst = new List<byte>();
            lst.AddRange(BitConverter.GetBytes(crc));

            return PrepareFrame(mode, FirmwareFunction.Confirm, lst.ToArray());
        }

        private Byte[] PrepareFrameClear(FirmwareMode mode)
        {
            return PrepareFrame(mode, FirmwareFunction.Clear);
        }

        /// <summary>
        /// Null data leaves a bare two-byte frame, as used by Clear.
        /// </summary>
        private Byte[] PrepareFrame(FirmwareMode mode, FirmwareFunction fun, Byte[] data = null)
        {
            List<Byte> lst = new List<byte>();
            lst.Add((byte)mode);
            lst.Add((byte)fun);

            if (data != null)
            {
                lst.AddRange(data);
            }

            return lst.ToArray();
        }

        public Boolean SendFirmwareData(uint address, byte[] data)
        {
            // Overwrites the shared object's value, so the previous frame is gone before the put
            // is built.
            firmwareUpgrObj.Value = PrepareFrameSend(fMode.Mode, address, data);

            Obj[] rsp = smartGasSender.GetResponse(new IObjBase[]
                { firmwareUpgrObj.PreaparePutRequest() });

            // Success needs a response whose first element is this object and whose LastOperation
            // is zero; a missing, empty or mismatched response counts as failure.
            if ((rsp != null) && (rsp.Length > 0) && (rsp[0].Id == firmwareUpgrObj.Id))
            {
                if (((UInt16)rsp[0].LastOperation) == 0)
                {
                    return true;
                }
            }
            
            return false;
        }

        public Boolean ExecuteFirmwareUpgrade(UInt16 firmwareCrc)
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            bool firstLoop = true;
            TimeSpan waitTime;

            do
            {
                // The same confirm frame is rebuilt on every pass, so a retry repeats the
                // identical request.
                firmwareUpgrObj.Value = PrepareFrameConfirm(fMode.Mode, firmwareCrc);

                Obj[] rsp = smartGasSender.GetResponse(new IObjBase[]
                    { firmwareUpgrObj.PreaparePutRequest() });

                if ((rsp != null) && (rsp.Length > 0) && (rsp[0].Id == firmwareUpgrObj.Id))
                {
                    if (((UInt16)rsp[0].LastOperation) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        // Not-initialised keeps polling until the stopwatch passes
                        // MaxWaitTimeConfirmCRC. The limit is checked only after such a reply, so
                        // total time can exceed it by one wait and one request.
                        if (rsp[0].LastOperation == ObjErrorCode.OBJD_ERR_NOT_INITIALISED)
                        {
                            if (sw.Elapsed > fMode.MaxWaitTimeConfirmCRC)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }

                // The first pause uses the mode's WaitTimeConfirmCRC, and every later pause is 200
                // ms. With the bootloader settings in CRS04UpgradeService (2.2 s first wait, 10 s
                // limit), the device is asked at once, again after 2.2 s, then every 200 ms plus
                // request time.
                waitTime = TimeSpan.FromMilliseconds(200);
                if (firstLoop)
                {
                    waitTime = fMode.WaitTimeConfirmCRC;
                    firstLoop = false;
                }

            } while (!stopEvent.WaitOne(waitTime, false));

            // Reached only when the stop event was signalled during a pause.
            return false;
        }

        /// <summary>
        /// Same polling scheme as ExecuteFirmwareUpgrade, using the Clear frame, with WaitTimeClear
        /// for the first pause and MaxWaitTimeClear as the limit. In the service, the firmware mode
        /// allows 60 s with a 5 s first wait.
        /// </summary>
        public Boolean ClearFlashForNewFirmware()
        {
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            bool firstLoop = true;
            TimeSpan waitTime;

            do
            {
                firmwareUpgrObj.Value = PrepareFrameClear(fMode.Mode);

                Obj[] rsp = smartGasSender.GetResponse(new IObjBase[]
                    { firmwareUpgrObj.PreaparePutRequest() });

                if ((rsp != null) && (rsp.Length > 0) && (rsp[0].Id == firmwareUpgrObj.Id))
                {
                    if (((UInt16)rsp[0].LastOperation) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        if (rsp[0].LastOperation == ObjErrorCode.OBJD_ERR_NOT_INITIALISED)
                        {
                            if (sw.Elapsed > fMode.MaxWaitTimeClear)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }

                waitTime = TimeSpan.FromMilliseconds(200);
                if (firstLoop)
                {
                    waitTime = fMode.WaitTimeClear;
                    firstLoop = false;
                }

            } while (!stopEvent.WaitOne(waitTime, false));

            // Reached only when the stop event ends a pause.
            return false;

        }
    }
}
