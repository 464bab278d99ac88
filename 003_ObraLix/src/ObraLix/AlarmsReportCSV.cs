/*
 * Writes alarm events as a semicolon-separated report to a stream supplied by the caller. Generate
 * passes the events to the overridable CreateReport, which by default calls GenerateCSVReport. The
 * data-point and event-parameter tables are chosen from the device type and table versions in
 * DeviceInfo09. Each event is written as one row, ordered by UniqueIndex, and each of its
 * parameters follows on its own row. An optional IExtraInfo can rewrite a parameter's value, unit
 * and extra column before it is written.
 */
using EvmeLix;
using EvmeLix.GazModem;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Properties = DORRENIX.Properties;

namespace ObraLix
{
    public class AlarmsReportCSV : IAlarmsReport
    {
        /// <summary>
        /// May be null. In that case each value comes from GazModemBaseElement and each unit from
        /// the data point.
        /// </summary>
        protected IExtraInfo extraInfo;
        protected IDeviceStructsHelpers devStr;
        protected Stream stream;

        public AlarmsReportCSV(Stream writeStream, IExtraInfo extra, IDeviceStructsHelpers ds)
        {
            this.devStr = ds;
            this.extraInfo = extra;
            this.stream = writeStream;
        }

        /// <summary>
        /// Overriding this lets a subclass change how the report is produced while Generate stays
        /// the entry point.
        /// </summary>
        protected virtual void CreateReport(IEnumerable<EventGM3> allEvents, DeviceInfo09 deviceInfo)
        {
            GenerateCSVReport(stream, allEvents, deviceInfo);
        }

        private void GenerateCSVReport(Stream stream, IEnumerable<EventGM3> records, DeviceInfo09 info)
        {
            var dp = devStr.GetProperTable(info.DeviceType, info.DPTableVersion);
            var zdConfig = devStr.GetProperZDVer(info.DeviceType, info.ZDTableVersion);
            // Text is encoded with Windows code page 1250. Disposing the writer also closes the
            // stream, so the stream cannot be written again after one report.
            using (var sw = new StreamWriter(stream, Encoding.GetEncoding(1250)))
            {
                var orderedRecords = records.OrderBy(w => w.UniqueIndex);
                // There are twelve header columns: five describe the event and the remaining seven
                // describe one of its parameters.
                var l = new List<object>();
                l.Add(Properties.Resources.Indeks);
                l.Add(Properties.Resources.Nazwa);
                l.Add(Properties.Resources.Kod);
                l.Add(Properties.Resources.Początek);
                l.Add(Properties.Resources.Koniec);
                l.Add(Properties.Resources.Lp);
                l.Add(Properties.Resources.Nazwa);
                l.Add(Properties.Resources.Opis);
                l.Add(Properties.Resources.Status);
                l.Add(Properties.Resources.Wartość);
                l.Add(Properties.Resources.Jednostka);
                l.Add(Properties.Resources.Inne);
                sw.WriteLine(string.Join(";", l.ToArray()));
                foreach (var item in orderedRecords)
                {
                    var l1 = new List<object>();
                    l1.Add(item.UniqueIndex);
                    string continuousInfo = "";
                    // A leading "*" or "-" in the description is dropped and replaced by a
                    // resource label in parentheses. Other descriptions are written quoted as they
                    // are.
                    if (item.ZDParam.Description.StartsWith("*"))
                    {
                        continuousInfo = Properties.Resources.Chwilowy;
                    }
                    else if (item.ZDParam.Description.StartsWith("-"))
                    {
                        continuousInfo = Properties.Resources.Ciągły;
                    }

                    if(string.IsNullOrEmpty(continuousInfo))
                    l1.Add(string.Format("\"{0}\"", item.ZDParam.Description));
                    else 
                        l1.Add(string.Format("\"{0}\" ({1})",new string( item.ZDParam.Description.Skip(1).ToArray()),continuousInfo));

                    l1.Add(item.Code);
                    l1.Add(item.StartTime);
                    // An event without a StopTime is still running, so the end column gets the
                    // Trwa resource text instead of a time.
                    if (item.StopTime.HasValue)
                    {
                        l1.Add(item.StopTime);
                    }
                    else
                    {
                        l1.Add(Properties.Resources.Trwa);
                    }

                    // Event rows stop after five cells and leave the parameter columns off.
                    sw.WriteLine(string.Join(";", l1.ToArray()));

                    // Declared once per event and passed by ref, so extraInfo can carry a data
                    // point from one parameter of this event to the next. It starts as null for
                    // each event.
                    DPItem tempItem = null;
                    for (int i = 0; i < item.Parameters.Length; i++)
                    {
                        var par = item.Parameters[i];
                        // The parameter's data-point index selects the matching description and
                        // unit from the device's data-point table.
                        var item2 = dp.DPItems.FirstOrDefault(w => w.Index == par.DPParam.Index);
                        var l2 = new List<object>();
                        // Five empty cells line up the parameter data under the Lp column. For
                        // example, the first parameter gets Lp 1 in the sixth column.
                        l2.Add("");
                        l2.Add("");
                        l2.Add("");
                        l2.Add("");
                        l2.Add("");

                        l2.Add(i + 1);
                        l2.Add(string.Format("\"{0}\"", item.Parameters[i].DPParam.Name));
                        l2.Add(string.Format("\"{0}\"", item2.Description));
                        // The status is written as its numeric byte value.
                        l2.Add((byte)item.Parameters[i].Status);

                        var gazVal = new GazModemBaseElement(par, item2);



                        object value = gazVal.FormattedValue;
                        object atr = null;
                        string unit = item2.Unit;
                        if (extraInfo != null)
                        {
                            // value, atr and unit are passed by ref, so whatever extraInfo stores
                            // in them is what gets quoted below. Otherwise atr stays null and
                            // prints as empty quotes.
                            extraInfo.GenerateExtraInfo(dp, zdConfig, ref tempItem, par, ref value, ref atr, ref unit);
                        }

                        l2.Add(string.Format("\"{0}\"", value));
                        l2.Add(string.Format("\"{0}\"", unit));
                        l2.Add(string.Format("\"{0}\"", atr));

                        sw.WriteLine(string.Join(";", l2.ToArray()));
                    }
                }
            }
        }

        public void Generate(IEnumerable<EventGM3> events, DeviceInfo09 info)
        {
            CreateReport(events, info);
        }
    }
}
