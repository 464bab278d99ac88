/*
 * Extends CRP03Device for devices that take every operation as a sub-function of
 * ExecuteServiceFunction. These cover flash state, erase and write for upgrades, restart into
 * upgrade mode, the measurement tunnel, data erase, licence entry, battery level, reset and paged
 * reading of user rights. Most methods accept a reply only when its function byte matches the
 * expected value and the result code is zero. A missing or mismatched reply gives null, false or
 * FlashState.Error. Restart also starts a bootloader info service on the communication channel
 * before asking for the reset.
 */
using EvmeLix.Factories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace EvmeLix.Devices
{
    public class CRP03Device2 : CRP03Device
    {
        public CRP03Device2(IDataProtocol<IFrame> gmMaster, ushort gmAddress, string user, string pass)
            : base(gmMaster, gmAddress, user, pass)
        { }

        /// <summary>
        /// Reads rights in pages starting at index 0, advancing the start index by the number of
        /// entries each page returned. Another page is requested only when a page held exactly 255
        /// entries. For example, with step 255 and replies of 255 then 40 entries, two requests
        /// return 295 entries. A failed page stops the loop but keeps earlier entries; null comes
        /// back only when nothing was read.
        /// </summary>
        public Tuple<UInt16, ObraLix.UsersRights>[] ReadAllAuthLevels(byte step)
        {
            List<Tuple<UInt16, ObraLix.UsersRights>> retVal = new List<Tuple<ushort, ObraLix.UsersRights>>();
            UInt16 startIdx = 0;
            Tuple<UInt16, ObraLix.UsersRights>[] rdValues = null;
            do
            {
                rdValues = this.ReadAuthLevels(startIdx, step);
                if (rdValues == null)
                    break;
                retVal.AddRange(rdValues);
                startIdx += (UInt16)rdValues.Length;
            }
            while (rdValues != null && rdValues.Length == 0xFF);
            if (retVal.Count <= 0)
                return null;
            return retVal.ToArray();
        }

        /// <summary>
        /// Sent without credentials. The reply data holds a count byte, a 16-bit start index read
        /// with BitConverter at offset 1, then one word per entry from offset 3. Indexes come from
        /// the reply's start index, not the requested one, so count 2 and start 10 give entries 10
        /// and 11.
        /// </summary>
        public Tuple<UInt16, ObraLix.UsersRights>[] ReadAuthLevels(UInt16 startIdx, byte count)
        {
            eKFD func = eKFD.eeKFD_ReadUserRightsForDPItems;
            var ret = this.ExecuteServiceFunction(func, RawDataFactory.GetData(count, startIdx), false);
            if (ret != null)
            {
                if (ret.AnswerFun == (byte)func && ret.AnswerCode == 0x00)
                {
                    List<Tuple<UInt16, ObraLix.UsersRights>> retVal = new List<Tuple<ushort, ObraLix.UsersRights>>();
                    byte rdCnt = ret.AnswerData[0];
                    UInt16 rdStIdx = BitConverter.ToUInt16(ret.AnswerData, 1);
                    using (var rd = GazModemReaderWriterFactory.CreateGazModemReader(ret.AnswerData, 3))
                    {
                        for (int i = 0; i < rdCnt; i++)
                        {
                            ObraLix.UsersRights ur = (ObraLix.UsersRights)rd.GetWordValue();
                            retVal.Add(new Tuple<UInt16, ObraLix.UsersRights>((UInt16)(i + rdStIdx), ur));
                        }
                    }
                    return retVal.ToArray();
                }
            }
            return null;
        }




        #region overrable METHODS
        // do metody, gdy jest wymagane restart bez upgradu (tzn. kody są identyczne)
        public override void ResetWithoutUpgrade()
        {
            var rt = ExecuteServiceFunction(eKFD.eeKFD_Reset, new byte[] { }, true);
            if (rt != null)
            {
                UInt16 rrh = rt.AnswerCode;
            }
        }
        #endregion

        /// <summary>
        /// Authenticated by default. The reply must echo function 0x03 with code 0 and carry
        /// exactly one data byte, which is cast to FlashState. Anything else becomes
        /// FlashState.Error, so the inherited AfterClearFlash keeps polling.
        /// </summary>
        public override FlashState CheckFlashState()
        {
            var funReq = this.ExecuteServiceFunction(eKFD.eeKFD_GetStateFlashToUpgrade, new byte[] { });
            if (funReq != null)
            {
                if (funReq.AnswerFun == 0x03 && funReq.AnswerCode == 0x00 && funReq.AnswerData.Length == 1)
                {
                    byte retVal = funReq.AnswerData[0];
                    return (FlashState)retVal;
                }
            }
            return FlashState.Error;
        }

        /// <summary>
        /// Probes exactly as the base version does, but opens the tunnel with the MeasTunnel
        /// service function, whose success reply echoes function 0x00 with code 0.
        /// </summary>
        public override ICRP03Calculator OpenIDCalcChannel()
        {
            var retVal = this.ExecuteServiceFunction(eKFD.eeKFD_MeasTunnel, new byte[] { }, true);
            if (retVal != null && retVal.AnswerFun == 0x00 && retVal.AnswerCode == 0x00)
            {
                IsChannelOpen = true;
                Thread.Sleep(600);
                ushort? addr = null;
                if (this.gazModemMaster.Send(FrameFactory.CreateFrame(GazModemAddress, 0x09), true) != null)
                    addr = GazModemAddress;
                else if (this.gazModemMaster.Send(FrameFactory.CreateFrame(78, 0x09), true) != null)
                    addr = 78;
                if (addr != null)
                {
                    this.ActiveCalculator = new CRP03Calculator(addr.Value, this.gazModemMaster);
                    this.ActiveCalculator.User = "SERVICE";
                    this.ActiveCalculator.Password = "CALCULATOR_PASSWORD";
                    return this.ActiveCalculator;
                }
            }
            return null;
        }

        public override bool Restart()
        {
            // The bootloader info service is created, subscribed and started before the reset
            // request goes out, so it is already running on the channel when the device restarts.
            botSrv = new CRP03BootloaderInfoService(this.gazModemMaster.CommunicationChannel);
            botSrv.KeyValueFound += botSrv_KeyValueFound;
            botSrv.Start();
            var retVal = this.ExecuteServiceFunction(eKFD.eeKFD_ResetToUpgrade, new byte[] { }, true);
            if (retVal != null)
            {
                // On success (echo 0x01, code 0) the service stays running and OnDeviceRestarted
                // is raised. Any other outcome stops it, unsubscribes it and disposes it before
                // returning false.
                if (retVal.AnswerFun == 0x01 && retVal.AnswerCode == 0x00)
                {
                    OnDeviceRestarted();
                    return true;
                }
            }
            botSrv.Stop();
            botSrv.KeyValueFound -= botSrv_KeyValueFound;
            botSrv.Dispose();
            return false;
        }

        /// <summary>
        /// Success needs echo 0x02, code 0 and exactly one data byte whose value is anything other
        /// than 0x02.
        /// </summary>
        public override bool ClearFirmwareFlash()
        {
            var retVal = this.ExecuteServiceFunction(eKFD.eeKFD_EraseFlashToUpgrade, new byte[] { });
            if (retVal != null)
            {
                if (retVal.AnswerFun == 0x02 && retVal.AnswerCode == 0x00)
                {
                    if (retVal.AnswerData.Length == 0x01)
                    {
                        byte stanFl = retVal.AnswerData[0];
                        if (stanFl != 0x02)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same layout as WriteLanguageFlash without its sub-command byte: 16-bit length,
        /// 32-bit address, then data. data must be at most 65535 bytes for its length to fit.
        /// </summary>
        public override bool WriteFlash(UInt32 startAddress, byte[] data)
        {
            byte[] prFrm = null;
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                wr.WriteWordValue((UInt16)data.Length);
                wr.WriteDWordValue(startAddress);
                wr.WriteBytes(data);
                prFrm = wr.RawData;
            }
            var retVal = this.ExecuteServiceFunction(eKFD.eeKFD_WriteFlashToUpgrade, prFrm, true);
            if (retVal != null)
            {
                if (retVal.AnswerFun == 0x04 && retVal.AnswerCode == 0x00)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends the action as two bytes from BitConverter under the EraseData function; success
        /// needs echo 0x06 and code 0. On failure, errorCode is the device's result code when a
        /// reply came, or 0 when none did. A zero errorCode with false therefore means either no
        /// reply or a mismatched echo.
        /// </summary>
        public override bool ServiceFunction(ServiceFuncCode action, out byte errorCode)
        {
            var retDta = BitConverter.GetBytes((UInt16)action);
            var retVal = this.ExecuteServiceFunction(eKFD.eeKFD_EraseData, retDta);
            if (retVal != null)
            {
                if (retVal.AnswerFun == 0x06 && retVal.AnswerCode == 0x00)
                {
                    errorCode = 0x00;
                    return true;
                }
            }
            if (retVal != null)
                errorCode = retVal.AnswerCode;
            else
                errorCode = 0x00;
            return false;
        }

        /// <summary>
        /// The key is written with WriteUInt64Value. errCode is taken from any reply, including a
        /// successful one, and is 0 when there is no reply, so only the returned bool tells those
        /// two cases apart.
        /// </summary>
        public bool EnterLFEncoderLicense(UInt64 licenseKey, out byte errCode)
        {
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                wr.WriteUInt64Value(licenseKey);
                var retExcServ = ExecuteServiceFunction(eKFD.eeKFD_SetLicenseToLFencoder, wr.RawData, true);
                if (retExcServ != null)
                    errCode = retExcServ.AnswerCode;
                else
                    errCode = 0x00;
                if (retExcServ != null && retExcServ.AnswerFun == 0x0A && retExcServ.AnswerCode == 0x00)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern as EnterLFEncoderLicense with a single level byte; success
        /// needs echo 0x0B and code 0.
        /// </summary>
        public bool SetBatteryLevel(byte battLvl, out byte errCode)
        {
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                wr.WriteByte(battLvl);
                var retExcServ = ExecuteServiceFunction(eKFD.eeKFD_SetBatteryInPercent, wr.RawData, true);
                if (retExcServ != null)
                    errCode = retExcServ.AnswerCode;
                else
                    errCode = 0x00;
                if (retExcServ != null && retExcServ.AnswerFun == 0x0B && retExcServ.AnswerCode == 0x00)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
