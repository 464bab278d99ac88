namespace CustomControls
{
    public enum PasteRejectReasons
    {
        Unknown = 0,
        NoData,
        InvalidCharacter,
        Accepted
    }
}
