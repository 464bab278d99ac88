/*
 * Drives a CRP03 device through a GazModem protocol master. Authenticated requests erase and poll
 * firmware flash, run service functions and open a measurement tunnel to a calculator.
 * ExecuteServiceFunction wraps sub-functions in one command frame that carries login, password,
 * function byte and data. Opening the tunnel sets IsChannelOpen and ActiveCalculator, which raise
 * property-change notifications, and CloseIDCalcChannel clears both. Language flash follows a
 * fixed sequence: parse a text image into addressed blocks, split them into pieces, erase, write
 * the pieces that are not all 0xFF, then initialise. When stopEvnt is present, a caller can use it
 * to cut short the flash-erase wait and the language write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using EvmeLix;
using EvmeLix.GazModem;
using System.Threading;
using EvmeLix.Factories;
using System.IO.Ports;
using System.IO;
using System.Linq;
using System.Diagnostics;


namespace EvmeLix.Devices
{
    public class CRP03Device : CRP03Base, ICRP03ID, IDeviceVALTARIA
    {
        
        /// <summary>
        /// User and Password are kept for every authenticated request this class builds, including
        /// the credentials part of ExecuteServiceFunction.
        /// </summary>
        public CRP03Device(IDataProtocol<IFrame> gmMaster, ushort gmAddress, string user, string pass)
            :base(gmAddress, gmMaster)
        {
            User = user;
            Password = pass;
        }
        #region base overrided methods


        /// <summary>
        /// Polls CheckFlashState about once per second until it reports OK. It gives up after more
        /// than 26 seconds, or as soon as stopEvnt is signalled during a wait. The state is read
        /// before the time check, so an OK found on the last poll still returns true. Without
        /// stopEvnt, plain one-second sleeps are used.
        /// </summary>
        public override bool AfterClearFlash() 
        {
            
            Stopwatch st = Stopwatch.StartNew();
            while (true)
            {
                var stRes = CheckFlashState();
                if (stRes == FlashState.OK)
                    return true;
                if (st.Elapsed.TotalSeconds > 26)
                    return false;
                if (stopEvnt != null)
                {
                    if (stopEvnt.WaitOne(1000, false))
                        return false;
                }
                else
                    Thread.Sleep(1000);
            }
        } 


        /// <summary>
        /// Sends command 0x70 with a single zero data byte through an auto-authorising request.
        /// Both OK and Busy count as success, so AfterClearFlash can then wait for the state to
        /// reach OK. A missing reply, a non-Ok result or any other state returns false.
        /// </summary>
        public override bool ClearFirmwareFlash()
        {
            GazModemRequest<FlashStateDataAnswer> gmReq = new GazModemRequestAutoAuthorize<FlashStateDataAnswer>(gazModemMaster, 0x70, new byte[1], this.GazModemAddress, new GazModemAuth(this.User, this.Password));
            
            GazModemResponse<FlashStateDataAnswer> gmResp = gmReq.GetResponse();
            if (gmResp != null && gmResp.Result == GMResult.Ok)
            {
                if (gmResp.Answer != null && (gmResp.Answer.Result == FlashState.OK || gmResp.Answer.Result == FlashState.Busy))
                    return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Changed only through the protected setter, so every change raises the IsChannelOpen
        /// property-change notification.
        /// </summary>
        private bool m_IsChannelOpen = false;
        public bool IsChannelOpen
        {
            get { return m_IsChannelOpen; }
            protected set 
            {
                this.m_IsChannelOpen = value;
                this.OnPropertyChanged("IsChannelOpen");
            }
        }

        /// <summary>
        /// Backing field for ActiveCalculator; it is set when the tunnel opens and cleared by
        /// CloseIDCalcChannel.
        /// </summary>
        private ICRP03Calculator activeCalc;
        /// <summary>
        /// Opens the tunnel with command 0x68, marks the channel open and waits 600 ms. It then
        /// probes for the calculator with the same 0x09 request GetInfoPlate09 uses: first at this
        /// device's own address, then at the fixed address 78. The first address that answers gets
        /// a CRP03Calculator with service credentials, which becomes ActiveCalculator. If neither
        /// address answers, null is returned while IsChannelOpen stays true.
        /// </summary>
        public virtual ICRP03Calculator OpenIDCalcChannel()
        {
            GazModemRequest<NoDataAnswer> gmReq = new GazModemRequestAutoAuthorize<NoDataAnswer>(this.gazModemMaster, 0x68, null, this.GazModemAddress, new GazModemAuth(this.User, this.Password));

            GazModemResponse<NoDataAnswer> gmResp = gmReq.GetResponse();
            if (gmResp != null && gmResp.Result == GMResult.Ok)
            {
                this.IsChannelOpen = true;
                //time for stabilize
                Thread.Sleep(600);
                ushort? addr = null;
                //teraz wysyłamy pytanie o 09
                var ret = this.gazModemMaster.Send(FrameFactory.CreateFrame(GazModemAddress, 0x09), true);
                if (ret != null)
                {
                    addr = GazModemAddress;
                }
                else
                {
                    // This fallback probe is tried only when the own-address probe got no reply.
                    ret = this.gazModemMaster.Send(FrameFactory.CreateFrame(78, 0x09), true);
                    if (ret != null)
                        addr = 78;
                }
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

        public ICRP03Calculator ActiveCalculator
        {
            get { return activeCalc; }
            protected set 
            {
                this.activeCalc = value;
                this.OnPropertyChanged("ActiveCalculator");
            }
        }

        /// <summary>
        /// zamknięcie kanału komunikacyjnego z VALTARIA
        /// </summary>
        public bool CloseIDCalcChannel()
        {
            // A plain string protocol is built over the same communication channel as the GazModem
            // master, so the closing text goes out as a StringFrame rather than a GazModem frame.
            // After a one-second pause "---" is sent. Only a reply starting with "OK" clears
            // ActiveCalculator and IsChannelOpen; otherwise both keep their values and false is
            // returned.
            DataProtocolStringBase protocol = new DataProtocolStringBase(this.gazModemMaster.CommunicationChannel, (ushort)this.gazModemMaster.DeviceTimeout, 1, 50, new byte[1], null);
            Thread.Sleep(1000);
            var ret = protocol.Send(new StringFrame("---"), true);
            if (ret != null)
            {
                if (ret.Command.StartsWith("OK"))
                {
                    this.ActiveCalculator = null;
                    this.IsChannelOpen = false;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sends request 0x09 with empty data to this device's address and wraps the reply data in
        /// CRP03IDPlate09. Returns null when nothing answers.
        /// </summary>
        public CRP03IDPlate09 GetInfoPlate09()
        {
            IFrame frame = FrameFactory.CreateFrame(GazModemAddress, 0x09, new byte[0]);
            IFrame ret = this.gazModemMaster.Send(frame, true);
            if (ret != null)
            {
                return new CRP03IDPlate09(ret.Data);
            }
            return null;

        }

        /// <summary>
        /// Uses the same command 0x70 as ClearFirmwareFlash, but with data byte 0x01, and returns
        /// the state from the reply. A missing reply, a non-Ok result or no parsed answer is each
        /// reported as FlashState.Error, so AfterClearFlash keeps polling.
        /// </summary>
        public virtual FlashState CheckFlashState()
        {
            var req = new GazModemRequestAutoAuthorize<FlashStateDataAnswer>(this.gazModemMaster, 0x70, new byte[] { 0x01 }, this.GazModemAddress, new GazModemAuth(this.User, this.Password));
            var resp = req.GetResponse();
            if (resp != null && resp.Result == GMResult.Ok)
            {
                if (resp.Answer != null)
                    return resp.Answer.Result;
            }
            return FlashState.Error;
        }

        #region IDisposable Members

        /// <summary>
        /// Closes the master's communication channel only when the master and channel exist and the
        /// channel is open, so a repeated call does nothing further.
        /// </summary>
        public void Dispose()
        {
            if (this.gazModemMaster != null && this.gazModemMaster.CommunicationChannel != null )
                if(this.gazModemMaster.CommunicationChannel.IsOpen)
                    this.gazModemMaster.CommunicationChannel.Close();
        }
        #endregion

        /// <summary>
        /// Sends the action code as two bytes from BitConverter with command 0x79; the bytes are
        /// little-endian on little-endian hosts. errorCode is set to zero on every path here, so
        /// only the returned bool reports the outcome.
        /// </summary>
        public virtual bool ServiceFunction(ServiceFuncCode action, out byte errorCode)
        {
	        errorCode = 0x00;
            var dta = BitConverter.GetBytes((ushort)action);
            var req = new GazModemRequestAutoAuthorize<NoDataAnswer>(this.gazModemMaster, 0x79, dta, this.GazModemAddress, new GazModemAuth(this.User, this.Password));
            var resp = req.GetResponse();
            if (resp != null && resp.Result == GMResult.Ok)
                return true;
            return false;
        }

        /// <summary>
        /// A fixed one-second value handed to the base class.
        /// </summary>
        protected override TimeSpan WaitToSendAskFrameMs
        {
            get { return TimeSpan.FromMilliseconds(1000); }
        
        }



        /// <summary>
        /// Builds one command-0x6a frame: login and password written by WriteZTStrings (both empty
        /// strings when inclAuth is false), then the function byte, then dfd if given. Only a reply
        /// whose code is 0x6a + 0x80 = 0xEA is accepted. Its first byte is read as the echoed
        /// function, the second as the result code, and all remaining bytes as data. Any other
        /// reply, or none, gives null.
        /// </summary>
        protected ExecuteServiceAnswer ExecuteServiceFunction(eKFD fun, byte[] dfd, bool inclAuth = true)
        {
            byte code = 0x6a;
            string login = "", pass = "";
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                if (inclAuth)
                {
                    login = this.User;
                    pass = this.Password;
                }
                wr.WriteZTStrings(login, pass);
                wr.WriteByte((byte)fun);
                if (dfd != null)
                    wr.WriteBytes(dfd);
                var req = FrameFactory.CreateFrame(GazModemAddress, code, wr.RawData);
                var resp = GazModemMaster.Send(req, true);
                if (resp != null && resp.Code == code + 0x80)
                {
                    using (var rd = GazModemReaderWriterFactory.CreateGazModemReader(resp.Data))
                    {
                        byte funAnswer = rd.GetByte();
                        byte codeAnswer = rd.GetByte();
                        byte[] rdDta = rd.GetBytes((int)(rd.BaseStream.Length - rd.BaseStream.Position));
                        return new ExecuteServiceAnswer(funAnswer, codeAnswer, rdDta);
                    }

                }
            }
            return null;
        }

        #region overrable METHODS
        // do metody, gdy jest wymagane restart bez upgradu (tzn. kody są identyczne)
        public virtual void ResetWithoutUpgrade()
        {
            // The base behaviour is the ordinary Restart; CRP03Device2 replaces it with its own
            // reset function.
            this.Restart();
        }
        #endregion

        #region language flash


        /// <summary>
        /// Sends language-flash sub-command 0x00 with credentials. Success needs function byte 0xFF
        /// and result code 0 in the answer; InitLanguageFlash and WriteLanguageFlash use the same
        /// check.
        /// </summary>
        public bool ClearLanguageFlash()
        {
            byte exec = 0x00;
            var ret = ExecuteServiceFunction(eKFD.eeKFD_LangFlash, new byte[] { exec }, true);
            if (ret != null && ret.AnswerFun == 0xFF && ret.AnswerCode == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Sub-command 0x03 of the same language-flash function; WriteLanguageFile calls it last,
        /// after all pieces are written.
        /// </summary>
        public bool InitLanguageFlash()
        {
            byte exec = 0x03;
            var ret = ExecuteServiceFunction(eKFD.eeKFD_LangFlash, new byte[] { exec }, true);
            if (ret != null && ret.AnswerFun == 0xFF && ret.AnswerCode == 0)
                return true;
            return false;
        }

        /// <summary>
        /// The payload is sub-command 0x02, the piece length as a 16-bit word, the 32-bit address,
        /// then the bytes. data must be at most 65535 bytes for its length to fit the word.
        /// </summary>
        public bool WriteLanguageFlash(UInt32 address, byte[] data)
        {
            byte exec = 0x02;
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                wr.WriteByte(exec);
                wr.WriteWordValue((UInt16)data.Length);
                wr.WriteDWordValue(address);
                wr.WriteBytes(data);
                var ret = ExecuteServiceFunction(eKFD.eeKFD_LangFlash, wr.RawData, true);
                if (ret != null && ret.AnswerFun == 0xFF && ret.AnswerCode == 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Cuts blocks longer than 512 bytes with ContainerHelpers.Split. Each piece's address is
        /// the previous piece's address plus that piece's length, so pieces of 512, 512 and 276
        /// bytes from a block at 0x1000 get 0x1000, 0x1200 and 0x1400. Blocks of 512 bytes or fewer
        /// pass through unchanged, and input order is kept.
        /// </summary>
        public Tuple<UInt32, byte[]>[] GetDataSplittedAndPreapared(Tuple<UInt32, byte[]>[] rawFlashData)
        {
            List<Tuple<UInt32, byte[]>> lstData = new List<Tuple<uint, byte[]>>();
            foreach (var item in rawFlashData)
            {
                if (item.Item2.Length > 512)
                {
                    var arr = ContainerHelpers.Split(item.Item2, 512);
                    UInt32 newAddr = item.Item1;
                    foreach (var tt in arr)
                    {
                        lstData.Add(new Tuple<UInt32, byte[]>(newAddr, tt));
                        newAddr += (UInt32)tt.Length;
                    }
                }
                else
                    lstData.Add(item);
            }

            if (lstData.Count <= 0)
                return new Tuple<uint, byte[]>[] { };
            return lstData.ToArray();
        }

        public Tuple<UInt32, byte[]>[] GetLanguageFlashData(string path)
        {
            List<Tuple<UInt32, byte[]>> retVal = new List<Tuple<UInt32, byte[]>>();
            string[] rdLines = System.IO.File.ReadAllLines(path);
            UInt32 sAddr = 0x00000000;
            List<byte> sData = new List<byte>();
            foreach (var line in rdLines)
            {
                if (line.StartsWith("@"))
                {
                    if (sData.Count > 0)
                    {
                        retVal.Add(new Tuple<uint, byte[]>(sAddr, sData.ToArray()));
                        sData = new List<byte>();
                        sAddr = 0x00000000;
                    }
                    // An address that is not valid hex makes UInt32.Parse throw, which ends the
                    // whole parse.
                    sAddr = UInt32.Parse(line.Substring(1).Trim(), System.Globalization.NumberStyles.HexNumber);
                }
                else if (line.StartsWith("q"))
                {
                    retVal.Add(new Tuple<uint, byte[]>(sAddr, sData.ToArray()));
                    sData = new List<byte>();
                    sAddr = 0x00000000;
                }
                else
                {
                    sData.AddRange(EvmeLix.HexHelpers.GetStringToBytes(line));
                }
            }
            if (retVal.Count <= 0)
                return new Tuple<uint, byte[]>[] { };
            return retVal.ToArray();
        }

        /// <summary>
        /// Reads the same format as the path overload, line by line from the stream. Reading stops
        /// at the end of the stream or at the first empty line, and any lines after that empty line
        /// are ignored.
        /// </summary>
        public Tuple<UInt32, byte[]>[] GetLanguageFlashData(Stream langStream)
        {
            List<Tuple<UInt32, byte[]>> retVal = new List<Tuple<UInt32, byte[]>>();
            UInt32 sAddr = 0x00000000;
            List<byte> sData = new List<byte>();
            
            var sr = new StreamReader(langStream);
            while (true)
            {
                string line = sr.ReadLine();
                if (string.IsNullOrEmpty(line))
                    break;
                if (line.StartsWith("@"))
                {
                    if (sData.Count > 0)
                    {
                        retVal.Add(new Tuple<uint, byte[]>(sAddr, sData.ToArray()));
                        sData = new List<byte>();
                        sAddr = 0x00000000;
                    }
                    sAddr = UInt32.Parse(line.Substring(1).Trim(), System.Globalization.NumberStyles.HexNumber);
                }
                else if (line.StartsWith("q"))
                {
                    retVal.Add(new Tuple<uint, byte[]>(sAddr, sData.ToArray()));
                    sData = new List<byte>();
                    sAddr = 0x00000000;
                }
                else
                {
                    sData.AddRange(EvmeLix.HexHelpers.GetStringToBytes(line));
                }
            }
            if (retVal.Count <= 0)
                return new Tuple<uint, byte[]>[] { };
            return retVal.ToArray();
        }

        /// <summary>
        /// Returns true only when the image parses to at least one block, the erase and every write
        /// sent succeed, no stop was signalled, and InitLanguageFlash succeeds. An image with no
        /// blocks returns false without contacting the device.
        /// </summary>
        public bool WriteLanguageFile(Stream lngStream)
        {
            bool retVal = false;
            bool writeOk = true;
            // Clears any earlier stop request so it cannot end this write before it starts.
            this.stopEvnt.Reset();
            Tuple<uint, byte[]>[] rdLines = this.GetLanguageFlashData(lngStream);
            if (rdLines != null && rdLines.Length > 0)
            {
                Tuple<uint, byte[]>[] pdt = this.GetDataSplittedAndPreapared(rdLines);
                if (pdt.Length > 0)
                {
                    // If the erase fails nothing is written and InitLanguageFlash below is
                    // skipped.
                    writeOk = this.ClearLanguageFlash();
                    if (writeOk)
                    {
                        foreach (var item in pdt)
                        {
                            if (stopEvnt != null)
                            {
                                // WaitOne(0) only tests the event without blocking, so a stop is
                                // noticed between pieces, never during one.
                                if (stopEvnt.WaitOne(0))
                                    break;
                            }
                            // Pieces made only of 0xFF bytes are not sent.
                            if (!item.Item2.All(bt => bt == (byte)0xFF))
                            {
                                if (!WriteLanguageFlash(item.Item1, item.Item2))
                                {
                                    writeOk = false;
                                    break;
                                }
                            }
                        }
                    }

                }
                // Initialisation is skipped after a stop so a half-written image is not activated;
                // a failed erase or write skips it as well.
                if (stopEvnt != null)
                {
                    if (writeOk && !stopEvnt.WaitOne(0))
                    {
                        retVal = this.InitLanguageFlash();
                    }
                }
                else if (writeOk)
                {
                    retVal = this.InitLanguageFlash();
                }
                // Reset again so this stop request does not carry over into the next operation.
                stopEvnt.Reset();

            }
            return retVal;
        }
        #endregion

    }
}
