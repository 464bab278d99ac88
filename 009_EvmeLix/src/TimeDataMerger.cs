/*
 * Merges a time-ordered sequence of data chunks into larger ones by concatenating consecutive
 * chunks that share a direction and lie close in time. TimeDistance is the gap that starts a new
 * group. MergeSentData decides whether sent chunks may be merged at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvmeLix
{
    public class TimeDataMerger
    {
        public TimeSpan TimeDistance { get; set; }

        public bool MergeSentData { get; set; }

        public TimeDataMerger(TimeSpan timeDistance, bool mergeSentData)
        {
            MergeSentData = mergeSentData;
            TimeDistance = timeDistance;
        }

        public DataAllArg[] MergeData(DataAllArg[] dataToMerge)
        {
            // The group key is the timestamp of the first chunk. A later group starting at an
            // identical timestamp is kept as a separate group.
            List<KeyValuePair<DateTime, List<DataAllArg>>> groups = new List<KeyValuePair<DateTime, List<DataAllArg>>>();

            DateTime oldTime = new DateTime();

            DateTime keyTime = new DateTime();

            DataDirection? firstDir = null;

            for (int i = 0; i < dataToMerge.Length; i++)
            {
                if (firstDir == null)
                {
                    firstDir = dataToMerge[i].Direction;
                }

                // A new group starts when the gap to the previous chunk is at least TimeDistance,
                // when the direction differs from the previous chunk, or when the chunk is Sended
                // while MergeSentData is false. The first chunk is compared with
                // default(DateTime), so its gap is large. Example with TimeDistance 50 ms:
                // received chunks at 0, 20 and 100 ms give the groups {0, 20} and {100}.
                if ((dataToMerge[i].TimeStamp - oldTime) >= this.TimeDistance ||
                   firstDir.Value != dataToMerge[i].Direction ||
                   (!MergeSentData && dataToMerge[i].Direction == DataDirection.Sended))
                {
                    keyTime = dataToMerge[i].TimeStamp;
                    groups.Add(new KeyValuePair<DateTime, List<DataAllArg>>(keyTime, new List<DataAllArg>()));

                    groups[groups.Count - 1].Value.Add(dataToMerge[i]);
                }
                else
                {
                    groups[groups.Count - 1].Value.Add(dataToMerge[i]);
                }


                oldTime = dataToMerge[i].TimeStamp;
                // From here on, firstDir holds the previous chunk's direction.
                firstDir = dataToMerge[i].Direction;
            }


            var dataList = new List<DataAllArg>();

            // Output order follows the order in which the groups were created.
            foreach (var data in groups)
            {
                var key = data.Key;

                // Each merged chunk takes the timestamp and direction of its group's first chunk
                // and the bytes of all its chunks in order. An empty input gives an empty array.
                var direction = data.Value.First().Direction;

                var newList = new List<byte>();
                foreach (var value in data.Value)
                {
                    newList.AddRange(value.Data);
                }

                dataList.Add(new DataAllArg(newList.ToArray(), key, direction));
            }


            return dataList.ToArray();
        }
    }
}
