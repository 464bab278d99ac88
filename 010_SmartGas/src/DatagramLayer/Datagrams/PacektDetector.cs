using System;
using System.Collections.Generic;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Detects if packets should be in the collectedDatagrams dictionary and returns all packets that are complete
    /// </summary>
    public class PacektDetector
    {
        /// <summary>
        /// Checks if datagrams are complete
        /// </summary>
        /// <param name="refNum">reference number</param>
        /// <param name="collectedDatagrams">collected datagrams</param>
        /// <returns>true if complete</returns>
        private bool CheckCompletness(byte refNum,SortedDictionary<byte,DatagramArgs[]> collectedDatagrams)
        {
            // Throws KeyNotFoundException if refNum has no entry; callers add the entry before
            // calling.
            int len = collectedDatagrams[refNum].Length;
            for (int i = 0;i<len;i++)
            {
                if (collectedDatagrams[refNum][i] == null)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Finds packages that should be sent to the user
        /// </summary>
        /// <param name="datagrams">datagrams to check</param>
        /// <param name="collectedDatagrams">collected datagrams so far</param>
        /// <returns>complete packages</returns>
        public DatagramsArgs[] GetPackets(IDatagram[] datagrams, ref SortedDictionary<byte, DatagramArgs[]> collectedDatagrams)
        {
            List<DatagramsArgs> retVal = new List<DatagramsArgs>();
            foreach (IDatagram tDtg in datagrams)
            {
                // A single datagram is delivered at once as a one-element package.
                if (!tDtg.Header.IsMultidatagram)
                {
                    retVal.Add(new DatagramsArgs(DateTime.Now, new DatagramArgs[1] { new DatagramArgs(Dir.Received, tDtg, DateTime.Now) }, null));
                }
                else
                {
                    // NR is 1-based. Parts outside 1..TC are dropped silently.
                    if (tDtg.Header.DTG.NR < 1 || tDtg.Header.DTG.NR > tDtg.Header.DTG.TC)
                        continue;
                    // The part count is fixed by the first part seen for a reference. A later part
                    // with a different TC for the same REF does not resize the array.
                    if (!collectedDatagrams.ContainsKey(tDtg.Header.DTG.REF))
                        collectedDatagrams.Add(tDtg.Header.DTG.REF, new DatagramArgs[tDtg.Header.DTG.TC]);
                    DatagramArgs[] parts = collectedDatagrams[tDtg.Header.DTG.REF];
                    // Guards against a later part whose NR exceeds the array size taken from the
                    // first part.
                    if (tDtg.Header.DTG.NR > parts.Length)
                        continue;
                    // A duplicate part overwrites the earlier copy in the same slot.
                    parts[tDtg.Header.DTG.NR - 1] = new DatagramArgs(Dir.Received, tDtg, DateTime.Now);
                    if (CheckCompletness(tDtg.Header.DTG.REF, collectedDatagrams))
                    {
                        retVal.Add(new DatagramsArgs(DateTime.Now, collectedDatagrams[tDtg.Header.DTG.REF], null));
                        // The entry is removed once complete, so the REF can be reused by a later
                        // transfer. An incomplete transfer stays in the dictionary indefinitely.
                        collectedDatagrams.Remove(tDtg.Header.DTG.REF);
                    }
                }
            }
            // Returns an empty array, never null, when nothing is complete.
            return retVal.Count > 0 ? retVal.ToArray() : new DatagramsArgs[0];
        }
    }
}
