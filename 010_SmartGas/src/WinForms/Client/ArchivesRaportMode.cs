namespace SmartGas.WinForms.Client
{
    /// <summary>
    /// Simple lists only the main parameters, while Full lists them all.
    /// </summary>
    public enum ArchivesRaportMode
    {
        Simple, // only main params
        Full // all
    }
}
