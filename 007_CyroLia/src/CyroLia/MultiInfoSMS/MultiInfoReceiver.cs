using CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1;

using System;
using System.IO;
using System.Threading;

using NLog;

using EvmeLix;
using SmartGas.Common;
using SmartGas.DatagramLayer.Datagrams;

// Odbior SMSow typu Binarnego
namespace CyroLia.MultiInfoSMS
{
    /// <summary>
    /// Polls the gateway on a pool thread from construction on. Only messages whose originator
    /// equals the configured phone become datagrams.
    /// </summary>
    public class MultiInfoReceiver : IDatagramReceiver, IDisposable
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected HttpSoapApi50WebService multinfoService;
        protected string login;
        protected string pass;
        protected int serviceID;
        protected string phone;
        protected int timeout;
        protected bool deleteSMS;

        private ManualResetEvent stopEv = new ManualResetEvent(false);

        public MultiInfoReceiver(HttpSoapApi50WebService smsService, string user, string password,
            int servID, string phoneNbr, bool deleteContent, int smsReadingTimeout = 1000)
        {
            deleteSMS = deleteContent;
            login = user;
            pass = password;
            multinfoService = smsService;
            serviceID = servID;
            phone = phoneNbr;
            timeout = smsReadingTimeout;

            // Polling starts here, so handlers attached after construction miss any datagram
            // raised before they subscribe.
            Work();
        }

        protected void Work()
        {
            // Wbija na watek odczytujacy wiadomosci SMS
            stopEv.Reset();
            ThreadPool.QueueUserWorkItem(w =>
            {
                // Checked before every read, so a stop is seen after a failed read too (gateway gone).
                while (!stopEv.WaitOne(0))
                {
                    try
                    {
                        // timeout (1000 by default) goes to the gateway read call. A null result
                        // produces no datagram.
                        ApiSmsIn sMS = multinfoService.GetSms(login, pass, serviceID, timeout, true, false);
                        // Messages from other originators are neither raised nor confirmed here.
                        // The comparison is exact, so a '+' on one side only does not match.
                        if (sMS != null && phone == sMS.Originator)
                        {
                            using (var stream = new MemoryStream(sMS.Data.GetStringToBytes()))
                            {
                                IDatagram datagram = new Datagram();
                                // Data that InitBinary rejects raises no event but is still
                                // confirmed below.
                                if (datagram.InitBinary(stream))
                                    OnDatagramReceived(datagram);
                            }
                            // deleteSMS decides whether confirming also removes the message from
                            // the gateway store.
                            multinfoService.ConfirmSms(login, pass, sMS.Id, deleteSMS);
                        }
                    }
                    catch (System.Runtime.Remoting.RemotingException re)
                    {
                        logger.Error($"Otrzymano nie poprawne Dane: {re.Message}\nStack Trace: {re.StackTrace}");
                        if (stopEv.WaitOne(timeout))
                            break;
                    }
                    catch (Exception e)
                    {
                        // Any failure is logged and polling goes on with the next read after a pause.
                        logger.Error(e.Message);
                        if (stopEv.WaitOne(timeout))
                            break;
                    }
                    // Stop is seen after each read, returned or failed, so the loop can run for
                    // up to one read timeout after Stop.
                    if (stopEv.WaitOne(1))
                        break;
                }
            });
        }

        /// <summary>
        /// Only signals the loop. The thread ends at its next stop check.
        /// </summary>
        protected void Stop()
        {
            stopEv.Set();
        }

        /// <summary>
        /// Kiedy zostanie odebrany datagram, zdarzenie zostanie wywolane
        /// </summary>
        public event EventHandler<DatagramArgs> DatagramReceived;

        /// <summary>
        /// Wyzwolenie zdarzenia DatagramReceived
        /// </summary>
        /// <param name="datagram">Tresc datagramu</param>
        protected void OnDatagramReceived(IDatagram datagram)
        {
            var h = DatagramReceived;
            if (h != null)
                h(this, new DatagramArgs(Dir.Received, datagram, DateTime.Now));
        }

        public void Dispose()
        {
            Stop();
        }

        public override string ToString()
        {
            return $"PhoneNr: {deleteSMS} Login: {login} mutliIngoService: {multinfoService} Pass: {pass} Phone: {phone} ServiceId: {serviceID} StopEv: {stopEv} timeout: {timeout}";
        }
    }
}
