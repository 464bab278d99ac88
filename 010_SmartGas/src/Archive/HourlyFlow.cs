using System;
using System.Collections.Generic;
using SmartGas.Objects;

namespace SmartGas.Archive
{
    /// <summary>
    /// A latched flow with the time it was latched.
    /// </summary>
    [Serializable]
    public class HourlyFlow
    {
        public DateTime Time { get; set; }
        public double Value { get; set; }

        /// <summary>
        /// Latch times row by row: each row's time base less its offset in minutes.
        /// </summary>
        public static List<DateTime> dateTimeListConverter(Obj[] offsets, Obj[] baseTimes)
        {
            var result = new List<DateTime>();
            for (int i = 0; i < offsets.Length && i < baseTimes.Length; i++)
            {
                var offset = offsets[i] as ObjVal<ushort>;
                var time = baseTimes[i] as ObjVal<DateTime>;
                if (offset != null && time != null)
                    result.Add(time.Value.AddMinutes(-offset.Value));
            }
            return result;
        }
    }
}
