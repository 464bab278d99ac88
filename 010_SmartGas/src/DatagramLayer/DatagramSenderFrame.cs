using EvmeLix;
using SmartGas.DatagramLayer.Datagrams;
using NLog;
using System;
using System.Runtime.Remoting.Messaging;
using System.Timers;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Sends each datagram wrapped in a smart frame. Unlike DatagramSender, there is no minimum gap
    /// between writes.
    /// </summary>
    public class DatagramSenderFrame : IDatagramSender
    {
        /// <summary>
        /// Low level communication channel
        /// </summary>
        private IDataTransfer comm;

        private ISmartFrame smartFrame;
        /// <summary>
        /// Constructor of the object
        /// </summary>
        /// <param name="commChannel">communication channel</param>
        /// <param name="sf">smart frame builder</param>
        public DatagramSenderFrame(IDataTransfer commChannel, ISmartFrame sf)
        {
            comm = commChannel;
            smartFrame = sf;
        }


        /// <summary>
        /// Sends data to receiver
        /// Fires DatagramSent if Send operation succeeded 
        /// </summary>
        /// <param name="datagram">datagram that should be sent</param>
        public void Send(IDatagram datagram)
        {
            comm.Write(smartFrame.PreapareSmartFrame(datagram));
           // The event fires right after Write returns; any exception from Write propagates and
           // suppresses it.
           OnDatagramSent(datagram, DateTime.Now);
        }

        /// <summary>
        /// Fires when datagram information is successfully written
        /// </summary>
        public event EventHandler<DatagramArgs> DatagramSent;

        /// <summary>
        /// Fires an event about datagram sending to all event subscribers
        /// </summary>
        /// <param name="datagram">datagram information</param>
        /// <param name="time">datagram sending timestamp</param>
        protected void OnDatagramSent(IDatagram datagram, DateTime time)
        {
            EventHandler< DatagramArgs> ev = DatagramSent;
            if (ev != null)
                ev(this, new DatagramArgs(Dir.Sent, datagram, time));
       
        }

        /// <summary>
        /// Disposes unmanaged resources of the class
        /// </summary>
        public void Dispose()
        {
            comm.Dispose();
        }

    }
}
