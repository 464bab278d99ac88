/*
 * Event data for traffic in either direction: the bytes and timestamp from DataArg, plus the
 * direction the data travelled.
 */
using System;

namespace EvmeLix
{
    [Serializable]
    public class DataAllArg : DataArg
    {
        public DataDirection Direction { get; private set; }

        public DataAllArg(byte[] data, DateTime time, DataDirection dir)
            : base(data, time)
        {
            Direction = dir;
        }
        /// <summary>
        /// Constructor with current timestamp
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dir"></param>
        public DataAllArg(byte[] data, DataDirection dir) : base(data)
        {
            Direction = dir;
        }


        /// <summary>
        /// This shows only the direction, not the data or the time.
        /// </summary>
        public override string ToString()
        {
            return Direction.ToString();
        }
    }
}
