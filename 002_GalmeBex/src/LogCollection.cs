/*
 * Collects Log records in a growable array, skipping nulls and any record whose Counter matches
 * one already stored, and can reorder them by descending counter. logs and logsCounts are parallel
 * arrays: slot i of logsCounts holds the counter of logs[i]. logPossition is both the number of
 * filled slots and the next free index. Capacity grows in steps of myConstInt.LogsInEEprom.
 */
using System;
using System.Collections.Generic;

namespace GalmeBex
{
    public class LogCollection
    {
        private Log[] logs;
        private uint[] logsCounts;
        private uint logPossition;
        /// <summary>
        /// Smallest counter ever passed to isWrited; nothing resets it, not even Sorted.
        /// </summary>
        private uint maxConterVal = uint.MaxValue;

        public LogCollection(Log[] _logs)
        {
            // Capacity equals the array length, but nulls and duplicates in _logs take no slot, so
            // Count can be smaller.
            this.logs = new Log[_logs.Length];
            this.logsCounts = new uint[this.logs.Length];
            foreach (Log log in _logs)
            {
                this.Add(log);
            }
        }
        public LogCollection(long logsCount)
        {
            this.logs = new Log[logsCount];
            this.logsCounts = new uint[this.logs.Length];
        }
        public LogCollection()
        {
            this.logs = new Log[myConstInt.LogsInEEprom];
            this.logsCounts = new uint[this.logs.Length];
        }
        public Log this[long index]
        {
            get
            {
                // Indexes the backing array, not only the filled slots: indexes from Count up to
                // the capacity return null, and indexes beyond that throw.
                return logs[index];
            }            
        }
        public void Add(Log log)
        {
            if (log == null)
            {
                return;
            }

            // When full, grows by LogsInEEprom (1024) slots and copies the existing entries, so a
            // full collection of 1024 becomes capacity 2048.
            if (logPossition >= logs.Length)
            {
                Log[] newLogs = (Log[])logs.Clone();
                uint[] newCounters = (uint[])(logsCounts.Clone());
                
                this.logs = new Log[newLogs.Length + myConstInt.LogsInEEprom];
                this.logsCounts = new uint[newLogs.Length + myConstInt.LogsInEEprom];

                newCounters.CopyTo(logsCounts, 0);
                newLogs.CopyTo(logs, 0);
            }

            uint tmpCounter = log.Counter;
            // Only the first log with a given counter is kept; later ones are dropped without
            // notice.
            if (!this.isWrited(tmpCounter))
            {
                this.logs[logPossition] = log;
                this.logsCounts[logPossition] = tmpCounter;
                logPossition++;
            }
        }
        public void Add(LogCollection lgC)
        {
            if (lgC == null)
            {
                return;
            }
            for (int i = 0; i < lgC.Count; i++)
            {
                this.Add(lgC[i]);
            }
        }

        public uint Count
        {
            get
            {
                return this.logPossition;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the collection is empty or already in
        /// non-increasing counter order. Otherwise it rebuilds the arrays in descending counter
        /// order at the same capacity and returns true.
        /// </summary>
        public bool Sorted()//metoda sortowania
        {
            if (!this.checkMustSorted())
            {
                return false;
            }

            uint antiCalLogLength = (uint)logs.Length;
            Log[] tmpLogs = new Log[logPossition];
            uint[] tmpCounters = new uint[logPossition];

            Array.Copy(this.logs, tmpLogs, this.logPossition);
            Array.Copy(this.logsCounts, tmpCounters, this.logPossition);

            logs = new Log[antiCalLogLength];
            logsCounts = new uint[antiCalLogLength];
            logPossition = 0;

            for (int x = 0; x < tmpCounters.Length; x++)
            {
                // Each pass takes the highest remaining counter and zeroes it. Once only zero
                // counters remain, maxCounterIndex returns 0, and if that slot is already taken
                // the first remaining log is used. For example, counters 5, 9, 0 are re-added as
                // 9, 5, 0.
                uint index = this.maxCounterIndex(tmpCounters);
                if (tmpLogs[index] == null)
                {
                    index = (uint)Array.FindIndex(tmpLogs, l => l != null);
                }
                tmpCounters[index] = 0;
                // Re-adding goes through Add, so the duplicate check runs again against the
                // rebuilt arrays.
                Add(tmpLogs[index]);
                tmpLogs[index] = null;
            }
            return true;
        }
        private uint maxCounterIndex(uint[] tab)
        {
            // Returns the index of the first largest value, or 0 when every value is 0 or the
            // array is empty.
            uint max = 0;
            uint index = 0;
            for (uint c = 0; c < tab.Length; c++)
            {
                if (tab[c] > max)
                {
                    max = tab[c];
                    index = c;
                }
            }
            return index;
        }
        private void Remove(uint index)
        {
            for (uint x = 0; x < Count; x++)
            {
                if (x < index)
                {
                    this.logs[x] = this.logs[x];
                }
                else
                {
                    this.logs[x] = this.logs[x + 1];
                }
            }
            logPossition--;
        }

        private bool checkMustSorted()
        {
            if (this.Count == 0)
            {
                return false;
            }

            // True at the first adjacent pair whose counter increases, which means the order is
            // not yet descending.
            for (int x = 0; x < this.Count - 1; x++)
            {
                if (this.logs[x].Counter < this.logs[x + 1].Counter)
                {
                    return true;
                }
            }
            return false;
        }
        private bool isWrited(uint counter)
        {
            // Every stored counter passed through here, so none is below maxConterVal, and a
            // smaller counter cannot be a duplicate and skips the scan. For example, after 10 and
            // 7 have been added, counter 3 returns false at once, while counter 10 is found by the
            // scan.
            if (this.maxConterVal > counter)
            {
                this.maxConterVal = counter;
                return false;
            }
            for (int i = 0; i < this.logPossition; i++)
            {
                if (logsCounts[i] == counter)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
