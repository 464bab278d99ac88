using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SmartGas.Objects;

namespace SmartGas.Archive
{
    /// <summary>
    /// Places a compressed usage record in time: the growths are consecutive periods of the given
    /// length that end at the last archive time, the last growth being the newest. With the
    /// counter value archived then, the counter after each period is given too.
    /// </summary>
    public class GrowthService
    {
        public GrowthService(float[] increases, DateTime lastArchiveTime, double? lastArchivedValue, ushort periodMinutes, string format, SmartGasUnits units, Obj source)
        {
            Format = string.IsNullOrEmpty(format) ? "F2" : format;
            Units = units;
            Source = source;
            var period = TimeSpan.FromMinutes(periodMinutes);
            var result = new List<Increase>();
            for (int i = 0; i < increases.Length; i++)
                result.Add(new Increase { Time = lastArchiveTime - TimeSpan.FromTicks(period.Ticks * (increases.Length - i)), Value = increases[i] });
            Increases = result.ToArray();
            if (lastArchivedValue.HasValue)
            {
                var counters = new double[increases.Length];
                double counter = lastArchivedValue.Value;
                for (int i = increases.Length - 1; i >= 0; i--)
                {
                    counters[i] = counter;
                    counter -= increases[i];
                }
                Counters = counters;
            }
        }

        public Increase[] Increases { get; private set; }
        public double[] Counters { get; private set; }
        public string Format { get; private set; }
        public SmartGasUnits Units { get; private set; }
        public Obj Source { get; private set; }

        /// <summary>
        /// One line a period: its start, the growth and, where known, the counter at its end.
        /// </summary>
        public string ValuesDescription
        {
            get
            {
                var sb = new StringBuilder();
                for (int i = 0; i < Increases.Length; i++)
                {
                    sb.Append(Increases[i].Time.ToString("yyyy-MM-dd HH:mm")).Append(": +").Append(Increases[i].Value.ToString(Format));
                    if (Counters != null)
                        sb.Append(" (").Append(Counters[i].ToString(Format)).Append(")");
                    sb.AppendLine();
                }
                return sb.ToString();
            }
        }
    }
}
