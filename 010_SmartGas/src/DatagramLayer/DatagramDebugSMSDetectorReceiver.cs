/*
 * Scans a text log of AT-command traffic, arriving as bytes on a communication channel, for
 * datagrams and SMS PDUs, and raises one event per decoded item. The generic base appends each
 * received chunk to a shared list. Find then runs the subclass's FindInDebug repeatedly, each time
 * from the end of the previous match, reports every result through OnDatagramDetected, drops the
 * consumed prefix and trims the list to its size cap. Each FindInDebug decodes the unread tail as
 * ASCII, locates its marker strings and extracts the payload. It returns one parsed datagram, an
 * empty array to consume a match without reporting it, or null when nothing complete is present.
 * Receiver classes tag results Dir.Received and raise DatagramReceived, sender classes tag them
 * Dir.Sent and raise DatagramSent, and FindElementInBufferService reuses the same buffering with a
 * caller-supplied search function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SmartGas.DatagramLayer
{
    using EvmeLix;
    using NLog;
    using SmartGas.DatagramLayer.Datagrams;
    using System.IO;

    /// <summary>
    /// Holds the receive buffer for one channel; subclasses supply FindInDebug and
    /// OnDatagramDetected. Results are pushed out only through OnDatagramDetected, synchronously on
    /// the thread that raised DataReceived.
    /// </summary>
    public abstract class DatagramDebugDetector<T>
    {
        protected static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Kept so Dispose can detach the handler; may be null, in which case nothing is subscribed
        /// and Find can still be called directly.
        /// </summary>
        protected IDataTransfer comm;

        /// <summary>
        /// Bytes received but not yet consumed; the front holds the oldest data and AnalyzeBuffer
        /// removes from the front.
        /// </summary>
        List<byte> buffer = new List<byte>();
        /// <summary>
        /// Upper bound on retained bytes; when it is exceeded the oldest bytes are discarded even
        /// if they hold the start of an incomplete match.
        /// </summary>
        private int bufferSize;
        private object lockObj = new object();

        /// <summary>
        /// buffSize defaults to 10000; the subclasses here pass 10000, except
        /// FindElementInBufferService, which forwards its own argument.
        /// </summary>
        protected DatagramDebugDetector(IDataTransfer commChannel, int buffSize = 10000)
        {
            this.bufferSize = buffSize;
            this.comm = commChannel;

            if (commChannel != null)
                commChannel.DataReceived += new EventHandler<DataArg>(commChannel_DataReceived);
        }

        /// <summary>
        /// The chunk is appended before analysis, so a marker split across two chunks is found once
        /// the second chunk arrives. Exceptions from analysis and from event handlers are logged
        /// and swallowed, so one bad match does not stop processing of later data.
        /// </summary>
        void commChannel_DataReceived(object sender, DataArg e)
        {
            buffer.AddRange(e.Data);
            try
            {
                AnalyzeBuffer();
            }
            catch (Exception exce)
            {
                logger.Log(LogLevel.Error, exce);
            }
        }

        void AnalyzeBuffer()
        {
            int idx;
            // Find works on a snapshot array and reports in idx the end index given by the last
            // FindInDebug call that returned a result.
            T [] founds = Find(buffer.ToArray(), out idx);
            if (founds != null)
            {
                foreach (T found in founds)
                    this.OnDatagramDetected(found);
                // The clamp keeps RemoveRange in bounds when a subclass reports an index at or
                // past the end: with 40 buffered bytes and idx 40, idx becomes 39 and all 40 bytes
                // are removed.
                if (idx>=buffer.Count)
                    idx= buffer.Count - 1;
                // Removes bytes 0..idx inclusive, so idx 30 on a 50-byte buffer removes 31 bytes
                // and leaves 19. Find returns null when it collected nothing, so matches that
                // FindInDebug consumed with an empty array are not removed here; only the size cap
                // below drops them.
                buffer.RemoveRange(0, idx + 1);
            }

            // The cap applies whether or not anything matched: with bufferSize 10000 and 10250
            // bytes buffered, the oldest 250 bytes are dropped.
            if (buffer.Count > bufferSize)
                buffer.RemoveRange(0, buffer.Count - bufferSize);
        }

        /// <summary>
        /// Contract: search buffer from startIdx. On a match, set idx to an absolute index into
        /// buffer and return the results, where an empty array means the match was consumed but
        /// yields nothing. Return null when no complete match exists; idx is then ignored.
        /// </summary>
        protected abstract T[] FindInDebug(byte[] buffer, out int idx, int startIdx = 0);
            
        /// <summary>
        /// Chains FindInDebug calls so that several items in one buffer are all reported. Each
        /// search starts at the end index of the previous match, and the loop also stops when a
        /// match ends on the last byte of the buffer.
        /// </summary>
        public virtual T[] Find(byte[] buffer, out int idx)
        {
            List<T> ret = new List<T>();
            int idxEnd = 0;
            int idxEndSum = 0;
            try
            {
                do
                {
                    // The previous call's idx becomes the next start index; the first call starts
                    // at 0.
                    T[] datagrams =  FindInDebug(buffer, out idxEnd, idxEnd);

                    // null ends the chain, so a partial match at the tail stays buffered until the
                    // next chunk completes it.
                    if (datagrams == null) break;
                    // Only non-null results advance the reported index, so an idx written
                    // alongside a null return never reaches the caller.
                    idxEndSum = idxEnd;
                    ret.AddRange(datagrams);

                } while (idxEnd + 1 != buffer.Length);
            }
            catch (Exception e)
            {
                // An exception, such as an out-of-range copy inside a subclass, ends the chain but
                // keeps the results already gathered.
                logger.Error(e);
            }
            idx = idxEndSum;
            // Returns null rather than an empty array when nothing was collected, which
            // AnalyzeBuffer treats as no match.
            return ret.Count > 0 ? ret.ToArray() : null;
        }

        protected abstract void OnDatagramDetected(T datagram);

        /// <summary>
        /// Detaches the same handler the constructor attached; the buffer itself is left unchanged.
        /// </summary>
        public virtual void Dispose()
        {
            if (comm != null)
                comm.DataReceived -= commChannel_DataReceived;
        }
    }

    /// <summary>
    /// Marker-based receiver: a command token, then a start marker after it, then a stop marker.
    /// The bytes between the start and stop markers form one object-stream datagram.
    /// </summary>
    public class DatagramDebugDetectorReceiver : DatagramDebugDetector<DatagramArgs>, IDatagramReceiver, IDisposable
    {
        string detector;
        string startDatagram;
        string stopDatagram;

        /// <summary>
        /// Parameters are ordered token, stop, start, which differs from the field order;
        /// subclasses pass their markers in this order.
        /// </summary>
        public DatagramDebugDetectorReceiver(IDataTransfer commChannel, string token, string stop, string start) : base(commChannel, 10000)
        {
            detector = token;
            stopDatagram = stop;
            startDatagram = start;
        }

        protected override DatagramArgs[] FindInDebug(byte[] buffer, out int idx, int startIdx = 0)
        {
            // Encoding.ASCII yields one char per byte, so string indices match byte offsets from
            // startIdx. This lets the payload be copied from the raw byte array with non-ASCII
            // bytes intact.
            string bufforText = Encoding.ASCII.GetString(buffer, startIdx, buffer.Length-startIdx);
            {
                int indTok = bufforText.IndexOf(detector);
                if (indTok != -1)
                {
                    // The start marker must follow the token; searching from after the token skips
                    // any earlier occurrence of the start marker.
                    int sGs = bufforText.IndexOf(startDatagram, indTok + detector.Length);
                    // Requires Length >= sGs + start.Length + stop.Length + 5, that is, room for
                    // the stop marker plus five more characters after the start marker; otherwise
                    // the method waits for more data.
                    if (sGs != -1 && (bufforText.Length - (sGs + startDatagram.Length) > 1) && ((bufforText.Length - (sGs + 1 + startDatagram.Length + 1 + stopDatagram.Length + 1 + 2)) >= 0))
                    {
                        // The stop search begins one character past the end of the start marker.
                        int eGs = bufforText.IndexOf(stopDatagram, sGs + startDatagram.Length + 1);
                        if (eGs != -1)
                        {
                            int start = (sGs + startDatagram.Length);
                            byte[] newBuffer = new byte[eGs - start];
                            // The payload is copied from the bytes with startIdx added, because
                            // sGs and eGs are relative to the decoded tail.
                            Array.Copy(buffer, start + startIdx, newBuffer, 0, newBuffer.Length);
                            // Absolute index of the last byte of the stop marker; Find resumes its
                            // next search from here.
                            idx = eGs+startIdx + stopDatagram.Length - 1;
                            try
                            {
                                // Only object-stream datagrams are reported; an empty result lets
                                // Find move past the skipped bytes.
                                if (newBuffer.Length == 0 || newBuffer[0] != (byte)DatagramID.ObjStream)
                                    return new DatagramArgs[0];
                                // The payload is parsed with a stream header. If InitBinary
                                // returns false, the match is still consumed and the empty array
                                // below is returned.
                                IDatagram dtgrm = new Datagram(new DatagramHeaderStream(null));
                                using (MemoryStream mst = new MemoryStream(newBuffer))
                                    if (dtgrm.InitBinary(mst))
                                        return new DatagramArgs[]{ new DatagramArgs(Dir.Received,
                                            dtgrm, 
                                            DateTime.Now) } ;
                            }
                            catch (Exception ee)
                            {
                               logger.Error(ee.Message);
                            }
                            return new DatagramArgs[0];
                        }
                    }
                }
            }
            // No complete match: idx is a placeholder and Find stops on the null.
            idx = 0;
            return null;
        }

        public event EventHandler<DatagramArgs> DatagramReceived;
        /// <summary>
        /// Raised synchronously; an exception thrown by a handler is caught and logged by
        /// commChannel_DataReceived.
        /// </summary>
        protected override void OnDatagramDetected(DatagramArgs datagram)
        {
            if (DatagramReceived != null)
                DatagramReceived(this, datagram);
        }
    }

    public class DatagramDebugGPRSDetectorReceiver : DatagramDebugDetectorReceiver
    {
        /// <summary>
        /// The payload is whatever follows the next "\n[-&gt;G]" after the AT+QISEND= command, up
        /// to the "SEND OK" reply.
        /// </summary>
        public DatagramDebugGPRSDetectorReceiver(IDataTransfer commChannel) : base(commChannel, "\n[->G]AT+QISEND=", "\n[G->]\r\nSEND OK\r\n", "\n[->G]")
        {
        }
    }
    
    /// <summary>
    /// Reads datagrams announced by "+RECEIVE:" lines, whose last comma-separated field gives the
    /// payload length, and reports them as sent.
    /// </summary>
    public class DatagramDebugGPRSDetectorSender : DatagramDebugDetector<DatagramArgs>, IDatagramSender, IDisposable
    {
        const string startDatagram = "\n+RECEIVE: ";
        const string separator = "\r\n";
 
        public DatagramDebugGPRSDetectorSender(IDataTransfer commChannel) : base(commChannel, 10000)
        {
        }

        protected override DatagramArgs[] FindInDebug(byte[] buffer, out int idx, int startIdx = 0)
        {
            string bufforText = Encoding.ASCII.GetString(buffer, startIdx, buffer.Length-startIdx);
            {
                int sGs = bufforText.IndexOf(startDatagram);
                // Needs at least startDatagram.Length + 6 characters from sGs onward before the
                // length header is examined.
                if (sGs != -1 && (bufforText.Length - (sGs + startDatagram.Length) > 1) && ((bufforText.Length - (sGs + 1 + startDatagram.Length + 1 + 1 + 2)) >= 0))
                {
                    // End of the header line; the header text runs from the marker to this point.
                    int eLen = bufforText.IndexOf(separator, sGs + startDatagram.Length);
                    if (eLen != -1)
                    {
                                    // Pobranie wartości długości datagramu.
                                    string[] lenText = bufforText.Substring(sGs, eLen - sGs).Split(new char[]{','});
                                    if (lenText.Length > 0)
                                    {
                                        int lenght;
                                        // TryParse accepts surrounding whitespace, so a header
                                        // ending in ", 42" gives 42. A non-numeric last field
                                        // falls through to the null return and leaves the match
                                        // unconsumed.
                                        if (int.TryParse(lenText.Last(), out lenght))
                                        {
                                            int start=eLen + separator.Length;
                                            byte[] newBuffer = new byte[lenght];
                                            // If fewer than lenght bytes have arrived, Array.Copy
                                            // throws. Find's catch logs the exception and the
                                            // match stays buffered for a later chunk.
                                            Array.Copy(buffer, start + startIdx, newBuffer, 0, newBuffer.Length);
                                            // Unlike the marker-based classes, this is the index
                                            // just after the payload, not its last byte. With the
                                            // header line ending at 20, a 2-character separator
                                            // and length 10, idx is 32 relative to startIdx.
                                            idx = start + lenght + startIdx;
                                            
                                            try
                                            {
                                                if (newBuffer.Length == 0 || newBuffer[0] != (byte)DatagramID.ObjStream)
                                                    return new DatagramArgs[0];
                                                IDatagram dtgrm = new Datagram(new DatagramHeaderStream(null));
                                                using (MemoryStream mst = new MemoryStream(newBuffer))
                                                    if (dtgrm.InitBinary(mst))
                                                        return new DatagramArgs[] { new DatagramArgs(Dir.Sent,
                                                            dtgrm,
                                                            DateTime.Now) };
                                            }
                                            catch (Exception ee)
                                            {
                                                logger.Error(ee.Message);
                                            }
                                            return new DatagramArgs[0];
                                        }
                                    }
                                }
                }
            }
            idx = 0;
            return null;
        }

        public event EventHandler<DatagramArgs> DatagramSent;
        protected override void OnDatagramDetected(DatagramArgs datagram)
        {
            if (DatagramSent != null)
                DatagramSent(this, datagram);
        }

        public void Send(IDatagram datagram)
        { }
    }

    /// <summary>
    /// Recovers SMS PDUs sent with AT+CMGS from the log, decodes them with SMSPDULib, logs the
    /// decoded fields and reports the user data as a received datagram.
    /// </summary>
    public class DatagramDebugSMSDetectorReceiver : DatagramDebugDetector<DatagramArgs>, IDatagramReceiver, IDisposable
    {
        const string detector = "\n[->G]AT+CMGS=";
        const string startSMS = "\n[G->]\r\n>";
        const string debugStart = "\n[->G]";
        const string debugTemp = "\n[G->]";

        public DatagramDebugSMSDetectorReceiver(IDataTransfer commChannel) : base(commChannel, 10000)
        {
        }

        /// <summary>
        /// Rejoins a PDU that the log broke across lines. It keeps the text before the first
        /// "\n[G-&gt;]", appends for each "\n[-&gt;G]" the text after it up to the next newline,
        /// then adds everything after the last "\n[-&gt;G]". Example:
        /// "0011AB\n[G-&gt;]xx\n[-&gt;G]CD" becomes "0011ABCD", and text following "\n[G-&gt;]" is
        /// dropped. Strings without "\n[G-&gt;]" or without "\n[-&gt;G]" come back unchanged. The
        /// method is public static so the sender class reuses it.
        /// </summary>
        public static string AnalyzeSms(string smsFnd)
	    {
	            int idxTemp = smsFnd.IndexOf(debugTemp);
	            if (idxTemp != -1)
	            {
		            int lastStart = smsFnd.LastIndexOf(debugStart, smsFnd.Length-1);
		            if (lastStart != -1)
		            {
			            string newSMS = smsFnd.Substring(0, idxTemp);
			            // Both markers are six characters long, so adding debugTemp.Length ends
			            // this slice right after the last "\n[->G]".
			            string smsCode = smsFnd.Substring(idxTemp, lastStart +debugTemp.Length- idxTemp);
			            string tmCod = "";
			            do
			            {
				            int idxNew = smsCode.IndexOf(debugStart);
				            if (idxNew == -1) break;
				            smsCode = smsCode.Substring(idxNew + debugStart.Length);
				            // Text after a marker ends at the next newline, which begins the
				            // following marker line. Without a newline the rest is taken, and the
				            // next IndexOf finds no marker and breaks the loop.
				            int idxEnd = smsCode.IndexOf("\n");
				            if (idxEnd != -1)
				            {
					            tmCod += smsCode.Substring(0, idxEnd);
					            smsCode = smsCode.Substring(idxEnd);
				            }
				            else
				            {
					            tmCod += smsCode;
				            }
			            } while (smsCode.Length != 0);
			            smsFnd = newSMS +tmCod + smsFnd.Substring(lastStart+ debugStart.Length);
		            }
	            }
	            return smsFnd;
	    }

        /// <summary>
        /// Match shape: the AT+CMGS= command, then the "\n[G-&gt;]\r\n&gt;" prompt, then the next
        /// "\n[-&gt;G]" line, then PDU text up to the character with code 26.
        /// </summary>
        protected override DatagramArgs[] FindInDebug(byte[] buffer, out int idx, int startIdx = 0)
        {
            string bufforText = Encoding.ASCII.GetString(buffer, startIdx, buffer.Length - startIdx);
            {
                int indTok = bufforText.IndexOf(detector);
                if (indTok != -1)
                {
                    int sGs = bufforText.IndexOf(startSMS, indTok + detector.Length);
                    // Requires at least startSMS.Length + debugStart.Length + 5 characters from
                    // the prompt onward before searching further.
                    if (sGs != -1 && (bufforText.Length - (sGs + startSMS.Length) > 1) && ((bufforText.Length - (sGs + 1 + startSMS.Length + 1 + debugStart.Length + 1 + 2)) >= 0))
                    {
                        int eGs = bufforText.IndexOf(debugStart, sGs + startSMS.Length);
                        if (eGs != -1)
                        {
                            // Until the code-26 character arrives, the match is left in the buffer
                            // for a later chunk.
                            int endSMS = bufforText.IndexOf((char)26, eGs + debugStart.Length);
                            if (endSMS != -1)
                            {
                                int start = eGs + debugStart.Length;
                                string newSMS = bufforText.Substring(start, endSMS - start);
                                newSMS = AnalyzeSms(newSMS);
                                // idx is the terminator's position, moved one further when a '\r'
                                // follows it, so the next search starts past both characters.
                                idx = endSMS+startIdx;
                                if (endSMS + 1 < bufforText.Length && bufforText[endSMS + 1] == '\r') {
                                    idx = endSMS+1+startIdx;
                                }
                                try
                                {
                                    // Fetch takes the PDU by ref; the "PDU:" line logged below
                                    // shows newSMS as it stands after this call.
                                    SMSPDULib.SMS sms = new SMSPDULib.SMS();
                                    SMSPDULib.SMS.Fetch(sms, ref newSMS);
                                    if (sms != null)
                                    {
                                        var stringSms = new StringBuilder();
                                        stringSms.AppendLine("PDU: " + newSMS);
                                        // The phone line is omitted when SMSPDULib found no
                                        // number; Direction chooses between the From and To
                                        // labels.
                                        if(!string.IsNullOrEmpty(sms.PhoneNumber))
                                        { 
                                            if(sms.Direction == SMSPDULib.SMS.Directions.FromServiceCenter)
                                            { 
                                                stringSms.AppendLine("From: " +sms.PhoneNumber);
                                            }
                                            else
                                            { 
                                                stringSms.AppendLine("To: " + sms.PhoneNumber);
                                            }
                                        }
                                        stringSms.Append("User data:\r\n" + sms.UserData);

                                        logger.Info(stringSms.ToString());

                                        // Unlike the byte-marker classes, this parses with a
                                        // DatagramHeader, not a DatagramHeaderStream, and makes no
                                        // object-stream check.
                                        IDatagram dtgrm = new Datagram(new DatagramHeader(null));
                                        // UserData is treated as a hex string and converted to
                                        // bytes before parsing.
                                        using (MemoryStream mst = new MemoryStream(HexHelpers.GetStringToBytes(sms.UserData)))
                                            if (dtgrm.InitBinary(mst))
                                                return new DatagramArgs[] { new DatagramArgs(Dir.Received, 
                                                    dtgrm, 
                                                    DateTime.Now) } ;
                                    }
                                }
                                catch (Exception ee)
                                {
                                    logger.Error(ee.Message);
                                }
                                // Reached on a parse failure or an exception: the SMS is consumed
                                // but nothing is reported.
                                return new DatagramArgs[0];
                            }
                        }
                    }
                }
            }
            idx = 0;
            return null;
        }

        public event EventHandler<DatagramArgs> DatagramReceived;
        protected override void OnDatagramDetected(DatagramArgs datagram)
        {
            if (DatagramReceived != null)
                DatagramReceived(this, datagram);
        }
    }

    /// <summary>
    /// Recovers SMS read back with AT+CMGR from the log and reports each one's user data as a sent
    /// datagram. The datagram carries the service-centre time when one is present.
    /// </summary>
    public class DatagramDebugSMSDetectorSender : DatagramDebugDetector<DatagramArgs>, IDatagramSender, IDisposable
    {
        const string smsReceivedStart = "\n[G->]\r\n+CMGR:";
        const string ok = "\r\n\r\nOK\r\n";

        public DatagramDebugSMSDetectorSender(IDataTransfer commChannel) : base(commChannel, 10000)
        {
        }

        protected override DatagramArgs[] FindInDebug(byte[] buffer, out int idx, int startIdx = 0)
        {
            string bufforText = Encoding.ASCII.GetString(buffer, startIdx, buffer.Length - startIdx);
            {
                // Requires at least two characters after the marker before looking for the PDU
                // line.
                int indTok = bufforText.IndexOf(smsReceivedStart);
                if (indTok != -1 && (bufforText.Length - (indTok + smsReceivedStart.Length) > 1))
                {
                    // Skips five characters past the marker, then finds the line break that ends
                    // the +CMGR header; the PDU starts two characters after it.
                    int sGs = bufforText.IndexOf("\r\n", indTok + smsReceivedStart.Length + 5);
                    if (sGs != -1)
                    {
                        // The PDU ends where the blank line and the OK reply begin.
                        int endSMS = bufforText.IndexOf(ok, sGs);
                        if (endSMS != -1)
                        {
                            // idx points at the start of the OK block, and Find begins its next
                            // search there.
                            idx = endSMS + startIdx;
                            int start = sGs;
                            // Example: a header line break at 40 and the OK block at 90 give the
                            // 48 characters from 42 to 89.
                            string newSMS = bufforText.Substring(start + 2, endSMS - start - 2);
                            // Uses the receiver's rejoining of PDUs split across log lines.
                            newSMS = DatagramDebugSMSDetectorReceiver.AnalyzeSms(newSMS);
                            try
                            {
                                SMSPDULib.SMS sms = new SMSPDULib.SMS();
                                SMSPDULib.SMS.Fetch(sms, ref newSMS);
                                if (sms != null)
                                {
                                    var stringSms = new StringBuilder();
                                    stringSms.AppendLine("PDU: " + newSMS);
                                    if (!string.IsNullOrEmpty(sms.PhoneNumber))
                                    {
                                        if (sms.Direction == SMSPDULib.SMS.Directions.FromServiceCenter)
                                        {
                                            stringSms.AppendLine("From: " + sms.PhoneNumber);
                                        }
                                        else
                                        {
                                            stringSms.AppendLine("To: " + sms.PhoneNumber);
                                        }
                                    }
                                    stringSms.Append("User data:\r\n" + sms.UserData);

                                    logger.Info(stringSms.ToString());

                                    IDatagram dtgrm = new Datagram(new DatagramHeader(null));

                                    var text = HexHelpers.GetStringToBytes(sms.UserData);
                                    if(sms.UserDataStartsWithHeader)
                                    {
                                        // When a user data header is flagged, the header bytes
                                        // plus one more are skipped, so InitBinary starts after
                                        // the header.
                                        text = text.Skip(sms.UserDataHeader.Length + 1).ToArray();
                                    }

                                    using (MemoryStream mst = new MemoryStream(text))
                                    
                                        if (dtgrm.InitBinary(mst))
                                        {
                                            // Ewolucja w srodowiskach mobilnych dzieki ktorej sygnatury czasowe na simach maja wartosc
                                            var time = DateTime.Now;
                                            // default(DateTime) means no service-centre timestamp
                                            // was decoded, so the local time is kept.
                                            if (sms.ServiceCenterTimeStamp != default(DateTime)) {
                                                time = sms.ServiceCenterTimeStamp;
                                            }
                                            return new DatagramArgs[] { new DatagramArgs(Dir.Sent, 
                                                dtgrm, 
                                                time) };
                                        }
                                }
                            }
                            catch (Exception ee)
                            {
                                logger.Error(ee.Message);
                            }   
                            return new DatagramArgs[0];
                        }
                    }
                }
            }
            idx = 0;
            return null;
        }

        protected override void OnDatagramDetected(DatagramArgs datagram)
        {
            if (DatagramSent != null)
                DatagramSent(this, datagram);
        }

        public event EventHandler<DatagramArgs> DatagramSent;

        public void Send(IDatagram datagram)
        { }
    }


    /// <summary>
    /// Same marker scheme as the base receiver, applied to AT+QSPPSEND=: the payload follows the
    /// "&gt;" prompt and the next "\n[-&gt;G]" line, and ends at the OK reply.
    /// </summary>
    public class DatagramDebugBTDetectorReceiver : DatagramDebugDetectorReceiver
    {
        public DatagramDebugBTDetectorReceiver(IDataTransfer commChannel) : base(commChannel,
            "\n[->G]AT+QSPPSEND=", "\n[G->]\r\nOK\r\n", "\n[G->]\r\n>\r\n\n[->G]")
        {
        }
    }

    /// <summary>
    /// Reads +QSPPREAD: responses and reports them as sent. The payload is the text between the end
    /// of that header line and the "\r\nOK\r\n" that follows it.
    /// </summary>
    public class DatagramDebugBTDetectorSender : DatagramDebugDetector<DatagramArgs>, IDatagramSender, IDisposable
    {
        const string startDatagram = "\n[G->]\r\n+QSPPREAD:";
        const string separator = "\r\n";
        const string stopDatagram = "\r\nOK\r\n";

        public DatagramDebugBTDetectorSender(IDataTransfer commChannel) : base(commChannel, 10000)
        {
        }

        protected override DatagramArgs[] FindInDebug(byte[] buffer, out int idx, int startIdx = 0)
        {
            string bufforText = Encoding.ASCII.GetString(buffer, startIdx, buffer.Length - startIdx);
            {
                int sGs = bufforText.IndexOf(startDatagram);
                // Requires Length >= sGs + startDatagram.Length + stopDatagram.Length + 5 before
                // the search continues.
                if (sGs != -1 && (bufforText.Length - (sGs + startDatagram.Length) > 1) && ((bufforText.Length - (sGs + 1 + startDatagram.Length + 1 + stopDatagram.Length + 1 + 2)) >= 0))
                {
                    int eLen = bufforText.IndexOf(separator, sGs + startDatagram.Length);
                    if (eLen != -1)
                    {
                        // Without the stop marker the method returns null with idx -1. Find
                        // ignores idx on null, so the match stays buffered until the OK arrives.
                        int eGs = bufforText.IndexOf(stopDatagram, eLen + separator.Length);
                        if (eGs != -1)
                        {
                            int start = eLen + separator.Length;
                            byte[] newBuffer = new byte[eGs - start];
                            Array.Copy(buffer, start + startIdx, newBuffer, 0, newBuffer.Length);
                            // Absolute index of the last byte of "\r\nOK\r\n", as in the base
                            // receiver.
                            idx = eGs+startIdx + stopDatagram.Length - 1;
                            try
                            {
                                if (newBuffer.Length == 0 || newBuffer[0] != (byte)DatagramID.ObjStream)
                                    return new DatagramArgs[0];
                                IDatagram dtgrm = new Datagram(new DatagramHeaderStream(null));
                                using (MemoryStream mst = new MemoryStream(newBuffer))
                                    if (dtgrm.InitBinary(mst))
                                        return new DatagramArgs[]{ new DatagramArgs(Dir.Sent,
                                            dtgrm,
                                            DateTime.Now) } ;
                            }
                            catch (Exception ee)
                            {
                                logger.Error(ee.Message);
                            }
                            return new DatagramArgs[0];
                        }
                        else
                        { idx = -1; return null;}
                    }
                }
            }
            idx = 0;
            return null;
        }

        public event EventHandler<DatagramArgs> DatagramSent;
        protected override void OnDatagramDetected(DatagramArgs datagram)
        {
            if (DatagramSent != null)
                DatagramSent(this, datagram);
        }

        public void Send(IDatagram datagram)
        { /*empty*/ }
    }

    /// <summary>
    /// Servis bajtowego przeszukiwania bufora odbiorczego;
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class FindElementInBufferService<T> :
        DatagramDebugDetector<T>, IDisposable
    {
        /// <summary>
        /// Caller's search function: it receives the bytes from the start index onward and returns
        /// the element found, or null when there is none.
        /// </summary>
        Func<byte[], T> findFunc;

        /// <summary>
        /// Gates only the event: while false, a found element still clears the buffer but
        /// ElementFound is not raised.
        /// </summary>
        public bool IsActive { get; set; }

        public FindElementInBufferService(IDataTransfer commChannel, Func<byte[], T> funcToFindElement, int buffSize = 10000) : base(commChannel, buffSize)
        {
            findFunc = funcToFindElement;
        }

        protected override T[] FindInDebug(byte[] buffer, out int idx, int startIdx = 0)
        {
            idx = 0;

            // Copies the tail from startIdx, so the function sees only bytes not yet searched.
            byte[] newBuff = new List<byte>(buffer).GetRange(startIdx, buffer.Length - startIdx).ToArray();
            var found = findFunc(newBuff);
            if (found != null)
            {

                // Setting idx to the last byte makes Find stop after this call and makes
                // AnalyzeBuffer drop the whole buffer, so at most one element is reported per
                // received chunk.
                idx = buffer.Length - 1;
                return new T[] { found };
            }
            return null;
        }

        protected override void OnDatagramDetected(T datagram)
        {
            if (IsActive && ElementFound != null)
                ElementFound(this, new EventArgs<T>(datagram));
        }

        public event EventHandler<EventArgs<T>> ElementFound;
    }
}
