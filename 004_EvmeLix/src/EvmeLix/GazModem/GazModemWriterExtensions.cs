using System;

namespace EvmeLix.GazModem
{
    public static class GazModemWriterExtensions
    {
        /// <summary>
        /// The clock is written with the layout named first, as CTS04Device calls it.
        /// </summary>
        public static void WriteDateTime(this IGazModemWriter writer, GMDateTime timeType, DateTime value)
        {
            writer.WriteDateTime(value, timeType);
        }
    }
}
