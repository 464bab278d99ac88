/*
 * Sends a datagram as one binary SMS through the gateway to the phone number fixed at
 * construction, and raises DatagramSent only when the gateway accepts it. Failures never reach the
 * caller, because every exception is caught inside Send.
 */
using CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1;

using System;

using NLog;

using EvmeLix;
using SmartGas.Common;
using SmartGas.DatagramLayer.Datagrams;

// Wysyla datagramy w SMSach binarnych
namespace CyroLia.MultiInfoSMS
{
    public class MultiInfoSender : IDatagramSender, IDisposable
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected HttpSoapApi50WebService multinfoService;
        protected string login;
        protected string pass;
        protected int serviceID;
        protected string phone;

        public MultiInfoSender(HttpSoapApi50WebService smsService, string user, string password,
            int servID, string phoneNbr)

        {
            login = user;
            pass = password;
            multinfoService = smsService;
            serviceID = servID;
            phone = phoneNbr;
        }

        public event EventHandler<DatagramArgs> DatagramSent;

        protected void OnDatagramSent(IDatagram datagram)
        {
            var h = DatagramSent;
            if (h != null)
                h(this, new DatagramArgs(Dir.Sent, datagram, DateTime.Now));
        }

        /// <summary>
        /// Nothing is released here; the web service is passed in and, when built by the factory,
        /// is shared with the receiver.
        /// </summary>
        public void Dispose()
        {
        }

        public void Send(IDatagram datagram)
        {
            try
            {
                ApiSmsOutRaw apiSms = new ApiSmsOutRaw();
                apiSms.ServiceId = serviceID;
                // The datagram's binary form is turned into the string form that the gateway's
                // Data field carries.
                apiSms.Data = datagram.GetBinary().GetBytesToString();
                apiSms.Destination = phone;
                apiSms.Dcs = 4; // Data coding scheme -> Binary
                apiSms.DeliveryNotificationRequest = false;
                var ret = multinfoService.SendSmsRaw(login, pass, apiSms, true);
                // A negative result raises no event and is not logged.
                if (ret >= 0)
                    OnDatagramSent(datagram);
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
            }
            catch (Exception e)
            {
                // Only the message is logged; a RemotingException is dropped without logging.
                logger.Error(e.Message);
            }
        }
    }
}
