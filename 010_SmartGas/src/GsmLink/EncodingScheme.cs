namespace GsmLink
{
    /// <summary>
    /// Represents encoding scheme used by PDU.
    /// </summary>
    public enum EncodingScheme
    {
        Text = 0,
        Data,
        Unknown
    }
}
