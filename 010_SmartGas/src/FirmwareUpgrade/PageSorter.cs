/*
 * Merges firmware pages into as few contiguous blocks as possible. PreapareContinousSortedBlocks
 * sorts the pages by start address and walks them in order. A page is grouped with the next one
 * when it ends exactly where the next begins. Each group is then joined into a single PageRaw at
 * the group's first address.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.FirmwareUpgrade
{
    public class PageSorter
    {
        /// <summary>
        /// Sorting goes through a dictionary keyed by StartAddress, so two pages with the same
        /// address make Dictionary.Add throw ArgumentException.
        /// </summary>
        private List<PageRaw> SortList(PageRaw[] configarray)
        {
            Dictionary<UInt32, PageRaw> PreSortCollection = new Dictionary<uint, PageRaw>(configarray.Length);

            foreach (var item in configarray)
            {
                PreSortCollection.Add(item.StartAddress, item);
            }

            List<UInt32> ky = new List<uint>(PreSortCollection.Keys);

            ky.Sort();

            List<PageRaw> lst = new List<PageRaw>(configarray.Length);

            foreach (var k in ky)
            {
                lst.Add((PreSortCollection[k] as PageRaw));
            }

            return lst;
        }


        /// <summary>
        /// Concatenates the pages' data in list order and keeps the first page's address; the
        /// caller passes only pages already found adjacent. A new array is built, so clearing the
        /// list afterwards leaves the returned page intact.
        /// </summary>
        private PageRaw iconfigconector(List<PageRaw> configlist)
        {
            UInt32 Address = 0;

            if (configlist != null)
            {
                Address = configlist[0].StartAddress;

                List<Byte> l = new List<byte>();
                foreach (var iconfig in configlist)
                {
                    l.AddRange(iconfig.Data);
                }

                PageRaw cnf = new PageRaw(Address, l.ToArray());

                return cnf;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Example: pages at 0x000, 0x100 and 0x300, each 256 bytes. At i = 0 the first two touch,
        /// so both join the group. At i = 1, 0x100 + 256 = 0x200 is not 0x300, so a 512-byte block
        /// at 0x000 is emitted, and a 256-byte block at 0x300 follows as the last page. An empty
        /// input returns an empty array.
        /// </summary>
        public PageRaw[] PreapareContinousSortedBlocks(PageRaw[] cfgA)
        {

            List<PageRaw> tmpCon = new List<PageRaw>();
            List<PageRaw> lstconfigA = new List<PageRaw>();

            List<PageRaw> ilistconfigA = SortList(cfgA);

            if (ilistconfigA == null)
                return null;

            for (int i = 0; i < ilistconfigA.Count; i++)
            {
                // A single page becomes one block with the same address and data.
                if (i == 0 && ilistconfigA.Count == 1)
                {
                    tmpCon.Add((ilistconfigA[i] as PageRaw));
                    lstconfigA.Add(iconfigconector(tmpCon));
                    break;
                }
                // Exactly two pages: they are merged when adjacent; otherwise each becomes its own
                // block.
                if ((i == 0) && i + 1 == ilistconfigA.Count - 1)
                {
                    tmpCon.Add((ilistconfigA[i] as PageRaw));

                    // uint plus int is evaluated as long, so the end address cannot wrap past the
                    // 32-bit range.
                    if ((ilistconfigA[i].StartAddress + ilistconfigA[i].Data.Length) == ilistconfigA[(i + 1)].StartAddress)
                    {
                        tmpCon.Add((ilistconfigA[(i + 1)] as PageRaw));
                        lstconfigA.Add(iconfigconector(tmpCon));

                        break;
                    }
                    else
                    {
                        lstconfigA.Add(iconfigconector(tmpCon));
                        tmpCon.Clear();

                        tmpCon.Add((ilistconfigA[(i + 1)] as PageRaw));
                        lstconfigA.Add(iconfigconector(tmpCon));
                        break;
                    }
                }
                else if ((i == 0 && i + 1 != ilistconfigA.Count - 1))
                {
                    // Three or more pages: the first page opens the group, and the second either
                    // joins it or starts a new one.
                    tmpCon.Add((ilistconfigA[i] as PageRaw));

                    if ((ilistconfigA[i].StartAddress + ilistconfigA[i].Data.Length) == ilistconfigA[(i + 1)].StartAddress)
                    {
                        tmpCon.Add((ilistconfigA[(i + 1)] as PageRaw));
                    }
                    else
                    {
                        lstconfigA.Add(iconfigconector(tmpCon));
                        tmpCon.Clear();

                        tmpCon.Add((ilistconfigA[(i + 1)] as PageRaw));
                    }
                    continue;
                }
                else
                {
                    // From i = 1 on, page i is already in the current group. This decides whether
                    // page i + 1 joins that group, or the group is closed and page i + 1 starts
                    // the next.
                    if ((ilistconfigA[i].StartAddress + ilistconfigA[i].Data.Length) == ilistconfigA[(i + 1)].StartAddress)
                    {
                        tmpCon.Add((ilistconfigA[(i + 1)] as PageRaw));
                        // When page i + 1 is the last page, the open group is emitted here, since
                        // the loop ends without another pass.
                        if (i + 1 != ilistconfigA.Count - 1)
                        {
                            continue;
                        }
                        else
                        {
                            lstconfigA.Add(iconfigconector(tmpCon));
                            break;
                        }
                    }
                    else
                    {
                        lstconfigA.Add(iconfigconector(tmpCon));
                        tmpCon.Clear();

                        tmpCon.Add((ilistconfigA[(i + 1)] as PageRaw));

                        if (i + 1 != ilistconfigA.Count - 1)
                        {
                            continue;
                        }
                        else
                        {
                            lstconfigA.Add(iconfigconector(tmpCon));
                            break;
                        }
                    }
                }
            }

            if (lstconfigA.Count > 0)
            {
                return lstconfigA.ToArray();
            }
            else
            {
                return new PageRaw[0];
            }
        }
    }
}
