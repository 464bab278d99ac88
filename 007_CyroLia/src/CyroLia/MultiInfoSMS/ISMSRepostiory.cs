namespace CyroLia.MultiInfoSMS
{
    /// <summary>
    /// Store of received SMS; saving gives each one its id in the store.
    /// </summary>
    public interface ISMSRepostiory
    {
        void Save(SMSInArg sms);
        SMSInArg[] GetSMSesNewerThanId(long lastId);
    }

    /// <summary>
    /// Reading side of the SMS store.
    /// </summary>
    public interface ISMSReadRepostiory
    {
        SMSInArg GetSMS(long id);
        SMSInArg[] GetLastSMSes(int count);
        SMSInArg[] GetSMSes(string destination = null);
    }
}
