/*
 * Drives a GSM modem over an IDataTransfer link with AT commands: it configures the modem once the
 * link reports IsOpen, sends SMS in PDU mode and raises SMSReceived for incoming messages. Replies
 * to commands are gathered by polling comm.Read until a token appears or a timeout passes.
 * Unsolicited data instead arrives through DataReceived into a separate buffer that is split into
 * lines. A +CMT: header makes the next line be delivered directly, while a +CMTI: line yields a
 * storage index that is read with AT+CMGR on a pool thread, deleted, then reported. Init, ReadSMS,
 * DeleteSMS and SendSMS serialize on lockObj.
 */
using EvmeLix;
using GsmLink;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;

namespace SmartGas.DatagramLayer.ModemSenderReceiver.SMS
{
    /// <summary>
    /// Abstract with no abstract members, so a subclass only needs to call this constructor and may
    /// set Pin for Init to use.
    /// </summary>
    public abstract class Modem : IModem, IDisposable
    {
        /// <summary>
        /// Data
        /// </summary>
        IDataTransfer comm;
        /// <summary>
        /// Unsolicited bytes from DataReceived that have not yet formed a complete line;
        /// comm_DataReceived keeps at most the newest 10000 bytes.
        /// </summary>
        List<byte> buffer = new List<byte>();
        /// <summary>
        /// Set when a line contains +CMT: so that AnalyzeBuffer hands the following line to
        /// SMSReceived as the message PDU, then cleared.
        /// </summary>
        bool fndCMT;

        //OK and error tokens
        string OK = "\r\nOK\r\n";
        string ERROR = "\r\nERROR\r\n";

        //some commands
        string pduModeCMD = "AT+CMGF=0\r";
        string turnOffBroadcastDataModemUSB = "AT^CURC=0\r";
        string cnmiSetCMD = "AT+CNMI=2,1,0,0,0\r";
        string echoOffCMD = "ATE0\r";
        string deleteAllSMSesCMD = "AT+CMGD=1,4\r";
        string resetModemCMD = "AT+CFUN=1,1\r";

        /// <summary>
        /// Wait used by every command except the InitString, which gets 15 seconds.
        /// </summary>
        TimeSpan defaultTimeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Same text as OK and ERROR; a command wait ends on whichever of them appears first.
        /// </summary>
        string[] defaultTokens = new string[] { "\r\nOK\r\n", "\r\nERROR\r\n" };

        /// <summary>
        /// Used both to encode commands and to decode replies, though ReadCMGRAnsw decodes with
        /// Encoding.Default directly.
        /// </summary>
        Encoding encoding;
        /// <summary>
        /// Serializes Init, ReadSMS, DeleteSMS and SendSMS so their command and reply exchanges
        /// don't interleave on the shared link.
        /// </summary>
        object lockObj = new object();
        public string InitString { get; set; }



        /// <summary>
        /// Subscribes to the link's data and property events, which Dispose removes again;
        /// AutoDeleteSMS stays true because its setter is private and only set here.
        /// </summary>
        protected Modem(IDataTransfer debug, string initString = null)
        {
            InitString = initString;
            comm = debug;

            encoding = Encoding.Default;

            comm.DataReceived += new EventHandler<DataArg>(comm_DataReceived);
            comm.PropertyChanged += Debug_PropertyChanged;
            AutoDeleteSMS = true;
        }

        //analyzing answer from modem
        protected bool AnalyseAnswer(string answer, string okToken = "\r\nOK\r\n")
        {
            // Plain substring test on the whole reply, so extra lines around the token don't
            // matter; a null reply from a timeout counts as failure.
            if (answer!=null && answer.Contains(okToken))
            {
                return true;
            }
            return false;
        }


        //analyzing received data (given data will be compared to all tokens)
        protected string AnalyseData(List<byte> buff, params string[] tokens)
        {
            string ret = null;
            if (buff.Count > 0)
            {

                // The whole accumulated buffer is decoded on each call, so a token split across
                // two reads is still found, and the full text rather than just the token is
                // returned.
                string data = encoding.GetString(buff.ToArray());
                foreach (var tok in tokens)
                {
                    if (data.IndexOf(tok) != -1)
                    {
                        ret = data;
                        break;
                    }
                }
            }

            return ret;
        }

        //sending cmd and waiting for answer in some timeout
        //answer analysing depends on tokens given as arguments
        protected string SendAndWaitForAnswer(string cmd, TimeSpan timeout, params string[] tokens)
        {
            //clear buffer before sending
            comm.Read();

            comm.Write(encoding.GetBytes(cmd));


            string ret = null;
            // Polls every 5 ms until the decoded reply holds one of the tokens or the timeout
            // passes, then returns the whole reply or null. Example: with defaultTokens, an OK
            // reply arriving as "\r\nO" and then "K\r\n" matches on the second poll.
            DateTime start = DateTime.Now;
            List<byte> buff = new List<byte>();
            //wait for response
            do
            {
                System.Threading.Thread.Sleep(5);
                var data = comm.Read();
                if (data != null)
                {
                    buff.AddRange(data);
                    ret = AnalyseData(buff, tokens);
                    if (ret != null)
                    {
                        break;
                    }
                }
            } while (DateTime.Now - start <= timeout);
            return ret;
        }

