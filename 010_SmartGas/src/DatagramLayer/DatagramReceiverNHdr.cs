using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Helpers;
using EvmeLix;
using System.IO;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Memory stream for datagrams reading. It synchronized access and parses datagrams from buffer. Datagram needs to be preceeded by binary unidatagram with 0, so datagram with unihdr is 0xFD
    /// </summary>
    public class DatagramReceiverNHdr : IDatagramReceiver
    {

        IDataTransfer comm = null;
        List<byte> buffer = new List<byte>();
        object lockObj = new Object();

        /// <summary>
        /// The receiver subscribes on construction, and Dispose both unsubscribes and disposes the
        /// channel, so the receiver owns the channel passed in.
        /// </summary>
        public DatagramReceiverNHdr(IDataTransfer commChannel)
        {
            this.comm = commChannel;
            commChannel.DataReceived += commChannel_DataReceived;
        }

        private void commChannel_DataReceived(object sender, DataArg e)
        {
            // Bytes accumulate across events because a frame may arrive split over several reads.
            // Each event rescans the whole buffer from the start.
            buffer.AddRange(e.Data);
            int idx;
            var sth = Find(buffer.ToArray(), out idx);
            if (sth != null) {
                foreach (var h in sth) {
                    OnDatagramReceived(h, DateTime.Now); 
                }
                // idx is the index of the last byte of the last accepted frame, so idx + 1 bytes
                // are removed. When nothing is found, nothing is removed and the bytes wait for
                // more data.
                buffer.RemoveRange(0, idx + 1);
            }

        }
        /// <summary>
        /// Datagram 0xFD jest poprzedzony bajtem 0x00 oraz Unidatagramem.
        /// </summary>
        /// <param name="buffer">Wektor bajtów w którym poszukiwany jest datagram.</param>
        /// <param name="idx">Przesuniecie od pozycji w wektorze wejściowym do pierwszego spośród odnalezionych datagramów. Gdy nie odnaleziono żadnych, to 0.</param>
        /// <returns></returns>
        public  IDatagram[] Find(byte[] buffer, out int idx)
        {
            int startIdx = 0;
            List<IDatagram> out0 = new List<IDatagram>();

            for (int i = 0; i < buffer.Length; i++)
            {
                // Frame layout: the 0x00 marker, one byte, a 2-byte length at i+2 in host byte
                // order, dtgLength payload bytes, then a 2-byte CRC16. The whole frame is 6 +
                // dtgLength bytes.
                if (buffer[i] == 0x00 && buffer.Length >= i + 5) {
                    ushort dtgLength = BitConverter.ToUInt16(buffer, i + 2);
                    if (buffer.Length >= i + 4 + dtgLength + 2) {
                        ushort sts = BitConverter.ToUInt16(buffer, i + 2 + 2 + dtgLength);
                        // The CRC covers 3 + dtgLength bytes from i+1, which excludes the marker
                        // and the CRC itself. With dtgLength 10, that is bytes i+1..i+13, and the
                        // CRC sits at i+14..i+15.
                        byte[] toCRC16 = buffer.Skip(i + 1).Take(3 + dtgLength).ToArray();
                        ushort crc16 = SmartGasHelpers.CalculateCRC16(toCRC16);
                        if (sts == crc16) {
                            Datagram dtg = new Datagram();
                            if (dtg.InitBinary(new MemoryStream(new List<byte>(buffer).GetRange(i, 4+dtgLength+2).ToArray())))
                            {
                                // startIdx is the last byte of the frame (i + 5 + dtgLength), and
                                // the loop's i++ resumes on the next byte. With i 0 and dtgLength
                                // 10, startIdx is 15 and scanning resumes at 16.
                                startIdx = i + 1 + 2 + dtgLength + 2;
                                i = startIdx;
                                //interpret datagram;
                                out0.Add(dtg);
                            }
                        }                 
                    }
                }
            }
            // idx stays 0 when nothing is found. The caller reads it only when the result is
            // non-null.
            idx = startIdx;
            if (out0.Count > 0)
                return out0.ToArray();
            else
                return null; 
        }

        protected void OnDatagramReceived(IDatagram datagram, DateTime time)
        {
            DatagramReceived?.Invoke(this, new DatagramArgs(Dir.Received, datagram, time));
        }
       
        public event EventHandler<DatagramArgs> DatagramReceived;

        public void Dispose()
        {
            comm.DataReceived -= commChannel_DataReceived;
            ((IDisposable)comm).Dispose();
        }

        public override string ToString()
        {
            return $"COM: {comm.ToString()} ";
        }
    }
}
