/*
 * Turns DP table items into configuration elements and back into outgoing data.
 * GetDefaultConfigElements builds one typed element per supported item, GetUniqueOrderedDPIndexes
 * lists the DP indexes the elements use, and DataToSend gathers each element's output values into
 * index-and-data records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvmeLix;
using EvmeLix.GazModem;

namespace ObraLix
{
    public static class ConfigurationHelpers
    {
        /// <summary>
        /// Maps each item's ValueCode to a ConfigElement of the matching CLR type with a false,
        /// zero or empty-string default, keeping table order. Items whose code matches no check are
        /// skipped, so BOOL, FLOAT and an unlisted code give two elements.
        /// </summary>
        public static ConfigElementBase[] GetDefaultConfigElements(DPItem[] versionDP)
        {
            List<ConfigElementBase> lst = new List<ConfigElementBase>();

            for (int i = 0; i < versionDP.Length; i++)
            {
                DPItem df = versionDP[i];

                // Each branch ends with continue, so an item gets at most one element even though
                // the checks are separate ifs.
                if (df.ValueCode == EvmeLix.Factories.GMDataType.BOOL)
                {
                    ConfigElement<bool> wrt_cfg = new ConfigElement<bool>(df,df.Name,false);
                    lst.Add(wrt_cfg);
                    continue;
                }

                if (df.ValueCode == EvmeLix.Factories.GMDataType.UCHAR)
                {
                    ConfigElement<byte> wrt_cfg = new ConfigElement<byte>(df, df.Name, 0);
                    lst.Add(wrt_cfg);
                    continue;
                }

                  if (df.ValueCode == EvmeLix.Factories.GMDataType.ULONG)
                {
                    ConfigElement<UInt32> wrt_cfg = new ConfigElement<UInt32>(df, df.Name, 0);
                    lst.Add(wrt_cfg);
                    continue;
                }

                  if (df.ValueCode == EvmeLix.Factories.GMDataType.SHORT)
                {
                    ConfigElement<Int16> wrt_cfg = new ConfigElement<Int16>(df, df.Name, 0);
                    lst.Add(wrt_cfg);
                    continue;
                }

                  if (df.ValueCode == EvmeLix.Factories.GMDataType.LONG)
                {
                    ConfigElement<Int64> wrt_cfg = new ConfigElement<Int64>(df, df.Name, 0);
                    lst.Add(wrt_cfg);
                    continue;
                }

                  if (df.ValueCode == EvmeLix.Factories.GMDataType.INT)
                {
                    ConfigElement<Int32> wrt_cfg = new ConfigElement<Int32>(df, df.Name, 0);
                    lst.Add(wrt_cfg);
                    continue;
                }

                  if (df.ValueCode == EvmeLix.Factories.GMDataType.DOUBLE)
                      
                {
                    ConfigElement<double> wrt_cfg = new ConfigElement<double>(df, df.Name, 0);
                    lst.Add(wrt_cfg);
                    continue;
                }
                
                if (df.ValueCode == EvmeLix.Factories.GMDataType.CHAR)
                {
                    ConfigElement<sbyte> wrt_cfg = new ConfigElement<sbyte>(df, df.Name, 0);
                    lst.Add(wrt_cfg);
                    continue;
                }

                if (df.ValueCode == EvmeLix.Factories.GMDataType.FLOAT)
                {
                    ConfigElement<float> wrt_cfg = new ConfigElement<float>(df, df.Name, 0.0f);
                    lst.Add(wrt_cfg);
                    continue;
                }

                if (df.ValueCode == EvmeLix.Factories.GMDataType.STRING)
                {
                    ConfigElement<string> wrt_cfg = new ConfigElement<string>(df, df.Name, "");
                    lst.Add(wrt_cfg);
                    continue;
                }

                      // BLOCKSTRING is handled like STRING, as a string element with an empty
                      // default.
                      if (df.ValueCode == EvmeLix.Factories.GMDataType.BLOCKSTRING)
                {
                    ConfigElement<string> wrt_cfg = new ConfigElement<string>(df, df.Name, "");
                    lst.Add(wrt_cfg);
                    continue;
                }

                if (df.ValueCode == EvmeLix.Factories.GMDataType.ULONGLONG)
                {
                    ConfigElement<UInt64> wrt_cfg = new ConfigElement<UInt64>(df, df.Name, 0);
                    lst.Add(wrt_cfg);
                    continue;
                }

                if (df.ValueCode == EvmeLix.Factories.GMDataType.USHORT)
                {
                    ConfigElement<UInt16> wrt_cfg = new ConfigElement<UInt16>(df, df.Name, 0);
                    lst.Add(wrt_cfg);
                    continue;
                }

            }

            if (lst.Count>0)
            {
                return lst.ToArray();
            }

            return new ConfigElementBase[0];
        }

        /// <summary>
        /// Sorting comes before Distinct, and Distinct keeps first occurrences in order, so the
        /// output stays ascending: indexes 5, 2, 5, 3 give 2, 3, 5.
        /// </summary>
        public static UInt16[] GetUniqueOrderedDPIndexes(ConfigElementBase[] cfg)
        {
            return cfg.Select(w => w.DPParam.Index).OrderBy(d => d).Distinct().ToArray();
        }

        /// <summary>
        /// Every element adds its values to one shared HashSet, so values the set treats as equal
        /// are sent once. Each value is then cast to Param and sent with its DP index and its Data
        /// without the first element. The output order follows the set's enumeration, not the order
        /// of cfg.
        /// </summary>
        public static DataToSend[] DataToSend(ConfigElementBase[] cfg, bool valid = true)
        {
            var data = new HashSet<ValueItemGM2>();

            foreach(var it in cfg)
            {
                it.PreapareOutData(data);
            }

            // An empty set gives a new empty array, never null.
            if (data.Count > 0)
            {
                return data.Select(d => new DataToSend(d.DPParam.Index, ((Param)d).Data.Skip(1).ToArray())).ToArray();
            }

            return new DataToSend[] {};
        } 
    }
}
