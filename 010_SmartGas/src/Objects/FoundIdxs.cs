/*
 * Holds a start and stop ushort index pair, set once at construction and exposed through read-only
 * public properties.
 */
using System;
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    [Serializable]
    public class FoundIdxs
    {
        public ushort StartIdx { get; private set; }
        public ushort StopIdx { get; private set; }

        public FoundIdxs(ushort start, ushort stop)
        {
            StartIdx = start;
            StopIdx = stop;
        }
    }
}