        void Debug_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to any IsOpen change, open or close, while not yet initialized; Init runs on
            // a pool thread, so this handler returns after the 300 ms pause instead of waiting for
            // the whole command sequence.
            if (e.PropertyName == "IsOpen" && comm != null && !IsInit)
            {
                Thread.Sleep(300);
                ThreadPool.QueueUserWorkItem((w) =>
                {
                    Init();
                });
            }
        }

        public string Pin
        {
            get;
            set;
        }

        public bool IsInit
        {
            get;
            private set;
        }

        //initializes modem after startup
        public void Init()
        {
            // Echo goes off first so later replies don't begin with the echoed command; a PIN,
            // when set, is entered before the other settings and followed by a 2 s wait. No reply
            // is checked, so IsInit becomes true even when commands time out.
            lock (lockObj)
            {
                //set echo off to have nicer data processing possibilities
                EchoOff();
                //turn off auto modem switch from COM modem to USB Broadband
                TurnOffBrodcastUSBModem();

                if (!string.IsNullOrEmpty(Pin))
                {
                    //First we enter pin
                    EnterPin(Pin);
                    //wait...
                    Thread.Sleep(2000);
                }

                //enable PDU mode (for having nicer data processing possibilities during SMS sending)
                EnerPDUMode();
                //set new message indication (modem reports index of received message)
                SetCNMIDefaultMode();

                if (!string.IsNullOrEmpty(InitString))//send initialisation string
                {
                    SendAndWaitForAnswer(InitString + "\r", TimeSpan.FromSeconds(15), defaultTokens);
                    // Reads once more to drop any bytes left over after the init reply.
                    comm.Read();
                }
                IsInit = true;
            }
        }

        void comm_DataReceived(object sender, DataArg e)
        {
            // All complete lines are processed before the cap applies, so only an unfinished tail
            // longer than 10000 bytes loses its oldest bytes.
            buffer.AddRange(e.Data);

            AnalyzeBuffer();

            if (buffer.Count > 10000)
            {
                buffer.RemoveRange(0, buffer.Count - 10000);
            }
        }

        public bool AutoDeleteSMS { get; private set; }

        void AnalyzeBuffer()
        {
            // Takes one LF-terminated line per call and recurses on the rest, so a chunk holding
            // several lines is handled in order; bytes without an LF wait for the next chunk.
            int idx = buffer.IndexOf(10); //this should be index of \n that represents line end

            if (idx >= 0)
            {
                string str = encoding.GetString(buffer.ToArray(), 0, idx + 1);

                // Checked before the +CMT: test so the header line itself is not delivered; the
                // line after it is passed as the PDU with index 0 and empty storage.
                if (fndCMT)
                {
                    if (SMSReceived != null)
                        SMSReceived(this, new SMSArgs(0, "", new SmsMessage(str.Trim())));

                    fndCMT = false;
                }
                if (str.Contains(@"+CMT: "))
                {
                    fndCMT = true;
                }

                str = str.Trim();

                if (str.Contains(@"+CMTI: "))
                {
                    // Example: for +CMTI: "SM",3 the storage is the two characters after the first
                    // quote, SM, and the index is parsed from after the closing quote and comma,
                    // giving 3.
                    int idx1 = str.IndexOf("\"");
                    string memStorage = str.Substring(idx1 + 1, 2);
                    int SMSidx = int.Parse(str.Substring(idx1 + 1 + 2 + 2));

                    OnSMSReceived(SMSidx, memStorage);
                }
                buffer.RemoveRange(0, idx + 1);

                if (buffer.Count > 0)
                {
                    AnalyzeBuffer();
                }
            }
        }

        protected void OnSMSReceived(int idx, string storage)
        {
            // The handler is copied once so the later callback raises that same delegate; without
            // a subscriber the message is neither read nor deleted.
            var copy = SMSReceived;
            if (copy != null)
            {
                // The callback runs on ReadSMS's pool thread inside lockObj, and DeleteSMS takes
                // the same lock again on that thread, which Monitor allows; the message is deleted
                // before handlers see it.
                ReadSMS((byte)idx, (str) =>
                {
                    if (AutoDeleteSMS)
                        DeleteSMS((byte)idx);
                    copy(this, new SMSArgs(idx, storage, new SmsMessage(str)));
                });
            }
        }

        public event EventHandler<SMSArgs> SMSReceived;



