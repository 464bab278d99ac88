using System;

namespace PulseDataAnalyzer
{
    /// <summary>
    /// One sample of the magnetic field on the three axes, in millitesla.
    /// </summary>
    public class PulseData
    {
        public DateTime TimeStamp { get; set; }
        public double FieldXmT { get; set; }
        public double FieldYmT { get; set; }
        public double FieldZmT { get; set; }
    }
}
