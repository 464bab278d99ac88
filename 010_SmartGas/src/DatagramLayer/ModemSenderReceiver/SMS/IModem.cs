/*
 * Wraps a modem for SMS: Init prepares it, SendSMS returns success as a bool, and SMSReceived
 * reports incoming messages.
 */
using System;
using GsmLink;

namespace SmartGas.DatagramLayer.ModemSenderReceiver.SMS
{
    public interface IModem : IDisposable
    {
        event EventHandler<SMSArgs> SMSReceived;
        bool SendSMS(SmsMessage sms);
        void Init();
    }
}
