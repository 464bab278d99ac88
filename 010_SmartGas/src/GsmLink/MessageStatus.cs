namespace GsmLink
{
    /// <summary>
    /// Represents status of short messages.
    /// </summary>
    public enum MessageStatus
    {
        Unread = 0,
        Read,
        Unsent,
        Sent,
        All,
        Unknown
    }
}
