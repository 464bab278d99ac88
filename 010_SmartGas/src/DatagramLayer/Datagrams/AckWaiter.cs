using System;
using System.Collections.Generic;
using NLog;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Receives Ack datagrams and invokes specific, previously registered callback methods
    /// </summary>
    public class AckWaiter : IAckWaiter
    {
        /// <summary>
        /// Object that is used to receive datagrams
        /// </summary>
        private IDatagramReceiver dtgReceiver;

        /// <summary>
        /// Container that saves registered methods for datagram reference numbers, when ack is received
        /// it allows to find the method to call
        /// key: datagram reference number
        /// value: datagram number(since ack may only have one datagram reference number), exception:may contain Timeout exception
        /// </summary>

        protected Dictionary<byte,Action<byte,Exception>> waitForAcked = new Dictionary<byte, Action<byte,Exception>>();

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="rec">IDatagramReceiver object</param>
        public AckWaiter(IDatagramReceiver rec)
        {
            dtgReceiver = rec;
            if(dtgReceiver!=null)
            dtgReceiver.DatagramReceived += dtgReceiver_DatagramReceived;
        }

        /// <summary>
        /// Callback method that's called when receiver receives datagram
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">event args</param>
        private void dtgReceiver_DatagramReceived(object sender, DatagramArgs e)
        {
            // Only ack datagrams (empty data with AR set) for a registered REF are handled; all
            // others are ignored.
            if (e.Datagram.IsAck && waitForAcked.ContainsKey(e.Datagram.Header.DTG.REF) )
            {
                logger.Log(LogLevel.Info, string.Format("Otrzymano potwierdzenie datagramu DTG:{0}", e.Datagram.Header.DTG.ToString()));
                // The callback runs on the receiver's event thread with a null exception. The
                // entry is removed afterwards, so each registration fires at most once.
                waitForAcked[e.Datagram.Header.DTG.REF].Invoke(e.Datagram.Header.DTG.NR, null);
                waitForAcked.Remove(e.Datagram.Header.DTG.REF);
            }
        }

        /// <summary>
        /// Registers object for receiving ack datagrams
        /// </summary>
        /// <param name="dtgRef">Datagram reference number</param>
        /// <param name="acked">ack callback method</param>
        public void WaitForAck(byte dtgRef, Action<byte,Exception> acked)
        {
            logger.Log(LogLevel.Info, string.Format("Oczekiwanie na potwierdzenie dla DTG_REF={0}",dtgRef));
            // An earlier waiter for the same REF is dropped without its callback ever being
            // called.
            if (waitForAcked.ContainsKey(dtgRef))
            {
                waitForAcked.Remove(dtgRef);
            }
            waitForAcked.Add(dtgRef, acked);
        }

        /// <summary>
        /// Disposes unmanaged resources
        /// </summary>
        public void Dispose()
        {
            if(dtgReceiver!=null)
            dtgReceiver.DatagramReceived -= dtgReceiver_DatagramReceived;
        }

        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
    }
}
