/*
 * Immutable event data for SMSReceived: storage index, storage name and parsed message; messages
 * delivered directly after +CMT: carry index 0 and empty storage.
 */
using System;

namespace SmartGas.DatagramLayer.ModemSenderReceiver.SMS
{
    public class SMSArgs : EventArgs
    {
        public SMSArgs(int idx, string storage, GsmLink.SmsMessage sms)
        {
            this.Idx = idx;
            this.Storage = storage;
            this.SMS = sms;
        }

        public string Storage
        {
            get;
            private set;
        }

        public int Idx
        {
            get;
            private set;
        }
        public GsmLink.SmsMessage SMS
        {
            get;
            private set;
        }
    }
}
