/*
 * Writes archive samples to a semicolon-separated file in code page 1250, one row per sample
 * index: index, time, then a status and a formatted value for each parameter. The header is built
 * from the first sample group. Signalling the stop event ends writing early and leaves the rows
 * already written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Text;
using EvmeLix.GazModem;
using EvmeLix;

namespace ObraLix
{
    public class ArchiveDataRaportCSV : IArchiveDataRaport
    {
        public void Generate(string fileName, IEnumerable<IRecordBase> records, DeviceInfo09 info, ManualResetEvent stopEv, DPVersion tab)
        {
            // Clears any earlier stop request, so only a stop signalled during this run ends it.
            stopEv.Reset();

            using (StreamWriter str = new StreamWriter(fileName, false, Encoding.GetEncoding(1250)))
            {
                str.AutoFlush = true;

                // OrderBy is stable and the second call sets the primary key, so records are
                // ordered by parameter index, then sample index. GroupBy keeps that order inside
                // each group and emits groups in order of first occurrence.
                var groupedRec = records.OrderBy(w => w.SampleIdx).OrderBy(w => w.Value.DPParam.Index).GroupBy(w => w.SampleIdx);

                bool firstHead = true;

                foreach (var item in groupedRec)
                {
                    if (stopEv.WaitOne(0))
                        return;

                    // Header columns come from the first group only, so later rows line up with
                    // them only when every sample has the same parameters in the same order.
                    if (firstHead)
                    {
                        var head = new List<object>();
                        head.Add(DORRENIX.Properties.Resources.Indeks);
                        head.Add(DORRENIX.Properties.Resources.Czas);

                        for (int i = 0; i < item.Count(); i++)
                        {
                            head.Add(DORRENIX.Properties.Resources.Status + " " + item.ElementAt(i).Value.DPParam.Name);

                            string unit = tab.DPItems.FirstOrDefault(w => w.DPParam == item.ElementAt(i).Value.DPParam).Unit;

                            if (string.IsNullOrEmpty(unit))
                                head.Add(item.ElementAt(i).Value.DPParam.Name);
                            else
                                head.Add(string.Format("{0} [{1}]", item.ElementAt(i).Value.DPParam.Name, unit));


                        }
                        str.WriteLine(string.Join(";", head.ToArray()));
                        firstHead = false;
                    }

                    var idx = item.Key;
                    var time = item.First().SampleTime;



                    var rec = new List<object>();

                    rec.Add(idx);
                    rec.Add(time.ToString("yyyy-MM-dd HH:mm:ss"));


                    for (int i = 0; i < item.Count(); i++)
                    {
                        var dpItem = tab.DPItems.FirstOrDefault(w => w.Index == item.ElementAt(i).Value.DPParam.Index);

                        rec.Add((byte)item.ElementAt(i).Value.Status);

                        GazModemBaseElement gazModemBaseElem = new GazModemBaseElement(item.ElementAt(i).Value, dpItem);

                        // The parameter's Format string is spliced into a composite format, e.g.
                        // Format "0.00" gives "{0:0.00}" and turns 1.5 into "1.50".
                        var val = string.Format("{0:" + dpItem.Format + "}", gazModemBaseElem.FormattedValue);
                        rec.Add(val);
                    }

                    str.WriteLine(string.Join(";", rec.ToArray()));

                }
            }

        }
    }
}
