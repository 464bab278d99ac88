/*
 * Keeps received SMSes in an in-memory list, where each message's Id is its position in that list.
 */
using CyroLia.MultiInfoSMS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SMSReceiver
{
    public class SMSRepositoryTest : ISMSRepostiory, ISMSReadRepostiory
    {
        List<SMSInArg> smses = new List<SMSInArg>();

        public SMSInArg GetSMS(long id)
        {
            if (id >= 0 && smses.Count > id)
                return smses[(int)id];

            return null;
        }

        public SMSInArg[] GetLastSMSes(int count)
        {
            // With five stored, count 3 skips two and returns the last three; a count above five
            // returns all.
            return smses.Skip(Math.Max(0, smses.Count() - count)).ToArray();
        }

        public SMSInArg[] GetSMSes(string destination = null)
        {
            if (string.IsNullOrEmpty(destination))
                return smses.ToArray();

            return smses.Where(w => w.Destination == destination).ToArray();
        }

        public SMSInArg[] GetSMSesNewerThanId(long lastId)
        {
            return smses.Where(w => w.Id > lastId).ToArray();
        }

        public void Save(SMSInArg sms)
        {
            smses.Add(sms);
            // Id is written by reflection after Add, so the first saved message gets 0 and the
            // second gets 1.
            sms.GetType().GetProperty("Id").SetValue(sms, smses.IndexOf(sms), null);
        }
    }
}
