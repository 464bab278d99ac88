using EvmeLix;
using NLog;
using SmartGas.Common;
using SmartGas.DatagramLayer.Datagrams;
using System;
using System.IO;

// Odebranie SMSa
namespace CyroLia.MultiInfoSMS
{
    /// <summary>
    /// Turns messages from any ISMSReceiverDevice into datagrams, filtered by the binary flag and
    /// by sender.
    /// </summary>
    public class SMSDatagramReceiver : IDatagramReceiver, IDisposable
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        // Modem do którego bêd¹ przychodzi³y SMSy
        private ISMSReceiverDevice m_Modem;

        // Numer telefonu od którego przychodz¹ SMSy
        public string PhoneNbr { get; set; }

        // Czy odczytujemy tylko binarne SMSy
        public bool OnlyBinary { get; set; }

        // Tworzy Odbiornik SMS Datagramow
        public SMSDatagramReceiver(ISMSReceiverDevice modem, string phoneNbr = null, bool onlyBinarySMSes = true)
        {
            PhoneNbr = phoneNbr;
            OnlyBinary = onlyBinarySMSes;
            m_Modem = modem;
            m_Modem.SMSReceived += M_Modem_SMSReceived;
        }

        /// <summary>
        /// Odbiera SMSa
        /// </summary>
        /// <param name="sender">Modem SMSowy</param>
        /// <param name="e">Argumenty od Modemu SMSowego</param>
        private void M_Modem_SMSReceived(object sender, SMSInArg e)
        {
            try
            {
                // Text messages are dropped while OnlyBinary is true, which is the default.
                if (OnlyBinary && !e.IsBinary)
                    return;
                // A null or empty PhoneNbr accepts every sender. Otherwise both numbers are
                // compared with every '+' removed, so "+123" matches "123". A null Originator
                // throws and is logged below.
                if (string.IsNullOrEmpty(PhoneNbr) || PhoneNbr.Replace("+", "") == e.Originator.Replace("+", ""))
                {
                    IDatagram datagram = new Datagram();
                    using (var stream = new MemoryStream(e.Data.GetStringToBytes()))
                    {
                        // The event carries the device's TimeStamp for the message, not the local
                        // time of receipt. Only a datagram that parses is passed on.
                        if (datagram.InitBinary(stream))
                            OnDatagramReceived(datagram, e.TimeStamp);
                    }
                }
            }
            catch (System.Runtime.Remoting.RemotingException re)
            {
                logger.Error($"Otrzymano nie poprawne Dane: {re.Message}\nStack Trace: {re.StackTrace}");
            }
            catch (Exception ex)
            {
                // Failures are logged and never passed back to the device that raised the message.
                logger.Error($"{ex.Message}\nStack Trace: { ex.StackTrace}");
            }
        }

        // wyzwalacz eventu
        protected void OnDatagramReceived(IDatagram datagram, DateTime time)
        {
            var h = DatagramReceived;
            if (h != null)
                h(this, new DatagramArgs(Dir.Received, datagram, time));
        }

        public event EventHandler<DatagramArgs> DatagramReceived;

        public void Dispose()
        {
            // Only detaches. The device itself is neither stopped nor disposed here.
            m_Modem.SMSReceived -= M_Modem_SMSReceived;
        }

        public override string ToString()
        {
            return $"PhoneNr: {PhoneNbr} OnlyBinary: {OnlyBinary.ToString()} m_Modem: {m_Modem.ToString()}";
        }
    }
}
