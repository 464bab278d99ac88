namespace SMSPDULib
{
    /// <summary>
    /// Validity period format
    /// </summary>
    public enum ValidityPeriodFormat
    {
        /// <summary>
        /// Field not present, message is sent immediately
        /// </summary>
        FieldNotPresent = 0,
        /// <summary>
        /// Relative
        /// </summary>
        Relative = 0x10,
        /// <summary>
        /// Enhanced
        /// </summary>
        Enhanced = 8,
        /// <summary>
        /// Absolute 
        /// </summary>
        Absolute = 0x18
    }
}
