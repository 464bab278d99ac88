namespace GsmLink
{
    /// <summary>
    /// Represents types of short messages.
    /// </summary>
    public enum MessageType
    {
        SmsDeliver = 0,
        SmsSubmit,
        Unknown,
    }
}
