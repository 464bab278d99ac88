/*
 * Writes a landscape Word report of test results to a stream the caller supplies, using the DocX
 * library. Generate builds the same logo header, page-numbered footers and title as the archive
 * report. It then fills a seven-column table with one row per test returned by Testelpers.GetAll
 * for the group. It ends with a summary of passed and failed counts from GroupTestResultsCount.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.IO;
using System.Drawing;
using Novacode;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests.Raports
{
    public class DocTestRaport : IRaportGenerator
    {
        Bitmap logo;

        public DocTestRaport(Bitmap companyLogo)
        {
            this.logo = companyLogo;
        }

        public void Generate(TestGroup group, Stream stream)
        {
            using (DocX document = DocX.Create(stream))
            {
                document.PageLayout.Orientation = Orientation.Landscape;
                document.AddHeaders();
                document.AddFooters();

                var header = document.Headers.odd;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    logo.Save(memoryStream, logo.RawFormat);
                    // Rewinds after saving the logo so AddImage reads the image from its first
                    // byte.
                    memoryStream.Seek(0, SeekOrigin.Begin);
                    var picture = document.AddImage(memoryStream).CreatePicture(50, 200);
                    var headerParagraph = header.InsertParagraph();
                    headerParagraph.InsertPicture(picture, 0);
                    headerParagraph.InsertParagraphBeforeSelf(document.InsertParagraph());
                }

                document.Footers.first.PageNumbers = true;
                document.Footers.even.PageNumbers = true;
                document.Footers.odd.PageNumbers = true;

                var titleParagraph = document.InsertParagraph();
                titleParagraph
                    .Append($"Raport wykonanych testów")
                    .Font(new FontFamily("Times New Roman"))
                    .FontSize(28D)
                    .Color(Color.FromArgb(46, 116, 181));
                titleParagraph.Alignment = Alignment.center;
                titleParagraph.Append(Environment.NewLine);
                List<TestModel> testStats = Testelpers.GetAll(group);
                // Row 0 holds headers and row i+1 holds test i, so the table needs one row more
                // than the test count; an empty group gives a header-only table.
                Table t = document.AddTable(testStats.Count + 1, 7);
                // Seven widths, one per column; the name and comment columns get the widest share.
                t.SetWidths(new float[] { 20f, 20f, 300f, 40, 50, 50, 300f });
                t.Rows[0].TableHeader = true;
                t.Rows[0].BreakAcrossPages = false;
                t.Rows[0].Cells[0].Paragraphs.First().Append("Lp.");
                t.Rows[0].Cells[1].Paragraphs.First().Append("ID");
                t.Rows[0].Cells[2].Paragraphs.First().Append("Nazwa Testu");
                t.Rows[0].Cells[3].Paragraphs.First().Append("Wyniki");
                t.Rows[0].Cells[4].Paragraphs.First().Append("Początek");
                t.Rows[0].Cells[5].Paragraphs.First().Append("Koniec");
                t.Rows[0].Cells[6].Paragraphs.First().Append("Komentarz");
                for (int i = 0; i < testStats.Count; i++)
                {
                    // Each row is kept whole on one page rather than split across a page break.
                    t.Rows[i + 1].BreakAcrossPages = false;
                    // Lp. is the 1-based position in the list, separate from the test's own Id.
                    t.Rows[i + 1].Cells[0].Paragraphs.First().Append((i + 1).ToString());
                    t.Rows[i + 1].Cells[1].Paragraphs.First().Append(testStats[i].Id.ToString());
                    t.Rows[i + 1].Cells[2].Paragraphs.First().Append(testStats[i].Name);
                    t.Rows[i + 1].Cells[3].Paragraphs.First().Append(testStats[i].Result.ToString());
                    // Only the result cell is colored, with the color chosen from the result by
                    // TestResultColors.RowColor.
                    t.Rows[i + 1].Cells[3].FillColor = TestResultColors.RowColor(testStats[i].Result);
                    // Start and stop times use their default ToString, with no fixed pattern such
                    // as the archive report uses.
                    t.Rows[i + 1].Cells[4].Paragraphs.First().Append(testStats[i].StartTime.ToString());
                    t.Rows[i + 1].Cells[5].Paragraphs.First().Append(testStats[i].StopTime.ToString());
                    t.Rows[i + 1].Cells[6].Paragraphs.First().Append(testStats[i].Comment);
                } 
                

                document.InsertTable(t);

                var pp = document.InsertParagraph();

                // GroupTestResultsCount is called once for each figure; Item1 is printed under the
                // passed label and Item2 under the failed label.
                pp.AppendLine($"Podsumowanie: {Environment.NewLine}" +
                    $"Liczba testów ukończonych pozytywnie: {group.GroupTestResultsCount().Item1}" +
                    $"{Environment.NewLine}Liczba testów ukończonych niepowodzeniem: {group.GroupTestResultsCount().Item2}");
                document.Save();
            }
        }
    }
}
