/*
 * Turns a captured sequence of sent and received data chunks into a text log. GenerateRaport
 * merges the chunks with TimeDataMerger and prints each result as a header line and a hex line.
 * GenerateRaportOld builds a hex-dump log in one pass instead, joining received fragments that
 * arrive within maxFragmentationTimespan. PreapareTransPacks and CreateTextRaport apply the same
 * fragment joining and dump format in two separate steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EvmeLix
{
    public static class TransmisionLogHelpers
    {
        /// <summary>
        /// Re-cuts the chunks into packs in whole 16-byte lines. A received chunk that continues a
        /// received run within maxFragmentationTimespan is appended to the buffer. Whole lines are
        /// then emitted, and the remainder waits for more data.
        /// </summary>
        static DataAllArg[] PreapareTransPacks(DataAllArg[] args, TimeSpan maxFragmentationTimespan)
        {
            List<DataAllArg> argPacks = new List<DataAllArg>();

            DataDirection? currentDirection = null;
            DateTime oldTime = new DateTime();

            int lineIdx = 0;

            List<byte> tmpList = new List<byte>();

            foreach (var data in args)
            {
                if (currentDirection == null)
                {
                    currentDirection = data.Direction;
                }

                // currentDirection and oldTime still hold the previous chunk's values here. The
                // first chunk is compared with default(DateTime), so it takes the else branch
                // unless the timespan is huge.
                if (data.Direction == DataDirection.Received && data.Direction == currentDirection &&
                    (data.TimeStamp - oldTime) <= maxFragmentationTimespan)
                {
                    tmpList.AddRange(data.Data);

                    int newLineRemainder;
                    // Example: 37 buffered bytes give 2 whole lines, so 32 bytes are emitted and 5
                    // stay in tmpList.
                    int newLineData = Math.DivRem(tmpList.Count, 16, out newLineRemainder);

                    argPacks.Add(new DataAllArg(tmpList.GetRange(0, 16*newLineData).ToArray(), (DataDirection) currentDirection));
                    tmpList.RemoveRange(0, 16*newLineData);

                    lineIdx += (16 * newLineData);
                }
                else
                {
                    // Before a new run starts, the leftover of the old run is flushed as its own
                    // pack. It is tagged with the previous chunk's direction, because
                    // currentDirection has not been updated yet.
                    if (tmpList.Count > 0)
                    {
                        argPacks.Add(new DataAllArg(tmpList.ToArray(), (DataDirection) currentDirection));
                        tmpList.Clear();
                        lineIdx = 0;
                    }

                    tmpList.AddRange(data.Data);

                    int newLineRemainder;
                    int newLineData = Math.DivRem(tmpList.Count, 16, out newLineRemainder);

                    argPacks.Add(new DataAllArg(tmpList.GetRange(0, 16*newLineData).ToArray(), (DataDirection) currentDirection));
                    tmpList.RemoveRange(0, 16*newLineData);

                    lineIdx += (16 * newLineData);

                    if (newLineData == 0)
                    {
                        lineIdx = 0;
                    }
                }

                currentDirection = data.Direction;
                oldTime = data.TimeStamp;
            }

            // Any bytes still buffered after the last chunk form a final pack.
            if (tmpList.Count > 0)
            {
                argPacks.Add(new DataAllArg(tmpList.ToArray(), (DataDirection) currentDirection));
                tmpList.Clear();
            }

            return argPacks.ToArray();

        }

        /// <summary>
        /// Writes one header per pack: "RX" for Received and "TX" for any other direction, the time
        /// as HH:mm:ss.fff, and the gap since the previous pack. The first pack shows +00:00:00
        /// because nothing precedes it. The data follows through Utils.HexDump with offset 0 and
        /// width 16.
        /// </summary>
        static string CreateTextRaport(DataAllArg[] argPacks)
        {
            StringBuilder sb = new StringBuilder();

            DateTime oldTimeOfPacket = new DateTime();
            foreach (var data in argPacks)
            {
                var dir = data.Direction == DataDirection.Received ? "RX" : "TX";

                var timeDiff = data.TimeStamp - oldTimeOfPacket;

                if (oldTimeOfPacket == default(DateTime))
                {
                    timeDiff = TimeSpan.FromSeconds(0);
                }

                var timeInfo = string.Format("{0}: {1} (+{2}){3}", dir, data.TimeStamp.ToString("HH:mm:ss.fff"), timeDiff, Environment.NewLine);

                var dataInfo = Utils.HexDump(data.Data, 0, 16);

                sb.Append(timeInfo);
                sb.Append(dataInfo);

                oldTimeOfPacket = data.TimeStamp;
            }

            return sb.ToString();
        }

        static string CreateTextRaport2(DataAllArg[] argPacks)
        {
            StringBuilder sb = new StringBuilder();

            DateTime oldTimeOfPacket = new DateTime();

            foreach (var data in argPacks)
            {
                var dir = data.Direction == DataDirection.Received ? "RX" : "TX";

                var timeDiff = data.TimeStamp - oldTimeOfPacket;

                if (oldTimeOfPacket == default(DateTime))
                {
                    timeDiff = TimeSpan.FromSeconds(0);
                }

                var timeInfo = string.Format("{0}: {1} (+{2})", dir, data.TimeStamp.ToString("HH:mm:ss.fff"), timeDiff);

                // The bytes are written as hex without separators, so 0x01 and 0xAB give "01AB".
                // The gap uses TimeSpan's default format, so 250 ms shows as +00:00:00.2500000.
                var dataInfo = BitConverter.ToString(data.Data).Replace("-", "");

                sb.AppendLine(timeInfo);
                sb.AppendLine(dataInfo);

                oldTimeOfPacket = data.TimeStamp;
            }

            return sb.ToString();
        }

        public static string GenerateRaport(DataAllArg[] args, TimeSpan maxFragmentationTimespan)
        {
            // MergeSentData is false, so each sent chunk stays on its own line. Received chunks
            // are joined while their gaps stay below the timespan.
            var merger = new TimeDataMerger(maxFragmentationTimespan, false);

            return CreateTextRaport2(merger.MergeData(args));
        }

        

        /// <summary>
        /// Single-pass variant that writes hex dumps straight to the output. lineIdx counts the
        /// bytes already dumped in the current received run and is passed to HexDump as its offset,
        /// so continuation lines follow on from the earlier ones. A new run gets a header and is
        /// dumped from offset 0.
        /// </summary>
        public static string GenerateRaportOld(DataAllArg[] args, TimeSpan maxFragmentationTimespan)
        {
            StringBuilder sb = new StringBuilder();

            DataDirection? currentDirection = null;
            DateTime oldTime = new DateTime();

            int lineIdx = 0;

            List<byte> tmpList = new List<byte>();

            foreach (var data in args)
            {
                if (currentDirection == null)
                {
                    currentDirection = data.Direction;
                }

                var direction = data.Direction == DataDirection.Received ? "RX" : "TX";

                if (data.Direction == DataDirection.Received && data.Direction == currentDirection &&
                    (data.TimeStamp - oldTime) <= maxFragmentationTimespan)
                {
                    tmpList.AddRange(data.Data);

                    int newLineRemainder;
                    int newLineData = Math.DivRem(tmpList.Count, 16, out newLineRemainder);

                    var dump = Utils.HexDump(tmpList.GetRange(0, 16*newLineData).ToArray(), lineIdx, 16);
                    tmpList.RemoveRange(0, 16*newLineData);

                    lineIdx += (16 * newLineData);

                    sb.Append(dump);
                }
                else
                {
                    if (tmpList.Count > 0)
                    {
                        var restDump = Utils.HexDump(tmpList.ToArray(), lineIdx, 16);
                        tmpList.Clear();
                        lineIdx = 0;

                        sb.Append(restDump);
                    }

                    tmpList.AddRange(data.Data);

                    int newLineRemainder;
                    int newLineData = Math.DivRem(tmpList.Count, 16, out newLineRemainder);

                    // The header gap is measured from the previous chunk, whether or not that
                    // chunk was merged, and is zero for the first chunk.
                    var timeDiffGetted = data.TimeStamp - oldTime;

                    if (oldTime == default(DateTime))
                    {
                        timeDiffGetted = TimeSpan.FromSeconds(0);
                    }

                    var dump = Utils.HexDump(tmpList.GetRange(0, 16*newLineData).ToArray(), 0, 16);

                    var timeInfo = string.Format("{0}: {1} (+{2}){3}", direction, data.TimeStamp.ToString("HH:mm:ss.fff"), timeDiffGetted, Environment.NewLine);

                    

                    tmpList.RemoveRange(0, 16*newLineData);

                    lineIdx += (16 * newLineData);


                    if (newLineData == 0)
                    {
                        lineIdx = 0;
                    }

                    sb.Append(timeInfo);
                    sb.Append(dump);
                }

                



                currentDirection = data.Direction;
                oldTime = data.TimeStamp;
            }

            // The last partial line is dumped at the running offset lineIdx.
            if (tmpList.Count > 0)
            {
                var dump = Utils.HexDump(tmpList.ToArray(), lineIdx, 16);
                tmpList.Clear();

                sb.Append(dump);
            }

            return sb.ToString();
        }
    }
}
