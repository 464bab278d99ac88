/*
 * Runs firmware upgrade and raw flash access on a gas modem. Each command goes out under one
 * function code (FuncCode) through the wrapped device's DataProtocol, with the subcommand as the
 * first payload byte. The upgrade operations take their subcommands and timing from UpgraderCodes.
 * Clearing and CRC confirmation poll until the device answers OK or Error, a time limit passes, or
 * the stop event given to the constructor is signaled. Single flash reads and writes run one frame
 * at a time under lockObj. FlashReadAll and FlashWriteAll split a range into step-sized frames and
 * check a caller-supplied stop event between frames.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Threading;

using ContSA = EvmeLix.ContainerHelpers;

using EvmeLix.Factories;

namespace EvmeLix.GazModem
{
    public class CRS04Device2 : NotificationBase, CTS04Config.Firmware.IUpgradableDevice, IFlash
    {
        /// <summary>
        /// Function code put in every outgoing frame; a good reply carries FuncCode + 128, which is
        /// 236 with the default 108.
        /// </summary>
        protected byte FuncCode = 108;
        /// <summary>
        /// Makes FlashRead and FlashWrite on one instance wait for each other, so their
        /// request/reply exchanges do not overlap; the upgrade commands do not take it.
        /// </summary>
        protected object lockObj = new object();

        private IGazModem2Device gmDevice;
        /// <summary>
        /// Signaled by the owner to abort the polling loops in ClearFlashForNewFirmware and
        /// ExecuteFirmwareUpgrade early; those loops then return false.
        /// </summary>
        private EventWaitHandle stopEvent;

        public CRS04Device2(IGazModem2Device dev, IUpgraderFunCodes upgrCodes, EventWaitHandle stopEv)
        {
            this.gmDevice = dev;
            this.UpgraderCodes = upgrCodes;
            this.stopEvent = stopEv;
        }

        public IUpgraderFunCodes UpgraderCodes { get; set; }

        public IDataProtocol<IFrame> DataProtocol
        {
            get
            {
                return gmDevice.DataProtocol;
            }
        }

        /// <summary>
        /// Sends one block of image bytes in a single FlashUpgradeCode frame without polling. Busy,
        /// NoAnswer and Error all give false, so the caller decides whether to retry.
        /// </summary>
        public bool SendFirmwareData(byte[] data)
        {
            using (var gmWriter = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                gmWriter.WriteBytes(data);
                return this.ExecuteCommand(UpgraderCodes.FlashUpgradeCode, gmWriter.RawData) == ExecuteAnswerCode.OK;
            }
        }

        /// <summary>
        /// Sends the 16-bit CRC with ConfirmCRCCode and repeats the same frame while the device
        /// answers Busy or not at all. It returns true on OK, and false on Error, on timeout, or
        /// when stopEvent is set.
        /// </summary>
        public bool ExecuteFirmwareUpgrade(UInt16 firmwareCrc)
        {
            using (var gmWriter = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                gmWriter.WriteWordValue(firmwareCrc);
                System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
                s.Start();
                bool wait = true;
                while (true)
                {
                    var answer = this.ExecuteCommand(UpgraderCodes.ConfirmCRCCode, gmWriter.RawData);
                    if (answer == ExecuteAnswerCode.OK) return true;
                    if (answer == ExecuteAnswerCode.Error) return false;
                    // Elapsed time is checked after each answer, so one last command can go out
                    // just before the limit (in seconds) is passed.
                    if (s.Elapsed.TotalSeconds > this.UpgraderCodes.MaxWaitTimeConfirmCRC) return false;

                    // The first pause uses the longer configured delay in milliseconds; later
                    // pauses are 200 ms. With UpgraderFunCodes the sends come at about 0 s and 1
                    // s, then every 0.2 s until more than 10 s have elapsed.
                    int waitTime = 200;
                    if (wait)
                    {
                        waitTime = this.UpgraderCodes.WaitTimeConfirmCRC;
                        wait = false;
                    }
                    if (stopEvent.WaitOne(waitTime, false))
                        return false;
                }
            }
        }

        /// <summary>
        /// Polls ClearFlashCode like ExecuteFirmwareUpgrade, but with no payload. With
        /// UpgraderFunCodes it waits 5000 ms after the first Busy or no-answer reply, then 200 ms
        /// each time, and gives up once more than 60 s have passed.
        /// </summary>
        public bool ClearFlashForNewFirmware()
        {
            System.Diagnostics.Stopwatch s = new System.Diagnostics.Stopwatch();
            s.Start();
            bool wait = true;
            while (true)
            {
                var answer = this.ExecuteCommand(UpgraderCodes.ClearFlashCode);
                if (answer == ExecuteAnswerCode.OK) return true;
                if (answer == ExecuteAnswerCode.Error) return false;
                if (s.Elapsed.TotalSeconds > UpgraderCodes.MaxWaitTimeClear) return false;

                int waitTime = 200;
                if (wait)
                {
                    waitTime = UpgraderCodes.WaitTimeClear;
                    wait = false;
                }
                if (stopEvent.WaitOne(waitTime, false))
                    return false;
            }
        }

        /// <summary>
        /// Sends a subcommand with an empty payload and maps the reply. No reply gives NoAnswer,
        /// code 229 gives Busy, and code 127 gives Error. A reply counts as OK only if it has code
        /// FuncCode + 128 and its data starts with the same subcommand. Anything else is Error.
        /// </summary>
        protected ExecuteAnswerCode ExecuteCommand(byte subCode)
        {
            var f = CreateFrame(gmDevice.GMAddress, FuncCode, subCode, new byte[0]);

            var answerFrame = gmDevice.DataProtocol.Send(f, true);
            if (answerFrame != null)
            {
                if (answerFrame.Code == 229)
                {
                    return ExecuteAnswerCode.Busy;
                }
                else
                {
                    if (answerFrame.Code == 127)
                        return ExecuteAnswerCode.Error;

                    // A reply with the right code but an empty payload, or one that echoes a
                    // different subcommand, counts as Error rather than OK.
                    if (answerFrame.Code == FuncCode + 128
                        && answerFrame.Data.Length > 0
                        && answerFrame.Data[0] == subCode)
                        return ExecuteAnswerCode.OK;
                    return ExecuteAnswerCode.Error;

                }
            }

            return ExecuteAnswerCode.NoAnswer;
        }

        /// <summary>
        /// Same reply mapping as the other overload, but rawData is appended after the subcommand
        /// byte. A null or empty rawData sends only the subcommand.
        /// </summary>
        protected ExecuteAnswerCode ExecuteCommand(byte cmdfun, byte[] rawData = null)
        {
            byte[] data = new byte[0];
            if (rawData != null && rawData.Length > 0)
                data = rawData;

            var f = CreateFrame(gmDevice.GMAddress, FuncCode, cmdfun, data);

            var answerFrame = gmDevice.DataProtocol.Send(f, true);
            if (answerFrame != null)
            {
                if (answerFrame.Code == 229)
                {
                    return ExecuteAnswerCode.Busy;
                }
                else
                {
                    if (answerFrame.Code == 127)
                        return ExecuteAnswerCode.Error;

                    if (answerFrame.Code == FuncCode + 128
                        && answerFrame.Data.Length > 0
                        && answerFrame.Data[0] == cmdfun)
                        return ExecuteAnswerCode.OK;
                    return ExecuteAnswerCode.Error;

                }
            }

            return ExecuteAnswerCode.NoAnswer;
        }

        /// <summary>
        /// Builds the payload as [subFun, data...]; for subFun 0x12 and data {1,2} the frame data
        /// is {0x12,1,2}. A null or empty data gives a one-byte payload.
        /// </summary>
        public static IFrame CreateFrame(UInt16 gmAddress, byte code, byte subFun, byte[] data)
        {
            List<byte> tmpList = new List<byte>();
            tmpList.Add(subFun);
            if (data != null && data.Length > 0)
            {
                tmpList.AddRange(data);
            }
            return FrameFactory.CreateFrame(gmAddress, code, tmpList.ToArray(), 0);
        }

        /// <summary>
        /// Reads one block with command 32. The parameters are the start address (4 bytes) followed
        /// by the length (2 bytes). The reply payload, minus its echoed command byte, is returned
        /// as GetDataCommand gives it.
        /// </summary>
        protected byte[] FlashRead(uint startIdx, ushort length)
        {
            lock (lockObj)
            {
                using (var parWr = GazModemReaderWriterFactory.CreateGazModemWriter())
                {
                    parWr.WriteDWordValue(startIdx);
                    parWr.WriteWordValue(length);

                    return GetDataCommand((byte)32, parWr);
                }
            }
        }

        /// <summary>
        /// Builds the frame through CTS04FrameFactory rather than CreateFrame. It returns null when
        /// there is no reply, the code is not FuncCode + 128, the first byte does not echo cmdfun,
        /// or the payload holds only that echo byte.
        /// </summary>
        protected byte[] GetDataCommand(byte cmdfun, IGazModemWriter writer = null)
        {
            byte[] data = null;

            byte[] pars = new byte[0];
            if (writer != null && writer.RawData.Length > 0)
                pars = writer.RawData;

            IFrame cmd = CTS04FrameFactory.CreateFrame(gmDevice.GMAddress, FuncCode, cmdfun, pars);
            IFrame answerFrame = gmDevice.DataProtocol.Send(cmd, true);
            if (answerFrame != null && answerFrame.Code == FuncCode + 128
                && answerFrame.Data.Length > 0 && answerFrame.Data[0] == cmdfun
                && answerFrame.Data.Length > 1)
            {
                // Drops the echoed command byte; a reply payload {32,a,b,c} yields {a,b,c}.
                data = new List<byte>(answerFrame.Data).GetRange(1, answerFrame.Data.Length - 1).ToArray();
            }

            return data;
        }

        /// <summary>
        /// Writes one block with command 33. The parameters are the start address (4 bytes), the
        /// length (2 bytes, so data longer than 65535 bytes wraps) and then the bytes. Success
        /// requires an OK reply.
        /// </summary>
        protected bool FlashWrite(uint startIdx, byte[] data)
        {
            lock (lockObj)
            {
                using (var parWr = GazModemReaderWriterFactory.CreateGazModemWriter())
                {
                    parWr.WriteDWordValue(startIdx);
                    parWr.WriteWordValue((ushort)data.Length);
                    parWr.WriteBytes(data);

                    return this.ExecuteCommand((byte)33, parWr.RawData) == ExecuteAnswerCode.OK;
                }
            }
        }

        /// <summary>
        /// Reads length bytes from startIdx in frames of at most step bytes and joins what the
        /// device sends back. If the stop event is set, it returns the bytes gathered so far, or
        /// null if none. An empty or failed reply ends the loop early, and the result is then
        /// whatever was gathered, or an empty array.
        /// </summary>
        public byte[] FlashReadAll(uint startIdx, uint length, ushort step, EventWaitHandle stopEv)
        {
            List<byte> result = new List<byte>();
            uint idx = startIdx;
            uint leng = length;
            ushort stp = step;
            while (leng > 0)
            {
                stp = step;
                // The last frame is shortened to what remains: length 1000 with step 256 requests
                // 256, 256, 256 and then 232 bytes.
                if (leng < step)
                    stp = (ushort)leng;

                // WaitOne(0) only tests the event and never blocks, so the check costs nothing
                // between frames.
                if (stopEv.WaitOne(0, false))
                {
                    if (result.Count > 0)
                        return result.ToArray();
                    return null;
                }

                var data = this.FlashRead(idx, stp);
                if (data == null || data.Length == 0)
                    break;

                using (var rb = GazModemReaderWriterFactory.CreateGazModemReader(data, 0))
                {
                    uint currIdx = rb.GetDWordValue();
                    ushort currLen = rb.GetWordValue();
                    var currData = rb.GetBytes(currLen);

                    result.AddRange(currData);

                    // The next address and the remaining count come from the reply's own address
                    // and length, not the request. A shorter answer makes the next frame ask for
                    // the rest.
                    idx = currIdx + currLen;
                    leng -= (uint)currLen;
                }
            }

            if (result.Count > 0)
                return result.ToArray();
            return new byte[0];
        }

        /// <summary>
        /// Writes the chunks from ContSA.Split in order, advancing the address by each chunk's
        /// length. It returns false as soon as the stop event is set or a write fails, leaving
        /// earlier chunks written, and true once every chunk is written.
        /// </summary>
        public bool FlashWriteAll(uint startIdx, byte[] data, ushort step, EventWaitHandle stopEv)
        {
            var arr = ContSA.Split<byte>(data, (int)step);
            uint idx = startIdx;
            foreach (var chunk in arr)
            {
                if (stopEv.WaitOne(0, false))
                    return false;

                if (!this.FlashWrite(idx, chunk))
                    return false;

                idx += (uint)chunk.Length;
            }
            return true;
        }
    }
}
