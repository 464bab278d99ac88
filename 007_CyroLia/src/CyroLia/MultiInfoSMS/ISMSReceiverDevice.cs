using System;

namespace CyroLia.MultiInfoSMS
{
    /// <summary>
    /// A source of incoming SMS (gateway, modem, store) that works between Start and Stop.
    /// </summary>
    public interface ISMSReceiverDevice
    {
        void Start();
        void Stop();
        bool IsBusy { get; }
        event EventHandler<SMSInArg> SMSReceived;
    }
}
