/*
 * Combines a local archive with a device source. Reads go to the local archive first; the missing
 * sample ranges are then worked out per data point, fetched from the device, merged into the
 * result and saved back locally. FindFirstIndex and FindIndex ask both sources, while
 * FindLastIndex and GetAllDPItems ask only the device. Both sources are passed in by the caller,
 * and Dispose releases only the local one.
 */
using EvmeLix;
using EvmeLix.Factories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ObraLix
{
    public class MixedDataRepository : DataRepositoryBase
    {
        /// <summary>
        /// Local archive: read first, and the target of Save for records fetched from the device.
        /// </summary>
        IArchvieData localRepo;
        /// <summary>
        /// Device source: fills gaps and answers the last index and the data point list.
        /// </summary>
        IDataRepository deviceRepo;

        /// <summary>
        /// Always reports the local archive's format; values passed to the setter are ignored.
        /// </summary>
        public override string TimeFormat
        {
            get
            {
                return this.localRepo.TimeFormat;
            }
            protected set { }
        }

        /// <summary>
        /// The base class gets an empty string; all data comes from the two sources.
        /// </summary>
        public MixedDataRepository(IArchvieData dbRepository, IDataRepository devRepository)
            : base("")
        {
            this.localRepo = dbRepository;
            this.deviceRepo = devRepository;
        }
        /// <summary>
        /// Returns local records plus device records for each gap. If the device's first index is
        /// later than a requested start, the call restarts from that index with the same count and
        /// returns only that result.
        /// </summary>
        public override EvmeLix.IRecordBase[] GetData(uint startUniqueIdx, uint count, IEnumerable<ushort> dpIdxs, Action<int> onProgress = null)
        {
            // pobierz co jest na miejscu posortowane po idx samplingu
            var localData = this.localRepo.GetData(startUniqueIdx, count, dpIdxs.OrderBy(w => w), onProgress);
            // LINQ OrderBy is stable, so after the second sort each data point's group keeps
            // ascending sample order.
            if (localData != null && localData.Length > 0) // jezeli cos jest na miejscu z jakimkolwiek zakresie
            {
                // zrób z tego listę aby dołĄczyć później elementy z urządzenia
                var local = new List<IRecordBase>(localData);
                // poznajdujmy sekwencje indexow nadrzednych. Najpierw grupujemy dane wzgledem punktów pomiarowych
                var sequenceDP = localData.OrderBy(w => w.SampleIdx)
                                          .OrderBy(w => w.Value.DPParam.Index)
                                          .GroupBy(w => w.Value.DPParam.Index);

                // Each entry is (first missing index, missing count, data point index).
                // FindSequences returns (length, start), so the order is swapped when copying.
                List<Tuple<uint, uint, ushort>> listaZakresow = new List<Tuple<uint, uint, ushort>>();
                // poznajdujmy braki w wyświetlanych wartościach
                foreach (var pak in sequenceDP)
                {
                    // szukaj brakow wewn. w pakiecie
                    if (pak.Count() < count)
                    {
                        // Example: start 100 and count 10, with samples 100-102 and 106-109, give
                        // the runs (3,100) and (4,106).
                        var bledyWew = Extensions.FindSequences(pak.Select(w => w.SampleIdx))
                                                .Where(x => x.Item1 >= 1);
                        // More than one run means there is a hole inside the data.
                        if (bledyWew.Count() > 1)
                        {
                            // zapełnij listę
                            var indeksyL = new List<uint>();
                            // Builds every requested index. Removing the present runs leaves
                            // 103,104,105 in the example, which becomes the range (103,3).
                            for (uint i = startUniqueIdx; i < (startUniqueIdx + count); i++)
                            {
                                indeksyL.Add(i);
                            }

                            foreach (var wew in bledyWew)
                            {
                                indeksyL.RemoveAll(w => w >= wew.Item2 && w < (wew.Item1 + wew.Item2));
                            }

                            foreach (var bl in Extensions.FindSequences(indeksyL))
                            {
                                listaZakresow.Add(new Tuple<uint, uint, ushort>(bl.Item2, bl.Item1, (ushort)pak.Key));
                            }
                        }
                        else //szukaj brakow na koncu
                        {
                            // With only one run, the gap is taken to be at one end. Samples
                            // 100-106 with count 10 give miss 3 and the range (107,3). If the
                            // samples start after startUniqueIdx, the range starts at
                            // startUniqueIdx instead.
                            var miss = count - pak.Count();
                            var idx = pak.Max(w => w.SampleIdx) + 1;
                            if (pak.Min(w => w.SampleIdx) > startUniqueIdx)
                            {
                                listaZakresow.Add(new Tuple<uint, uint, ushort>(startUniqueIdx, (uint)miss, (ushort)pak.Key));
                            }
                            else
                            {
                                listaZakresow.Add(new Tuple<uint, uint, ushort>(idx, (uint)miss, (ushort)pak.Key));
                            }
                        }
                    }
                }

                // znajdźmy punkty pomiarowe, ktore nie zawierają żadnych danych na miejscu
                foreach (var pak in dpIdxs.Where(w => !localData.Any(f => f.Value.DPParam.Index == w)))
                {
                    // dodaj pakiet z całego zakresu dla nowego punktu pomiarowego
                    listaZakresow.Add(new Tuple<uint, uint, ushort>(startUniqueIdx, count, (ushort)pak));
                }
                // jezeli cos jest lub jest sekwencja konieczna do dolaczenia zakresu komunikacji
                if (listaZakresow.Count > 0)
                {
                    // grupuj po sekwencji
                    foreach (var gr in listaZakresow.GroupBy(i => new { i.Item1, i.Item2 }))
                    {
                        // Ranges with the same start and length are fetched in one device call
                        // covering all their data points.
                        var ifirst = deviceRepo.FindFirstIndex();
                        if (ifirst != null && ifirst.Value > gr.Key.Item1)
                        {
                            // Restarting drops the records already gathered in local.
                            return this.GetData(ifirst.Value, count, dpIdxs, onProgress);
                        }
                        // dociagnij dane z urzadzenia i dodaj
                        var res = deviceRepo.GetData(gr.Key.Item1, gr.Key.Item2, gr.Select(w => w.Item3), null);
                        // Fetched records are appended to the result and saved to the local
                        // archive.
                        if (res != null)
                        {
                            foreach (var rec in res)
                            {
                                local.Add(rec);
                            }
                            // zapisz dane dociagniete
                            this.localRepo.Save(res);
                        }
                    }
                }
                // zrób w postaci tablicy
                if (local.Count > 0)
                    return local.ToArray();
                else
                    return new IRecordBase[0];
            }
            else // nie ma na miesjcu - spróbuj z urzadzenia
            {
                // There are no local records, so the whole range comes from the device, unless the
                // device's oldest sample is later than the requested start.
                var ifirst = deviceRepo.FindFirstIndex();
                // jesli 0 nie istnieje ale 35 istnieje to sprobpjmy sie pobrac od 35
                if (ifirst != null && ifirst.Value > startUniqueIdx)
                {
                    return this.GetData(ifirst.Value, count, dpIdxs, onProgress);
                }
                // pobierz z urządzenia
                var res = deviceRepo.GetData(startUniqueIdx, count, dpIdxs.OrderBy(w=>w), onProgress);
                // zapisz do bazy
                localRepo.Save(res);
                // The device result goes to Save and is returned unchanged.
                return res;
            }
        }
        /// <summary>
        /// Only the local archive is disposed.
        /// </summary>
        public override void Dispose()
        {
            localRepo.Dispose();
        }
        /// <summary>
        /// A local index of 0 is returned at once, since nothing can be older. Otherwise the
        /// smaller non-null index wins, e.g. local 12 and device 5 give 5.
        /// </summary>
        public override uint? FindFirstIndex()
        {
            uint? locIdx = localRepo.FindFirstIndex();
            // jesli mamy na miejscu zero to zwracamy je jako najstarsze 
            if (locIdx != null && locIdx.Value == 0)
                return locIdx;
            uint? devIdx = deviceRepo.FindFirstIndex();

            if (devIdx != null)
            {
                if (locIdx != null)
                    return locIdx.Value > devIdx.Value ? devIdx : locIdx;
                else
                    return devIdx;
            }
            return locIdx;
        }
        /// <summary>
        /// The newest index comes only from the device.
        /// </summary>
        public override uint? FindLastIndex()
        {
            return deviceRepo.FindLastIndex();
        }
        /// <summary>
        /// The local match is used only when its real time is not later than the requested time.
        /// Otherwise the device is asked and the local index is the fallback; in that case realTime
        /// holds whatever the device call set.
        /// </summary>
        public override uint? FindIndex(DateTime time, out DateTime realTime)
        {
            uint? idx = localRepo.FindIndex(time, out realTime);
            if (idx != null && realTime <= time)
            {
                return idx;
            }
            else
            {
                uint? devIdx = deviceRepo.FindIndex(time, out realTime);
                if (devIdx != null)
                {
                    return devIdx;
                }
                else if (idx != null)
                {
                    return idx;
                }
                return null;
            }
        }
        /// <summary>
        /// Data point definitions come only from the device.
        /// </summary>
        public override EvmeLix.DPTable_Param[] GetAllDPItems()
        {
            return deviceRepo.GetAllDPItems();
        }
    }
}
