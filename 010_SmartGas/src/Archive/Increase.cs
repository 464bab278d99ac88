using System;

namespace SmartGas.Archive
{
    /// <summary>
    /// A counter growth over one registration period, stamped with the period's start.
    /// </summary>
    [Serializable]
    public class Increase
    {
        public DateTimeOffset Time { get; set; }
        public double Value { get; set; }
    }
}
