using EvmeLix;
using SmartGas.DatagramLayer.Datagrams;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Datagram receiver class
    /// </summary>
    public class DatagramReceiver : IDatagramReceiver
    {
        /// <summary>
        /// Clears data buffer
        /// </summary>
        public void ClearBuffer()
        {
            // Clearing the buffer and stopping the timer together under the lock stops a pending
            // timeout from parsing cleared data.
            lock(lockObj)
            {
                buffer.Clear();
                tm.Stop();
            }
        }
        /// <summary>
        /// Low level communication channel
        /// </summary>
        private IDataTransfer comm;

        /// <summary>
        /// Collects all bytes of one datagram. A datagram ends when no data arrives for the silent
        /// time.
        /// </summary>
        private List<byte> buffer = new List<byte>();
        private object lockObj = new object();

        /// <summary>
        /// Timer that detects the end of a datagram
        /// </summary>
        private System.Timers.Timer tm;

        /// <summary>
        /// Time between datagrams
        /// </summary>
        private TimeSpan silentTime;

        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="commChannel">communication channel</param>
        /// <param name="silentBetweenDatagrams">silent time between datagrams</param>
        public DatagramReceiver(IDataTransfer commChannel, TimeSpan silentBetweenDatagrams)
        {
            silentTime = silentBetweenDatagrams;
            comm = commChannel;
            commChannel.DataReceived += commChannel_DataReceived;
            // A single-shot timer is restarted on every chunk, so it fires only after a full
            // silent period with no incoming data.
            tm = new System.Timers.Timer(silentTime.TotalMilliseconds);
            tm.Elapsed += tm_Elapsed;
            tm.AutoReset = false;
        }

        /// <summary>
        /// Handles end of datagram receiving timer
        /// </summary>
        private void tm_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (lockObj)
            {
                // Restarted by DataReceived while this tick waited for the lock: the datagram this
                // tick ended was already passed on there.
                if (tm.Enabled)
                    return;
                ParseBuffer();
            }
        }

        /// <summary>
        /// Passes the buffer on as one datagram and clears it; called with lockObj held.
        /// </summary>
        private void ParseBuffer()
        {
            if (buffer.Count > 0)
            {
                try
                {
                    IDatagram dtg = new Datagram();
                    using (MemoryStream memStr = new MemoryStream(buffer.ToArray()))
                    {
                        if (dtg.InitBinary(memStr))
                            OnDatagramReceived(dtg, DateTime.Now);
                    }
                }
                catch(Exception ex)
                {
                    // A failed parse or an exception from a subscriber is logged and swallowed
                    // so the timer thread does not crash.
                    logger.Error(ex.Message);
                }
                finally
                {
                    // The buffer is cleared even on failure, so a corrupt datagram never mixes
                    // with the next one.
                    buffer.Clear();
                }
            }
        }


        /// <summary>
        /// Parses received data
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">received data</param>
        private void commChannel_DataReceived(object sender, DataArg e)
        {
            lock (lockObj)
            {
                // The silent time already ran out but its tick is not handled yet: the buffer is a
                // whole datagram, passed on before this chunk starts the next one.
                if (!tm.Enabled)
                    ParseBuffer();
                // Stopping and restarting restarts the silence window from this chunk.
                tm.Stop();
                buffer.AddRange(e.Data);
                tm.Start();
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
            DatagramReceived?.Invoke(this, new DatagramArgs(Dir.Received, datagram, time));
        }

        /// <summary>
        /// IDisposable interface implementation 
        /// </summary>
        public void Dispose()
        {
            // The timer is disposed first so no Elapsed event fires while the channel is being
            // torn down.
            tm.Dispose();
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