        protected string ReadCMGRAnsw()
        {
            var data = new List<byte>();

            // No timeout: this loops until a +CMGR: header and OK both arrive, or an ERROR reply,
            // which gives null. It returns the line after the header, which is the PDU, and throws
            // if that header is the last part.
            while (true)
            {
                System.Threading.Thread.Sleep(5);
                var received = comm.Read();
                if (received != null)
                    data.AddRange(received);
                string ans = Encoding.Default.GetString(data.ToArray());
                ans = ans.Trim();
                if (ans.Contains("ERROR"))
                {
                    return null;
                }
                if (ans.Contains("+CMGR:"))
                {
                    if (ans.Contains("OK"))
                    {
                        var parts = ans.Split(new char[] { '\r' });
                        for (int i = 0; i < parts.Length; i++)
                        {
                            if (parts[i].Trim().StartsWith("+CMGR:"))
                            {
                                return (parts[i + 1].Trim());
                            }
                        }
                    }
                }
            }
        }


        //function read message pointed with index
        public void ReadSMS(byte idx, Action<string> onCompleted)
        {
            // Returns at once; the read happens on a pool thread, and onCompleted is called only
            // when ReadCMGRAnsw returns a PDU, not on an ERROR reply.
            ThreadPool.QueueUserWorkItem(w =>
            {
                lock (lockObj)
                {
                    // Input is cleared before writing so ReadCMGRAnsw sees only this command's
                    // reply.
                    comm.ClearInBuffer();
                    comm.Write(encoding.GetBytes("AT+CMGR=" + idx.ToString() + "\r"));

                    string ret = ReadCMGRAnsw();
                    if (ret != null)
                        onCompleted(ret);
                }
            });
        }

        //function deletes message pointed with index
        public bool DeleteSMS(byte idx)
        {
            
            lock (lockObj)
            {
                string cmd = "AT+CMGD=" + idx.ToString() + "\r";
                // Returns true only when the reply contains OK; ERROR or a 10 s timeout gives
                // false.
                string answer = SendAndWaitForAnswer(cmd, defaultTimeout, defaultTokens);
                if (answer != null)
                {
                    return (AnalyseAnswer(answer));
                }
                return false;
            }
        }



       
        public void EnterPin(string pin)
        {
            // Any reply containing PIN also ends the wait, and the reply is not checked.
            SendAndWaitForAnswer("AT+CPIN=" + pin + "\r", defaultTimeout, new string[] { OK, ERROR, "PIN" });
        }



        /// <summary>
        /// These single-command helpers discard the reply and don't take lockObj themselves; Init
        /// calls several of them while holding it.
        /// </summary>
        public void EnerPDUMode()
        {
            SendAndWaitForAnswer(pduModeCMD, defaultTimeout, defaultTokens);
        }

        public void TurnOffBrodcastUSBModem()
        {
            SendAndWaitForAnswer(turnOffBroadcastDataModemUSB, defaultTimeout, defaultTokens);
        }

        public void EchoOff()
        {
            SendAndWaitForAnswer(echoOffCMD, defaultTimeout, defaultTokens);
        }

        public void SetCNMIDefaultMode()
        {
            SendAndWaitForAnswer(cnmiSetCMD, defaultTimeout, defaultTokens);
        }

        public void DeleteAllSMSes()
        {
            SendAndWaitForAnswer(deleteAllSMSesCMD, defaultTimeout, defaultTokens);
        }

        public void ResetModem()
        {
            SendAndWaitForAnswer(resetModemCMD, defaultTimeout, defaultTokens);
        }

        public bool SendSMS(SmsMessage sms)
        {
            lock (lockObj)
            {
                string cmd = sms.GetPduString();

                // Example: a PDU of 40 hex characters is 20 octets, so AT+CMGS=19 is sent.
                int pduMessageLengthInOctets = (cmd.Length / 2) - 1; //minus one because of SMS center address length

                // The modem must answer with the \r\n> prompt before the PDU is written; ERROR or
                // a timeout returns false without sending it.
                string ans = SendAndWaitForAnswer("AT+CMGS=" + pduMessageLengthInOctets.ToString() + "\r", defaultTimeout, new string[] { "\r\n>", ERROR });
                if (AnalyseAnswer(ans,"\r\n>"))
                {
                    // Character 26 (Ctrl-Z) ends the PDU input, and success requires OK within 10
                    // s.
                    ans = SendAndWaitForAnswer(cmd + (char)26, defaultTimeout, defaultTokens);
                    return AnalyseAnswer(ans);
                }
                return false;
            }
        }


        public void Dispose()
        {
            // Handlers are removed first so events raised while the link is disposed no longer
            // reach this modem.
            comm.PropertyChanged -= Debug_PropertyChanged;
            comm.DataReceived -= comm_DataReceived;
            comm.Dispose();
        }
    }
}
