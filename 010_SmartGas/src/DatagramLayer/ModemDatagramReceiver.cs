using SmartGas.DatagramLayer.Datagrams;
using SmartGas.DatagramLayer.ModemSenderReceiver.SMS;
using NLog;
using System;
using System.IO;

namespace SmartGas.DatagramLayer
{
    /// <summary>
    /// Datagram receiver for sms data transfer
    /// </summary>
    public class ModemDatagramReceiver : IDatagramReceiver
    {
        /// <summary>
        /// Number to which data is sent. May be an international number or null (should accept all packets)
        /// </summary>
        public string PhoneNbr { get; set; }

        /// <summary>
        /// Modem that's used to receive data
        /// </summary>

        private IModem m_Modem;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="modem">modem object</param>
        /// <param name="phoneNbr">phone number from which datagrams are accepted</param>
        public ModemDatagramReceiver(IModem modem, string phoneNbr = null)
        {
            // A null or empty number makes the receiver accept SMS from any sender; otherwise only
            // the matching sender is let through.
            PhoneNbr = phoneNbr;
            m_Modem = modem;
            // The handler stays attached to the modem until Dispose detaches it, so a receiver
            // that is never disposed keeps receiving.
            m_Modem.SMSReceived += m_Modem_SMSReceived;
        }

        /// <summary>
        /// Callback in case a new SMS is received
        /// </summary>
        private void m_Modem_SMSReceived(object sender, SMSArgs e)
        {
            // Plus signs are stripped on both sides, so "+48123" and "48123" are treated as the
            // same sender.
            if (String.IsNullOrEmpty(PhoneNbr) || PhoneNbr.Replace("+","")== e.SMS.Sender.Replace("+", ""))
            {
                IDatagram dtg = new Datagram();
                    // Only the user data without the SMS header is parsed, so the header bytes
                    // never reach the datagram parser.
                    using (MemoryStream memStr = new MemoryStream(e.SMS.UserDataWithoutHdr))
                {
                    // Only a datagram that parses successfully is passed on to subscribers.
                    if (dtg.InitBinary(memStr))
                    {
                        // The event carries the SMS timestamp rather than the local receive time.
                        OnDatagramReceived(dtg, e.SMS.TimeStamp);
                    }
                }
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
            // Only the event subscription is removed here; the modem is not disposed, so it can be
            // shared with a sender.
            m_Modem.SMSReceived -= m_Modem_SMSReceived;
        }


        /// <summary>
        /// ToString method of the class
        /// </summary>
        /// <returns>returns short info about the object</returns>
        public override string ToString()
        {
            return String.Format("Modem: {0} PhoneNbr: {1} ", m_Modem.ToString(), this.PhoneNbr);
        }
    }
}
