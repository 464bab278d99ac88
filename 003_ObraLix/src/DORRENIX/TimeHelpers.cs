/*
 * Formats a TimeSpan as dd.hh:mm:ss and adds the leading minus itself, because custom TimeSpan
 * formats omit the sign.
 */
using System;

namespace DORRENIX
{
    public static class TimeHelpers
    {
        public static string FormatTimespan(System.TimeSpan time)
        {
            return
                (time < TimeSpan.Zero ? "-" : "") +
                time.ToString(@"dd\.hh\:mm\:ss");
        }
    }
}
