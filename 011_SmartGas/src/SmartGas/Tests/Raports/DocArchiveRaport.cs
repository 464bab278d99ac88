/*
 * Builds a landscape Word document with the DocX library from an array of archive records and
 * writes it to a stream the caller supplies. Generate sets up the logo header, page-numbered
 * footers and a title. Page then adds a measurement table and a diagnostics table, the chart image
 * follows, and latchedTable adds a table of volume and energy increases. Body content appears in
 * the order these insert calls run.
 */
using Newtonsoft.Json;
using SmartGas.Archive;
using SmartGas.Helpers;
using SmartGas.Objects;
using Novacode;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Data;

namespace SmartGas.Tests.Raports
{
    public class DocArchiveRaport : IClientRaport
    {
        /// <summary>
        /// Logo bitmap for the page header; it is re-saved in its own RawFormat, while the chart in
        /// _chart is always re-encoded as JPEG.
        /// </summary>
        Bitmap logo;
        System.Drawing.Image _chart;
        /// <summary>
        /// One pattern for every timestamp cell in all three tables: four-digit year, 24-hour clock
        /// and seconds, so the text sorts in time order.
        /// </summary>
        string timePattern = "yyyy-MM-dd HH:mm:ss";

        public DocArchiveRaport(Bitmap companyLogo, System.Drawing.Image chart)
        {
            this.logo = companyLogo;
            this._chart = chart;
        }

        /// <summary>
        /// Builds the whole document in one pass over the caller's stream; nothing reaches the
        /// stream until Save at the end.
        /// </summary>
        public void Generate(ArchiveData[] Result, Stream stream)
        {
            using (DocX document = DocX.Create(stream))
            {
                document.PageLayout.Orientation = Orientation.Landscape;
                document.AddHeaders();
                document.AddFooters();

                Header header = document.Headers.odd;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    logo.Save(memoryStream, logo.RawFormat);
                    // Rewinds after Save so AddImage reads the image from its first byte rather
                    // than from the end of the stream.
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    // The picture gets a fixed 50 by 200 size, whatever the logo's own
                    // proportions.
                    Picture picture = document.AddImage(memoryStream).CreatePicture(50, 200);
                    Paragraph headerParagraph = header.InsertParagraph();
                    headerParagraph.InsertPicture(picture, 0);
                    headerParagraph.InsertParagraphBeforeSelf(document.InsertParagraph());
                }

                // Numbers are enabled on all three footer kinds, so every page shows them
                // whichever footer Word uses for it.
                document.Footers.first.PageNumbers = true;
                document.Footers.even.PageNumbers = true;
                document.Footers.odd.PageNumbers = true;

                Paragraph titleParagraph = document.InsertParagraph();
                titleParagraph
                    .Append($"Raport danych archiwalnych")
                    .Font(new FontFamily("Times New Roman"))
                    .FontSize(28D)
                    .Color(Color.FromArgb(46, 116, 181));
                titleParagraph.Alignment = Alignment.center;
                titleParagraph.Append(Environment.NewLine);

                // When Result is null, Page adds nothing, so the document then holds only the
                // title, the chart and an empty closing paragraph.
                Page(Result, document);

                titleParagraph = document.InsertParagraph();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    _chart.Save(memoryStream, ImageFormat.Jpeg);
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    Picture picture = document.AddImage(memoryStream).CreatePicture();
                    titleParagraph
                        .Append("")
                        .Alignment = Alignment.center;
                    titleParagraph.AppendPicture(picture);
                    titleParagraph = document.InsertParagraph();
                }

                latchedTable(Result, document);

