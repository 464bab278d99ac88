/*
 * Event data holding a byte array and the time it was collected.
 */
using System;

namespace EvmeLix
{
    [Serializable]
    public class DataArg : EventArgs
    {
        public byte[] Data { get; protected set; }
        /// <summary>
        /// Timestamp when data were collected
        /// </summary>
        public DateTime TimeStamp { get; protected set; }

        public DataArg(byte[] data, DateTime time)
            : base()
        {
            TimeStamp = time;
            Data = data;
        }
        /// <summary>
        /// This stamps the current time. The array is stored as given, not copied.
        /// </summary>
        public DataArg(byte[] data)
            : this(data, DateTime.Now)
        {
            Data = data;
        }
    }
}
