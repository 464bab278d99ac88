/*
 * Base for objects built on a channel. IsConnected is read from the channel's IsOpen. Connect and
 * Disconnect open or close the channel, then raise ConnectedStateChanged and an IsConnected
 * property change.
 */
using System;

namespace EvmeLix
{
    public abstract class ConnectableBase : NotificationBase, IConnectable
    {
        protected ICommunication m_Connection;
        public ICommunication Comm { get { return m_Connection; } }
        protected ConnectableBase(ICommunication comm)
        {
            m_Connection = comm;
        }

        public bool IsConnected
        {
            get { return m_Connection.IsOpen; }
        }

        public virtual void Connect()
        {
            // The connected event reports the state read after opening; IsConnected reads the real state.
            m_Connection.Open();
            OnConnectedStateChanged(m_Connection.IsOpen);
            OnPropertyChanged("IsConnected");
        }

        public virtual void Disconnect()
        {
            // This reports false without checking the channel's state after closing.
            m_Connection.Close();
            OnConnectedStateChanged(false);
            OnPropertyChanged("IsConnected");
        }

        protected virtual void OnConnectedStateChanged(bool isConnected)
        {
            EventHandler<ConnectionArgs> handler = ConnectedStateChanged;
            if (handler != null)
            {
                handler(this, new ConnectionArgs(isConnected));
            }
        }
        public event EventHandler<ConnectionArgs> ConnectedStateChanged;

        /// <summary>
        /// Disposing this object also disposes the channel passed to the constructor.
        /// </summary>
        public virtual void Dispose()
        {
            m_Connection.Dispose();
        }
    }
}
