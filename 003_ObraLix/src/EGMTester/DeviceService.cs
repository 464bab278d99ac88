/*
 * Combines a firmware protocol and a calibration protocol in one service that flashes a device.
 * Image data is cut into addressed pages, and Program then sends them one by one through SendPage.
 * It asks for an acknowledgement only at chosen pages, and when the device reports a different
 * page number it jumps back to that page. A shared ManualResetEvent is reset at the start of
 * Program; setting it from another thread cancels the transfer during the wait between frames. The
 * remaining methods pass calls straight through to one of the two protocols.
 */
using EvmeLix;
using EvmeLix.GazModem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace EGMTester
{
    public class DeviceService
    {
        private IFirmwareProtocol prot;
        private DeviceCalibGMProtocol gmProt;
        private ManualResetEvent stopEvent;

        public bool IsFW { get { return this.prot.IsFW; } set { this.prot.IsFW = value; } }

        public DeviceService(IFirmwareProtocol protocol, DeviceCalibGMProtocol gmProtocol, ManualResetEvent stopEv)
        {
            this.prot = protocol;
            this.gmProt = gmProtocol;
            this.stopEvent = stopEv;
        }

        private Page[] GeneratePages(uint startAddress, byte[] data, ushort bufferLen)
        {
            // The page size is rounded down to a multiple of 8. For example, a buffer length of
            // 250 gives 248-byte pages.
            int len = bufferLen;
            while (len % 8 != 0) len = len - 1;

            var pages = data.Split(len);
            // Each page's address is startAddress plus the lengths of all earlier pages, so the
            // pages stay contiguous. For example, start 0 with 248-byte pages gives addresses 0,
            // 248 and 496.
            var currAddress = startAddress;
            List<Page> paggesList = new List<Page>();

            for (int i = 0; i < pages.Length; i++)
            {
                paggesList.Add(new Page() { Address = currAddress, Data = pages[i] });
                currAddress += (uint)pages[i].Length;
            }
            return paggesList.ToArray();
        }

        public Page[] PreparePages(uint startAddress, byte[] data, ushort bufferLen)
        {
            return GeneratePages(startAddress, data, bufferLen);
        }

        public byte[] ReadFlash(uint address, ushort len)
        {
            return prot.ReadFlash(address, len);
        }

        public bool EraseChipFlash()
        {
            return prot.EraseChipFlash();
        }

        public bool Erase(uint address, uint len)
        {
            return prot.SendEraseCommand(address, len);
        }

        public bool CRC16(ushort crc)
        {
            return prot.SendCRCCommand(crc);
        }
	
        /// <summary>
        /// Pages are numbered from 1 on the wire, and startIdx lets a transfer begin at a later
        /// page. Returns false when a page gets no valid answer, when an index of 0xFFFF is seen,
        /// or when cancellation occurs. Returns true after reporting 100.
        /// </summary>
        public bool Program(Page[] pages, TimeSpan interFrameDelay, Action<int> onProgress, bool lastAck, ushort every, bool firstAck, ushort startIdx = 1)
        {
            stopEvent.Reset();
            bool retry = false;

            for (int i = (int)startIdx - 1; i < pages.Length; i++)
            {
                // A page sent right after a resync always requests an acknowledgement.
                bool waitForAck = retry;

                if (retry == true) retry = false;
               
                    if (every == 0)
                    {
                        //ost page of prog
                        if (lastAck && i == pages.Length - 1) waitForAck = true;

                        if (firstAck && i == startIdx - 1) waitForAck = true;
                    }
                    else
                    {
                        // With every = 3, an acknowledgement is requested at loop indexes 2, 5 and
                        // 8, which are wire pages 3, 6 and 9. The last page is added when lastAck
                        // is set.
                        if ((i + 1) % every == 0 || (lastAck && i == pages.Length - 1)) waitForAck = true;
                    }                
                
                // When firstAck is set, the first page sent is acknowledged whatever the value of
                // every.
                if (i == ((int)startIdx - 1) && firstAck == true) waitForAck = true;
                var res = SendPage((UInt16)(i + 1), pages, waitForAck);

                if (res == null)
                {
                    return false;
                }

                // The inter-frame delay also serves as the cancellation check, because WaitOne
                // returns true as soon as the stop event is set.
                if (stopEvent.WaitOne(interFrameDelay, false) || res == null || res.Item1 == null || res.Item1 == 65535)
                {
                    return false;
                }

                if (res != null && res.Item2 == true)
                {
                    // Example: after page 10 is sent, the device answers 7. i becomes 6, the loop
                    // increments it to 7, and page 8 is sent next with an acknowledgement request.
                    i = (int)res.Item1 - 1;
                    retry = true;
                }

                // Progress uses the zero-based index of the page just sent, so it stays below 100
                // until the final call after the loop.
                var progr = (float)i / (float)pages.Length;
                onProgress(
                    Convert.ToInt16(
                        progr * 100));
            }
            onProgress(100);
            return true;
        }

        /// <summary>
        /// idx is 1-based, so pages[idx - 1] is the page sent. Returns (reply, false) when the
        /// device echoes idx and (reply, true) when it reports another page. Returns null on no
        /// reply or 0xFFFF, and (0, false) when no acknowledgement was requested.
        /// </summary>
        private Tuple<ushort?,bool> SendPage(UInt16 idx, Page[] pages, bool waitForAck)
        {
            var resp = prot.SendProgramCommand(idx, pages[idx - 1].Address, pages[idx - 1].Data, waitForAck);

            if (waitForAck)
            {
                if (resp.HasValue)
                {
                    if (resp.Value == idx) return new Tuple<ushort?, bool>(resp, false);
                
                    else 
                    {
                        if(resp == 65535) return null;
                        return new Tuple<ushort?, bool>(resp.Value, true);
                    }

                } else return null;
            }
            else return new Tuple<ushort?, bool>((ushort)0, false);
        }

        public bool ResetSystem()
        {
            return gmProt.SystemReset();
        }

        public bool ProtectCalib()
        {
            return gmProt.ProtectCalib();
        }

        public bool UnprotectCalib()
        {
            return gmProt.UnprotectCalib();
        }

        public bool? CheckProtectCalib()
        {
            return gmProt.CheckProtectCalib();
        }

        public bool EraseEvents()
        {
            return gmProt.EraseEvents();
        }

        public bool EraseDRO()
        {
            return gmProt.EraseDRO();
        }

        public bool EraseDRD()
        {
            return gmProt.EraseDRD();
        }

        public bool DefaultConfig()
        {
            return gmProt.DefaultConfig();
        }

        public bool EraseAllVolume()
        {
            return gmProt.EraseAllVolume();
        }

        public bool EraseDiagnosticData(bool inclAuth)
        {
            return gmProt.EraseDiagnosticData(inclAuth);
        }

        public bool ReplaceBattery()
        {
            return gmProt.ReplaceBattery();
        }

        public DeviceCalibGMProtocol GMProtocol { get { return gmProt; } }
    }
}
