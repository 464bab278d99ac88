using EvmeLix;
using EvmeLix.GazModem;
using SmartGas.DatagramLayer.Datagrams;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Receives datagrams from a byte stream framed by ISmartFrame. Bytes are buffered across
    /// DataReceived calls until whole frames can be found.
    /// </summary>
    public class DatagramReceiverFrame : IDatagramReceiver
    {
        /// <summary>
        /// Low level communication channel
        /// </summary>
        private IDataTransfer comm;

        private ISmartFrame smartFrame;

        /// <summary>
        /// Holds bytes not yet consumed by a complete frame, including a partial frame whose
        /// remaining bytes are still to arrive.
        /// </summary>
        private List<byte> buffer = new List<byte>();
        private object lockObj = new object();

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="commChannel">communication channel</param>
        /// <param name="sf">smart frame parser</param>
        public DatagramReceiverFrame(IDataTransfer commChannel,ISmartFrame sf)
        {
            smartFrame = sf;
            comm = commChannel;
            commChannel.DataReceived += commChannel_DataReceived;
        }


        /// <summary>
        /// Parses received data
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">received data</param>
        private void commChannel_DataReceived(object sender, DataArg e)
        {
            // lockObj is never taken, so this relies on DataReceived not being raised
            // concurrently.
            buffer.AddRange(e.Data);
            int idx;
            // idx is the offset just past the last complete frame found; bytes before it have been
            // consumed.
            var datagrams = smartFrame.Find(buffer.ToArray(), out idx);
            if (datagrams != null)
            {
                foreach (var d in datagrams)
                {
                    OnDatagramReceived(d, DateTime.Now);
                }
                // Only consumed bytes are removed, so a trailing partial frame stays in the buffer
                // for the next call. When nothing is found, the buffer keeps everything.
                buffer.RemoveRange(0, idx);
            }
        }

        /// <summary>
        /// Fires when new datagram is received and parsed 
        /// </summary>
        public event EventHandler<DatagramArgs> DatagramReceived;

        /// <summary>
        /// Fires datagram received to subscribers
        /// </summary>
        /// <param name="datagram">datagram data</param>
        /// <param name="time">datagram received timestamp</param>
        protected void OnDatagramReceived(IDatagram datagram, DateTime time)
        {
            EventHandler < DatagramArgs> ev = DatagramReceived;
            if (ev != null)
                ev(this, new DatagramArgs(Dir.Received, datagram, time));
          
        }

        /// <summary>
        /// IDisposable interface implementation 
        /// </summary>
        public void Dispose()
        {
            // The handler is detached before the channel is disposed, so no callback arrives on a
            // disposed receiver.
            comm.DataReceived -= commChannel_DataReceived;
            comm.Dispose();
        }


        /// <summary>
        /// ToString method of the class
        /// </summary>
        /// <returns>returns short info about the object</returns>
        public override string ToString()
        {
            return String.Format("COM: {0} ", comm.ToString());
        }

    }
}
