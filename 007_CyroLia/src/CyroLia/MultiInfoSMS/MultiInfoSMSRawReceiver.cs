/*
 * Polls the SMS gateway on a thread-pool thread and raises each incoming message, unparsed, as
 * SMSReceived before confirming it with the gateway. The constructor only prepares the web service
 * with a client certificate; Start and Stop control the loop through the shared stopEv and IsBusy.
 * A message is confirmed only after every handler returns, so an exception from a handler or from
 * parsing the enqueue date leaves it unconfirmed and sends the loop into its pause.
 */
using System;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using NLog;
using CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1;

// Odbior SMSow typu Binarnego
namespace CyroLia.MultiInfoSMS
{
    public class MultiInfoSMSRawReceiver : ISMSReceiverDevice, IDisposable
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected HttpSoapApi50WebService multinfoService;
        protected string login;
        protected string pass;
        protected int serviceID;
        /// <summary>
        /// Milliseconds: the read timeout given to GetSms and also the pause after a failed read.
        /// </summary>
        protected int timeout;
        protected bool deleteSms;

        private ManualResetEvent stopEv = new ManualResetEvent(false);

        public MultiInfoSMSRawReceiver(string user, string password, int servID, byte[] certData, string certPass,
            bool deleteContent, int smsReadingTimeout = 10000)
        {
            multinfoService = new HttpSoapApi50WebService();
            // Ustaw certyfikat polaczenia
            // Loaded in the constructor: Mono has no Import on a certificate already made.
            var cert = new X509Certificate2(certData, certPass, X509KeyStorageFlags.PersistKeySet);
            multinfoService.ClientCertificates.Add(cert);

            deleteSms = deleteContent;
            login = user;
            pass = password;
            serviceID = servID;
            timeout = smsReadingTimeout;
        }

        #region ISMSReceiverDevice Members

        public void Start()
        {
            // Start while IsBusy is true queues no further loop.
            if (!IsBusy)
            {
                IsBusy = true;
                // Wbija na watek odczytujacy wiadomosci SMS
                stopEv.Reset();
                ThreadPool.QueueUserWorkItem(w =>
                {
                    // Checked before every read, so a stop is seen after a failed read too (gateway gone).
                    while (!stopEv.WaitOne(0))
                    {
                        try
                        {
                            var sMS = multinfoService.GetSms(login, pass, serviceID, timeout, true, false);
                            if (sMS != null)
                            {
                                OnSMSReceived(sMS);
                                multinfoService.ConfirmSms(login, pass, sMS.Id, deleteSms);
                            }
                        }
                        catch (Exception e)
                        {
                            logger.Error(e.Message);
                            // Pauses one read timeout before retrying, but leaves at once if Stop
                            // is signalled meanwhile.
                            if (stopEv.WaitOne(timeout))
                                break;
                        }
                        if (stopEv.WaitOne(1))
                            break;
                    }
                });
            }
        }

        public void Stop()
        {
            try
            {
                // Abort cancels a request in progress so a waiting GetSms ends early; any error
                // from it is only logged and stopEv is still set.
                multinfoService.Abort();
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
            }
            stopEv.Set();
            IsBusy = false;
        }

        public bool IsBusy
        {
            get;
            set;
        }

        public event EventHandler<SMSInArg> SMSReceived;
        protected void OnSMSReceived(ApiSmsIn sms)
        {
            var h = SMSReceived;
            if (h != null)
                h(this, new SMSInArg(sms.Originator, sms.Destination, sms.DataType == 2,
                    DateTime.ParseExact(sms.EnqueueDate, "yyMMddHHmmssffff", CultureInfo.InvariantCulture),
                    sms.Data, 0, sms.Id));
        }
        #endregion

        public void Dispose()
        {
            Stop();
            // Stop runs first so the loop is told to end before the service is disposed.
            multinfoService.Dispose();
        }

        public override string ToString()
        {
            return $"PhoneNr: {deleteSms} Login: {login} mutliIngoService: {multinfoService} Pass: {pass} ServiceId: {serviceID} StopEv: {stopEv} timeout: {timeout}";
        }
    }
}