                document.Save();
            }
        }

        /// <summary>
        /// Writes two tables with the same row layout: row 0 holds headers and row i+1 holds record
        /// i in both. For example, three records give four-row tables, with records 0 to 2 in rows
        /// 1 to 3.
        /// </summary>
        void Page(ArchiveData[] Result, DocX document)
        {
            if (Result != null)
            {
                Paragraph p = document.InsertParagraph();
                // The ten columns match the ten header cells in standardHeaders, and the eight
                // below match diagnosticHeaders; a change in one needs the same change in the
                // other.
                var t = document.AddTable(Result.Length + 1, 10);
                var diag = document.AddTable(Result.Length + 1, 8);
                standardHeaders(t);
                diagnosticHeaders(diag);
                t.Design = TableDesign.ColorfulGridAccent1;
                diag.Design = TableDesign.ColorfulGridAccent2;
                for (int i = 0; i < Result.Length; i++)
                {
                    t.Rows[i + 1].Cells[0].Paragraphs.First().Append(Result[i].Time.ToString(timePattern)).FontSize(6);
                    t.Rows[i + 1].Cells[1].Paragraphs.First().Append(Result[i].RegistrationTime.ToString(timePattern)).FontSize(6);
                    // Casting the raw status to FlagStatus prints the enum member name; a value
                    // with no member prints as its number.
                    t.Rows[i + 1].Cells[2].Paragraphs.First().Append(((FlagStatus)Result[i].Status).ToString()).FontSize(6);
                    t.Rows[i + 1].Cells[3].Paragraphs.First().Append(Result[i].Volume.ToString()).FontSize(6);
                    t.Rows[i + 1].Cells[4].Paragraphs.First().Append(Result[i].Energy.ToString()).FontSize(6);
                    t.Rows[i + 1].Cells[5].Paragraphs.First().Append(Result[i].CalorificValue.ToString()).FontSize(6);
                    // A missing MaxHourlyFlow leaves both its time and value cells empty; values
                    // use the record's own Format string, not a fixed one.
                    t.Rows[i + 1].Cells[6].Paragraphs.First().Append(Result[i].MaxHourlyFlow == null ? "" : Result[i].MaxHourlyFlow.Time.ToString(timePattern)).FontSize(6);
                    t.Rows[i + 1].Cells[7].Paragraphs.First().Append(Result[i].MaxHourlyFlow == null ? "" : Result[i].MaxHourlyFlow.Value.ToString(Result[i].Format)).FontSize(6);
                    t.Rows[i + 1].Cells[8].Paragraphs.First().Append(Result[i].MaxTemporaryFlow == null ? "" : Result[i].MaxTemporaryFlow.Time.ToString(timePattern)).FontSize(6);
                    t.Rows[i + 1].Cells[9].Paragraphs.First().Append(Result[i].MaxTemporaryFlow == null ? "" : Result[i].MaxTemporaryFlow.Value.ToString(Result[i].Format)).FontSize(6);
                    diag.Rows[i + 1].Cells[0].Paragraphs.First().Append(Result[i].Time.ToString(timePattern)).FontSize(6);
                    diag.Rows[i + 1].Cells[1].Paragraphs.First().Append(Result[i].Battery.ToString()).FontSize(6);
                    diag.Rows[i + 1].Cells[2].Paragraphs.First().Append(Result[i].GSMSignal.ToString()).FontSize(6);
                    diag.Rows[i + 1].Cells[3].Paragraphs.First().Append(Result[i].Temperature.ToString()).FontSize(6);
                    diag.Rows[i + 1].Cells[4].Paragraphs.First().Append(Result[i].SMS_SENT.ToString()).FontSize(6);
                    diag.Rows[i + 1].Cells[5].Paragraphs.First().Append(Result[i].SMS_RECEIVED.ToString()).FontSize(6);
                    // Null stays a null ValveState?, whose ToString gives an empty cell; otherwise
                    // the value is narrowed to byte and shown as a ValveState name. PrepaidID
                    // follows the same null-to-empty rule.
                    diag.Rows[i + 1].Cells[6].Paragraphs.First().Append((Result[i].ValveState == null ? (ValveState?)null : (ValveState)((byte)Result[i].ValveState)).ToString()).FontSize(6);
                    diag.Rows[i + 1].Cells[7].Paragraphs.First().Append((Result[i].PrepaidID == null ? (uint?)null : (uint)Result[i].PrepaidID).ToString()).FontSize(6);
                }
                t.AutoFit = AutoFit.Contents;
                document.InsertTable(t);
                document.InsertParagraph();
                diag.AutoFit = AutoFit.Contents;
                document.InsertTable(diag);

            }
        }

        /// <summary>
        /// Makes the three-column growth table with its header row filled; callers pass the entry
        /// count plus one, so row 0 holds headers and rows 1 onward hold entries.
        /// </summary>
        Table createGrowthDocTable(int rows, DocX document)
        {
            Table t = document.AddTable(rows, 3);
            t.Rows[0].TableHeader = true;
            t.Alignment = Alignment.center;
            t.Design = TableDesign.ColorfulGridAccent1;
            t.Rows[0].BreakAcrossPages = false;
            t.Rows[0].Cells[0].Paragraphs.First().Append("Data").FontSize(6);
            t.Rows[0].Cells[1].Paragraphs.First().Append("Przyrost Objętości").FontSize(6);
            t.Rows[0].Cells[2].Paragraphs.First().Append("Przyrost Energii").FontSize(6);
            return t;
        }

        /// <summary>
        /// Flattens the per-record VolumeIncreases and EnergyIncreases arrays into two lists and
        /// writes one growth table: volume rows when any exist, otherwise energy rows, otherwise no
        /// table.
        /// </summary>
        void latchedTable(ArchiveData[] data, DocX document)
        {
            // A null data array yields no growth table, as Page also tolerates null.
            IEnumerable<Increase[]> mergeDataVol = data?.Select(v => v.VolumeIncreases);
            Increase[] tmpIncVol = null;
            // The merge runs for one or more archive entries.
            if (mergeDataVol != null && mergeDataVol.Count() > 0)
            {
                // ArrayMerger turns the per-record arrays into a single array that is used
                // directly as table rows.
                tmpIncVol = ArrayMerger<Increase>.swapToDimensionArrayInOne(mergeDataVol);
            }
            IEnumerable<Increase[]> mergeDataEnergy = data?.Select(v => v.EnergyIncreases);
            Increase[] tmpIncEnergy = null;
            if (mergeDataEnergy != null && mergeDataEnergy.Count() > 0)
            {
                tmpIncEnergy = ArrayMerger<Increase>.swapToDimensionArrayInOne(mergeDataEnergy);
            }
            Table incVol;
            if (tmpIncVol != null && tmpIncVol.Length > 0)
            {
                incVol = createGrowthDocTable(tmpIncVol.Length + 1, document);
                // Volume entry i and energy entry i share row i+1 by position only, not by
                // matching Time. For example, 5 volume and 3 energy entries fill the energy cell
                // in rows 1 to 3 and leave it blank in rows 4 and 5.
                for (int i = 0; i < tmpIncVol.Length; i++)
                {
                    var inc = tmpIncVol[i];
                    incVol.Rows[i + 1].Cells[0].Paragraphs.First().Append(inc.Time.ToString(timePattern)).FontSize(6);
                    // Every value is formatted with the first record's Format; data[0] exists here
                    // because a non-empty merged list needs at least one record.
                    incVol.Rows[i + 1].Cells[1].Paragraphs.First().Append(inc.Value.ToString(data[0].Format)).FontSize(6);
                    // The energy column is filled only while rows remain in the energy list; if
                    // tmpIncEnergy is null here (no archive entries), this line throws.
                    if (i < tmpIncEnergy.Length)
                        incVol.Rows[i + 1].Cells[2].Paragraphs.First().Append(tmpIncEnergy[i].Value.ToString(data[0].Format)).FontSize(6);
                }
                incVol.AutoFit = AutoFit.Contents;
                document.InsertTable(incVol);
            }
            else if (tmpIncEnergy != null && tmpIncEnergy.Length > 0)
            {
                // Reached only when there are no volume increases; the energy values then go into
                // the second column and the third column stays empty.
                incVol = createGrowthDocTable(tmpIncEnergy.Length + 1, document);
                for (int i = 0; i < tmpIncEnergy.Length; i++)
                {
                    var inc = tmpIncEnergy[i];
                    incVol.Rows[i + 1].Cells[0].Paragraphs.First().Append(inc.Time.ToString(timePattern)).FontSize(6);
                    incVol.Rows[i + 1].Cells[1].Paragraphs.First().Append(inc.Value.ToString(data[0].Format)).FontSize(6);
                }
                incVol.AutoFit = AutoFit.Contents;
                document.InsertTable(incVol);
            }
            // This centered empty paragraph is added whether or not a table was written.
            var pp = document.InsertParagraph();
            pp.Alignment = Alignment.center;
        }

        /// <summary>
        /// Header texts for the ten measurement columns, in the order Page fills cells 0 to 9;
        /// TableHeader marks row 0 as the repeating header row.
        /// </summary>
        void standardHeaders(Table t)
        {
            t.Rows[0].TableHeader = true;
            t.Rows[0].Cells[0].Paragraphs.First().Append("Zegar").FontSize(6);
            t.Rows[0].Cells[1].Paragraphs.First().Append("Czas Zatrzasku").FontSize(6);
            t.Rows[0].Cells[2].Paragraphs.First().Append("Status zatrzasku").FontSize(6);
            t.Rows[0].Cells[3].Paragraphs.First().Append("Objętość[m ^ 3]").FontSize(6);
            t.Rows[0].Cells[4].Paragraphs.First().Append("Energia[kWh]").FontSize(6);
            t.Rows[0].Cells[5].Paragraphs.First().Append("Wartość kaloryczna [kWh/m^3]").FontSize(6);
            t.Rows[0].Cells[6].Paragraphs.First().Append("Czas maksymalnego przepływu godzinowego").FontSize(6);
            t.Rows[0].Cells[7].Paragraphs.First().Append("Maksymalny przepływ godzinowy [m^3/h]").FontSize(6);
            t.Rows[0].Cells[8].Paragraphs.First().Append("Czas maksymalnego przepływu tymczasowego").FontSize(6);
            t.Rows[0].Cells[9].Paragraphs.First().Append("Maksymalny przepływ tymczasowy").FontSize(6);
        }
        /// <summary>
        /// Header texts for the eight diagnostic columns, in the order Page fills them, with row 0
        /// marked as header as in standardHeaders.
        /// </summary>
        void diagnosticHeaders(Table t)
        {
            t.Rows[0].TableHeader = true;
            t.Rows[0].Cells[0].Paragraphs.First().Append("Zegar").FontSize(6);
            t.Rows[0].Cells[1].Paragraphs.First().Append("Poziom baterii [%]").FontSize(6);
            t.Rows[0].Cells[2].Paragraphs.First().Append("Poziom sygnału").FontSize(6);
            t.Rows[0].Cells[3].Paragraphs.First().Append("Temperatura[°C]").FontSize(6);
            t.Rows[0].Cells[4].Paragraphs.First().Append("Wysłanych SMS").FontSize(6);
            t.Rows[0].Cells[5].Paragraphs.First().Append("Odebranych SMS").FontSize(6);
            t.Rows[0].Cells[6].Paragraphs.First().Append("Status zaworu").FontSize(6);
            t.Rows[0].Cells[7].Paragraphs.First().Append("Identyfikator aktualnego doładowania").FontSize(6);
        }
    }
}
