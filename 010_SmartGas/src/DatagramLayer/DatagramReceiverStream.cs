/*
 * Turns the byte stream arriving from one IDataTransfer channel into datagram events. Each
 * DataReceived chunk is appended to a list buffer, and the static Find scans a copy of the whole
 * buffer. Every datagram Find returns is raised through DatagramReceived with the local time, then
 * the bytes up to the last consumed index are dropped and anything left waits for the next chunk.
 * Find accepts a frame that begins with StartByte when either its IE_DD CRC16 or its trailing
 * unidatagram CRC16 matches, and it can skip start bytes that end certain text lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Helpers;
using System.Linq;
using NLog;
using EvmeLix;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Memory stream for datagrams reading. It synchronized access and parses datagrams from buffer.
    /// </summary>
    public class DatagramReceiverStream : IDatagramReceiver
    {
        IDataTransfer comm = null;
        /// <summary>
        /// Value that marks a possible frame start; UDPServcerReceiver also tests the first byte of
        /// each packet against it.
        /// </summary>
        public const byte StartByte = 0xFE;
        List<byte> buffer = new List<byte>();
        object lockObj = new Object();
        /// <summary>
        /// Upper bound on bytes kept between chunks; when it is exceeded after a scan, the oldest
        /// bytes are removed so that exactly this many remain.
        /// </summary>
        int bufferSize = 20000;

        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// These sample instances are read only for their IE_I and IE_L identifier bytes, which
        /// Find compares with the bytes that follow the length byte.
        /// </summary>
        static DTG smplDTG = new DTG();
        
        static DatagramDetails smplDD = new DatagramDetails();

        public DatagramReceiverStream(IDataTransfer commChannel)
        {
            this.comm = commChannel;
            commChannel.DataReceived += commChannel_DataReceived;
        }

        /// <summary>
        /// Runs for each chunk the channel delivers. Find works on a copy, so the list is changed
        /// only here, after the scan has finished.
        /// </summary>
        private void commChannel_DataReceived(object sender, DataArg e)
        {
            buffer.AddRange(e.Data);
            int idx;
            var sthHeader = Find(buffer.ToArray(), out idx, true);
            if (sthHeader != null)
            {
                foreach (var h in sthHeader)
                {
                    OnDatagramReceived(h, DateTime.Now);
                }
                // idx is the index of the last byte to drop. It can point one past the end when
                // Find skipped a start byte that was the final byte: with 30 buffered bytes and a
                // skipped start byte at index 29, idx is 30, it is clamped to 29, and all 30 bytes
                // are removed.
                if (idx >= buffer.Count)
                    idx = buffer.Count - 1;
                // Removing idx + 1 bytes discards everything up to and including the last byte of
                // the last accepted frame, along with any noise before it; a trailing partial
                // frame stays for the next call.
                buffer.RemoveRange(0, idx + 1);
            }
            // For example, with 20500 bytes left, the first 500 are removed, even if they belong
            // to a frame still being collected.
            if (buffer.Count > bufferSize)
                buffer.RemoveRange(0, buffer.Count - bufferSize);
        }

        /// <summary>
        /// Datagram 0xFD rozpoczyna się bajtem startowym, a następnie IE_DTG, później IE_DD (opcjonalnie). Spośród powstałego wtedy długiego datagramu wystepują przesunięcia. W tym zakresie wyznczana i sprawdzana jest suma kontrolna crc16.
        /// Datagram powstały z unidatagramu posiada jedynie IE_DD bez IE_DTG. Spośród powstałego  <see cref="DatagramHeaderStream"/>
        /// Informacje identyfikujące typ datagramu zawiera klasa <see cref="Datagram"/>.
        /// </summary>
        /// <param name="buffer">Wektor bajtów w którym poszukiwany jest datagram.</param>
        /// <param name="idx">Przesuniecie od pozycji w wektorze wejściowym do pierwszego spośród odnalezionych datagramów. Gdy nie odnaleziono żadnych, to 0.</param>
        /// <returns></returns>
        public static IDatagram[] Find(byte[] buffer, out int idx, bool ommitDebug)
        {
            // startIdx ends as the index of the last byte Find has consumed, or stays 0 if nothing
            // was consumed.
            int startIdx = 0;
            List<IDatagram> out0 = new List<IDatagram>();

            // Every byte equal to StartByte is a candidate. After an accepted frame, i jumps to
            // that frame's last byte, so the loop's increment resumes right after it; a rejected
            // candidate moves the scan on by only one byte.
            for (int i = 0; i < buffer.Length; i++)
            {
                if (buffer[i] == StartByte)
                {
                    // When ommitDebug is true and i is over 18, the 18 bytes just before the start
                    // byte are read as ASCII. If they end with one of the bracketed markers, or
                    // end in CR LF and contain AD: without ending in an OK line, or end in CR LF
                    // and contain EIVE:, the start byte is treated as text and is not parsed.
                    if (ommitDebug && i > 18)
                    {
                        byte[] omitBuf = new byte[18];
                        Array.Copy(buffer, i - 18, omitBuf, 0, omitBuf.Length);
                        string omitStr = System.Text.Encoding.ASCII.GetString(omitBuf);
                        if (omitStr.EndsWith("\n[G->]") || omitStr.EndsWith("\n[->G]") ||
                            (omitStr.EndsWith("\r\n") && omitStr.Contains("AD:") && !omitStr.EndsWith("\r\nOK\r\n"))||
                            (omitStr.EndsWith("\r\n") && omitStr.Contains("EIVE:")))
                        {
                            // Marking the skipped byte as consumed lets the caller drop it, so it
                            // is not tested again on the next chunk.
                            startIdx = i + 1;
                            continue;
                        }
                    }

                    //process datagram
                    if (buffer.Length - i >= 2) //at least start byte + length
                    {
                        // The length byte counts the bytes after it up to the CRC16, so a frame
                        // with length L at index i needs at least i + L + 2 buffered bytes before
                        // any branch is tried.
                        byte dtgLength = buffer[i + 1];
                        if (buffer.Length >= i + dtgLength + 1 + 1) //+ 1 because length is tot length of data without crc16
                        {

                            //datagram with IE_DD or datagram with IE_DTG + IE_DD
                            if (dtgLength >= 10)
                            {
                                // With a length of at least 10, the header may hold IE_DTG at
                                // offset 2 and IE_DD at offset 7. The DD length byte is then at
                                // offset 9 and its stored CRC16 at offsets 10 and 11, and that
                                // CRC16 is compared with CRC16 computed over the parsed datagram's
                                // Data.
                                if (buffer[i + 2] == smplDTG.IE_I && buffer[i + 3] == smplDTG.IE_L &&
                                    buffer[i + 7] == smplDD.IE_I && buffer[i + 8] == smplDD.IE_L)
                                {
                                    //DTG and DD
                                    byte ddLength = buffer[i + 9];
                                    ushort ddsCRC16 = BitConverter.ToUInt16(buffer, i + 10); //CRC16 written inside datagram

                                    // A frame whose DD part is not yet fully buffered is left for
                                    // a later call; continue also bypasses the unidatagram check
                                    // for this candidate.
                                    if (buffer.Length < i + ddLength + dtgLength + 2) //+2 for CRC16
                                        continue;

                                    Datagram dtg = new Datagram(new DatagramHeaderStream(null));
                                    // The frame spans 2 + header length + DD length bytes. For
                                    // example, at i = 0 with a header length of 12 and a DD length
                                    // of 20, it covers bytes 0 to 33, startIdx becomes 33 and the
                                    // caller drops 34 bytes.
                                    bool parseSucc = dtg.InitBinary(new MemoryStream(buffer.SubArray(i, 2 + dtgLength + ddLength)));

                                    ushort ddcrc16 = SmartGasHelpers.CalculateCRC16(dtg.Data); //CRC16 calculated for DD
                                    if (parseSucc && ddcrc16 == ddsCRC16)
                                    {
                                        startIdx = i + dtgLength + 1 + ddLength;
                                        i = startIdx;
                                        //interpret datagram;
                                        out0.Add(dtg);
                                        continue;
                                    }
                                    else
                                    {
                                        // A failed parse or a CRC mismatch is only logged; the
                                        // candidate then falls through to the unidatagram check
                                        // below.
                                        logger.Info(String.Format("Niezgodne CRC16 w elemencie DD, wpisane: {0}, obliczone: {1}", ddsCRC16, ddcrc16));
                                    }
                                }
                                else if (buffer[i + 2] == smplDD.IE_I && buffer[i + 3] == smplDD.IE_L)
                                {
                                    //datagram with DD, convert to DTG
                                    byte ddLength = buffer[i + 4];
                                    // In the DD-only layout, IE_DD sits right after the length
                                    // byte, so its length byte is at offset 4 and its stored CRC16
                                    // at offsets 5 and 6. The length check, frame span and
                                    // startIdx follow the same rules as the branch above.
                                    ushort ddsCRC16 = BitConverter.ToUInt16(buffer, i + 5); //CRC16 written inside datagram

                                    if (buffer.Length < i + ddLength + dtgLength + 2) //+2 for CRC16
                                        continue;

                                    Datagram dtg = new Datagram(new DatagramHeaderStream(null));
                                    bool parseSucc = dtg.InitBinary(new MemoryStream(buffer.SubArray(i, 2 + dtgLength + ddLength)));

                                    ushort ddcrc16 = SmartGasHelpers.CalculateCRC16(dtg.Data); //CRC16 calculated for DD
                                    if (parseSucc && ddcrc16 == ddsCRC16)
                                    {
                                        startIdx = i + dtgLength + 1 + ddLength;
                                        i = startIdx;
                                        //interpret datagram;
                                        out0.Add(dtg);
                                        continue;
                                    }
                                    else
                                    {
                                        logger.Info(String.Format("Niezgodne CRC16 w elemencie DD, wpisane: {0}, obliczone: {1}", ddsCRC16, ddcrc16));
                                    }
                                }
                            }

                            //datagram recognized by unidatagram following the header
                            if (buffer.Length >= i + dtgLength + 5) //start, header, state, unidatagram length
                            {
                                // After a header of length L come one byte at offset L + 2, a
                                // two-byte unidatagram length at L + 3 read in machine byte order,
                                // the unidatagram bytes from L + 5, and their CRC16 right after
                                // them.
                                ushort uniLength = BitConverter.ToUInt16(buffer, i + dtgLength + 3);
                                if (buffer.Length >= i + dtgLength + uniLength + 7) //+2 for CRC16
                                {
                                    ushort uniCRC16 = BitConverter.ToUInt16(buffer, i + dtgLength + uniLength + 5); //CRC16 written inside unidatagram
                                    // The CRC16 covers the byte at L + 2, the length field and the
                                    // unidatagram bytes, which is uniLength + 3 bytes. Example: i
                                    // = 0, L = 4 and uniLength = 10 give a CRC16 over bytes 6 to
                                    // 18, a stored CRC16 at bytes 19 and 20, a 21-byte frame and
                                    // startIdx 20.
                                    ushort uniCRC16Calc = SmartGasHelpers.CalculateCRC16(buffer.SubArray(i + dtgLength + 2, uniLength + 3));
                                    if (uniCRC16 == uniCRC16Calc)
                                    {
                                        Datagram dtg = new Datagram(new DatagramHeaderStream(null));
                                        if (dtg.InitBinary(new MemoryStream(buffer.SubArray(i, dtgLength + uniLength + 7))))
                                        {
                                            startIdx = i + dtgLength + uniLength + 6;
                                            i = startIdx;
                                            out0.Add(dtg);
                                            // A frame accepted this way is returned in every case;
                                            // these log lines only record what its parsed header
                                            // contained.
                                            if (dtg.Header != null && dtg.Header.DTG != null && dtg.Header.Details == null)
                                                logger.Log(LogLevel.Info, "Brak elementu IE_DD, przy obecnym elemencie IE_DTG");
                                            else if (dtg.Header != null && dtg.Header.Details != null)
                                                logger.Log(LogLevel.Info, "Datagram rozpoznany na podstawie unidatagramu, pole IE_DD (zła długość lub złe CRC16) zawiera błędy");
                                        }
                                    }
                                    else
                                    {
                                        logger.Log(LogLevel.Info, String.Format("Niezgodne CRC16 w unidatagramie, wpisane: {0}, obliczone: {1}", uniCRC16, uniCRC16Calc));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            idx = startIdx;
            // A null result means nothing was consumed. An empty array means only skipped start
            // bytes were consumed, which still makes the caller drop bytes.
            if (idx > 0 && out0.Count == 0) {
                return new IDatagram[] { };
            }
            if (out0.Count > 0)
                return out0.ToArray();
            else
                return null;
        }


        /// <summary>
        /// The datagram's binary form is logged as one hex string without separators before
        /// DatagramReceived is raised, so the log line comes before any handler work.
        /// </summary>
        protected void OnDatagramReceived(IDatagram datagram, DateTime time)
        {
            logger.Log(LogLevel.Info, String.Format("Otrzymano datagram: {0}", BitConverter.ToString(datagram.GetBinary()).Replace("-","")));

            DatagramReceived?.Invoke(this, new DatagramArgs(Dir.Received, datagram, time));
        }

        public event EventHandler<DatagramArgs> DatagramReceived;

        /// <summary>
        /// Detaches from the channel before disposing it, so no further chunks reach this object.
        /// The channel must implement IDisposable for the cast to succeed.
        /// </summary>
        public void Dispose()
        {
            if (comm != null)
            {
                comm.DataReceived -= commChannel_DataReceived;
                ((IDisposable)comm).Dispose();
            }
        }

        public override string ToString()
        {
            return $"comm: {comm.ToString()} ";
        }
    }
}
