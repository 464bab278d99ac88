using System;
using System.Collections.Generic;
using System.Threading;
using EvmeLix;

namespace ObraLix
{
    /// <summary>
    /// Base of the archive repositories: a subclass finds indexes and reads records by index; the
    /// read by time range is built on those.
    /// </summary>
    public abstract class DataRepositoryBase : IDataRepository
    {
        protected DataRepositoryBase(string timeFormat)
        {
            TimeFormat = timeFormat;
        }

        public virtual string TimeFormat { get; protected set; }

        public abstract DPTable_Param[] GetAllDPItems();

        public abstract uint? FindFirstIndex();

        public abstract uint? FindLastIndex();

        public abstract uint? FindIndex(DateTime time, out DateTime realTime);

        public abstract IRecordBase[] GetData(uint startUniqueIdx, uint count, IEnumerable<ushort> dpIdxs, Action<int> onProgress = null);

        /// <summary>
        /// Reads the records from the index found for startTime to the one found for stopTime (or
        /// the last one) in batches of step indexes; progress is given in percent.
        /// </summary>
        public virtual IEnumerable<IRecordBase> GetData(DateTime startTime, DateTime stopTime, ushort[] dpIdxs, byte step = 16, ManualResetEvent stopEv = null, Action<int> onProgress = null)
        {
            DateTime realTime;
            uint? first = FindIndex(startTime, out realTime);
            uint? last = FindIndex(stopTime, out realTime) ?? FindLastIndex();
            if (first == null || last == null || last.Value < first.Value || step == 0)
            {
                yield break;
            }
            ulong total = (ulong)last.Value - first.Value + 1;
            for (ulong idx = first.Value; idx <= last.Value; idx += step)
            {
                if (stopEv != null && stopEv.WaitOne(0))
                {
                    yield break;
                }
                uint count = (uint)Math.Min(step, (ulong)last.Value - idx + 1);
                foreach (var rec in GetData((uint)idx, count, dpIdxs))
                {
                    yield return rec;
                }
                if (onProgress != null)
                {
                    onProgress((int)((idx - first.Value + count) * 100 / total));
                }
            }
        }

        public abstract void Dispose();
    }
}
