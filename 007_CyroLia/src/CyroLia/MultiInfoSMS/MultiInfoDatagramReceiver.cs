using EvmeLix;
using NLog;
using CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1;
using SmartGas.Common;
using SmartGas.DatagramLayer.Datagrams;
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace CyroLia.MultiInfoSMS
{
    /// <summary>
    /// Starts polling on construction and decodes every message into a datagram with its originator
    /// and enqueue time. It does not filter by phone; MultiInfoSingleReceiver does that per number.
    /// </summary>
    public class MultiInfoDatagramReceiver : IDisposable
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected HttpSoapApi50WebService multinfoService;
        protected string login;
        protected string pass;
        protected int serviceID;
        protected int timeout;
        protected bool deleteSms;

        private ManualResetEvent stopEv = new ManualResetEvent(false);

        public MultiInfoDatagramReceiver(HttpSoapApi50WebService smsService, string user, string password
            , int servID, bool deleteContent, int smsReadingTimeout = 10000)
        {
            deleteSms = deleteContent;
            login = user;
            pass = password;
            multinfoService = smsService;
            serviceID = servID;
            timeout = smsReadingTimeout;

            // Nothing is fetched before a handler subscribes, so no message is confirmed unseen.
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
                        ApiSmsIn sMS = DatagramReceived == null ? null : multinfoService.GetSms(login, pass, serviceID, timeout, true, false);
                        if (sMS != null)
                        {
                            // The inner catch handles decode, date and handler failures for one
                            // message. That message stays unconfirmed, but the stop check below
                            // still runs.
                            try
                            {
                                using (var stream = new MemoryStream(sMS.Data.GetStringToBytes()))
                                {
                                    IDatagram datagram = new Datagram();
                                    // The date must match yyMMddHHmmssffff exactly, or the inner
                                    // catch logs it and confirmation is skipped.
                                    if (datagram.InitBinary(stream))
                                        OnDatagramReceived(datagram,
                                            sMS.Originator,
                                            DateTime.ParseExact(sMS.EnqueueDate,
                                            "yyMMddHHmmssffff",
                                            CultureInfo.InvariantCulture));
                                }
                                // Also reached when InitBinary returns false, so a well-formed but
                                // unreadable payload is confirmed without being raised.
                                multinfoService.ConfirmSms(login, pass, sMS.Id, deleteSms);
                            }
                            catch (System.Runtime.Remoting.RemotingException re)
                            {
                                logger.Error($"Otrzymano nie poprawne Dane: {re.Message}\nStack Trace: {re.StackTrace}");
                            }
                            catch (Exception e)
                            {
                                logger.Error(e.Message);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed read is logged and retried after a pause.
                        logger.Error(e.Message);
                        if (stopEv.WaitOne(timeout))
                            break;
                    }
                    // Stop is seen between reads, up to one read timeout (10000 by default) late.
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
        public event EventHandler<DatagramSMSArgs> DatagramReceived;
        /// <summary>
        /// Wyzwolenie zdarzenia DatagramReceived
        /// </summary>
        /// <param name="datagram">Tresc datagramu</param>
        /// <param name="phone">Numer telefonu z którego przysz³y dane</param>
        /// <param name="time">PData z jak¹ przysz³y dane</param>
        protected void OnDatagramReceived(IDatagram datagram, string phone, DateTime time)
        {
            var h = DatagramReceived;
            if (h != null)
                h(this, new DatagramSMSArgs(Dir.Received, datagram, time, phone));
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
