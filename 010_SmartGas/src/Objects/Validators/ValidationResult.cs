using System;

namespace SmartGas.Objects.Validators
{
    /// <summary>
    /// Validator results; each failure is its own bit, so AndValidator can combine them.
    /// </summary>
    [Flags]
    public enum ValidationResult : ushort
    {
        Valid = 0,
        OutOfRange = 1,
        FormatError = 2,
        TextTooLong = 4
    }
}
