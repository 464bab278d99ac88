namespace SmartGas.WinForms.HelpersUC.Base
{
    public enum LogLvl
    {
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// A one-byte result code, where None means the test has not started.
    /// </summary>
    public enum TestResultCode : byte
    {
        /// <summary>
        /// no start
        /// </summary>
        None = 0x00,
        Success = 0x01,
        Failed = 0x02,
        Working = 0x03,
        /// <summary>
        /// accidental stop/failed pre requirement
        /// </summary>
        Aborted = 0x04
    }
}
