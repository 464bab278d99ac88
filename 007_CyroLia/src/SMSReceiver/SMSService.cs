/*
 * Sits between a receiving device and its subscribers, saving every incoming SMS to a repository
 * and passing on only those whose Id is above lastID. Start first replays stored messages newer
 * than lastID, then subscribes to the device; it does not start the device itself.
 */
using CyroLia.MultiInfoSMS;
using System;

namespace SMSReceiver
{
    public class SMSService : ISMSReceiverDevice, IDisposable
    {
        ISMSRepostiory smsRepository;
        /// <summary>
        /// Highest Id passed on so far; replayed and live messages at or below it are not raised
        /// again.
        /// </summary>
        long lastID;
        ISMSReceiverDevice smsReceiver;

        /// <summary>
        /// Status - uruchomiony czy zatrzymany
        /// </summary>
        public bool IsBusy { get; private set; }

        public SMSService(ISMSRepostiory smsRepo, ISMSReceiverDevice smsReceiverMI, long lastSMSId)
        {
            lastID = lastSMSId;
            smsRepository = smsRepo;
            smsReceiver = smsReceiverMI;
        }

        /// <summary>
        /// Event odebrania SMSa
        /// </summary>
        public event EventHandler<SMSInArg> SMSReceived;
        protected void OnSMSReceived(SMSInArg sms)
        {
            var ev = SMSReceived;
            if (ev != null)
                ev(this, sms);
        }

        /// <summary>
        /// Uruchamia serwis
        /// </summary>
        public void Start()
        {
            IsBusy = true;
            var smses = smsRepository.GetSMSesNewerThanId(lastID);
            if (smses != null)
                foreach (var sms in smses)
                {
                    OnSMSReceived(sms);
                    lastID = sms.Id;
                }
            smsReceiver.SMSReceived += SmsReceiver_SMSReceived;
        }

        private void SmsReceiver_SMSReceived(object sender, SMSInArg e)
        {
            // Saved before the check because the repository may set Id, as SMSRepositoryTest does:
            // with lastID 4, a live SMS saved as Id 5 is raised and lastID becomes 5.
            smsRepository.Save(e);
            if (e.Id > lastID)
            {
                OnSMSReceived(e);
                lastID = e.Id;
            }
        }

        /// <summary>
        /// Zatrzymuje serwis
        /// </summary>
        public void Stop()
        {
            smsReceiver.SMSReceived -= SmsReceiver_SMSReceived;
            IsBusy = false;
        }

        public void Dispose()
        {
            if (IsBusy)
                Stop();
        }
    }
}
