using System;

namespace CyroLia.MultiInfoSMS
{
    /// <summary>
    /// One received SMS; Data holds the content as the gateway gives it (hex for binary messages).
    /// </summary>
    public class SMSInArg : EventArgs
    {
        public SMSInArg(string originator, string destination, bool isBinary, DateTime timeStamp, string data, int pid, long id)
        {
            Originator = originator;
            Destination = destination;
            IsBinary = isBinary;
            TimeStamp = timeStamp;
            Data = data;
            Pid = pid;
            Id = id;
        }

        public string Originator { get; private set; }
        public string Destination { get; private set; }
        public bool IsBinary { get; private set; }
        public DateTime TimeStamp { get; private set; }
        public string Data { get; private set; }
        public int Pid { get; private set; }
        /// <summary>Id in the gateway, or in the repository once saved there</summary>
        public long Id { get; private set; }
    }
}
