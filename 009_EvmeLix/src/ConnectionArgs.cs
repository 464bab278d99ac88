/*
 * Event arguments for a connection change, carrying the new state and the local time they were
 * created.
 */
using System;

namespace EvmeLix
{
    public class ConnectionArgs : EventArgs
    {
        internal ConnectionArgs(bool isConnected)
        {
            IsConnected = isConnected;
            this.TimeStamp = DateTime.Now;
        }

        public bool IsConnected { get; private set; }

        public DateTimeOffset TimeStamp { get; private set; }
    }
}
