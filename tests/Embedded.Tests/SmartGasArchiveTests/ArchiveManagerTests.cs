using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OxyPlot;
using OxyPlot.Series;
using SmartGas.WinForms.Client;
using SmartGasMaster;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;
using Xunit;

namespace Embedded.Tests.SmartGasArchiveTests
{
    /// <summary>
    /// The archive module ("Dane archiwalne") in the SmartGasMaster window, against the meter
    /// stand-in stubs/SmartGasMeter holding 70 days of data: hourly records latched each gas day
    /// and a monthly record at each month's start.
    /// </summary>
    public sealed class ArchiveManagerTests : IDisposable
    {
        static readonly string ConfigFile = AppDomain.CurrentDomain.BaseDirectory + "archiveConfig.bin";
        readonly MeterWindow window;
        readonly MainForm form;

        public ArchiveManagerTests()
        {
            File.Delete(ConfigFile);
            window = new MeterWindow(78, "--data 70");
            form = window.Form;
        }

        public void Dispose()
        {
            window.Dispose();
            File.Delete(ConfigFile);
        }

        /// <summary>
        /// Opens the archive module from the tree and the tab of one archive.
        /// </summary>
        CArchiveUC OpenArchive(bool daily)
        {
            var tree = Find<TreeView>(form, "treeView1");
            var panel = Find<SplitContainer>(form, "splitContainer2").Panel2;
            Assert.True(Wait(() => tree.Nodes.Count > 1 && panel.Controls.Count > 0 && panel.Controls[0] is SmartGas.WinForms.MainModules.Configuration.Schedules.SchedulesPageUC));
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Dane archiwalne");
            var page = panel.Controls[0];
            Find<TabControl>(page, "tabControl1").SelectedIndex = daily ? 0 : 1;
            return Find<CArchiveUC>(page, daily ? "dailyArchive" : "monthlyArchive");
        }

        static void Read(CArchiveUC archive, DateTime from, DateTime to)
        {
            Find<DateTimePicker>(archive, "dtpFrom").Value = from;
            Find<DateTimePicker>(archive, "dtpTo").Value = to;
            var get = Find<Button>(archive, "btnGet");
            get.PerformClick();
            Assert.True(Wait(() => get.Enabled, 60000));
        }

        static string[] ExportCsv(CArchiveUC archive, ArchivesRaportMode mode)
        {
            string path = Path.GetTempFileName();
            try
            {
                archive.ExportCsv(mode, path);
                return File.ReadAllLines(path, Encoding.UTF8);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ReadsTheArchiveOverTheSpan_ShowsTableAndGrowthChart_ExportsBothCsvForms(bool daily)
        {
            var archive = OpenArchive(daily);
            Read(archive, DateTime.Today.AddDays(daily ? -5 : -65), DateTime.Now);
            Assert.Equal("", Find<Label>(archive, "lblInfo").Text);

            var table = (DataTable)Find<DataGridView>(archive, "dataGridView1").DataSource;
            // Five gas days, or the two months begun since.
            Assert.InRange(table.Rows.Count, daily ? 4 : 2, daily ? 6 : 3);
            var times = table.Rows.Cast<DataRow>().Select(r => DateTime.Parse((string)r["Czas rejestracji"])).ToArray();
            Assert.All(times, t => Assert.InRange(t, DateTime.Today.AddDays(daily ? -6 : -66), DateTime.Now));
            Assert.All(table.Rows.Cast<DataRow>(), r => Assert.NotEqual("", r["Objętość"]));

            // The chart plots the volume counter at each record and the growths between.
            var chart = Find<SmartGas.WinForms.HelpersUC.Base.ChartCtrlUC>(archive, "chartCtrlUC1");
            var plot = chart.Controls.OfType<OxyPlot.WindowsForms.PlotView>().First();
            var model = plot.Model;
            Assert.Equal(table.Rows.Count, model.Series.OfType<LineSeries>().First(s => s.Title == "Objętość").Points.Count);
            var growth = model.Series.OfType<StairStepSeries>().First(s => s.Title == "Przyrost objętości");
            Assert.True(growth.Points.Count >= table.Rows.Count);
            Assert.True(growth.Points.All(p => p.Y >= 0) && growth.Points.Any(p => p.Y > 0));
            var legend = Find<FlowLayoutPanel>(archive, "flpLegend").Controls.OfType<CheckBox>().ToArray();
            Assert.Equal(model.Series.Select(s => s.Title), legend.Select(c => c.Text));
            // The growths show; a series whose axis starts hidden shows with it once ticked.
            Assert.True(growth.IsVisible);
            var temperature = model.Series.OfType<LineSeries>().First(s => s.Title == "Temperatura");
            var temperatureAxis = model.Axes.First(a => a.Key == temperature.YAxisKey);
            Assert.False(temperature.IsVisible || temperatureAxis.IsAxisVisible);
            legend.First(c => c.Text == "Temperatura").Checked = true;
            Assert.True(temperature.IsVisible && temperatureAxis.IsAxisVisible);
            Assert.All(temperature.Points, p => Assert.InRange(p.Y, temperatureAxis.ActualMinimum, temperatureAxis.ActualMaximum));
            using (var image = chart.GetImage())
                Assert.True(image.Width > 10);

            var full = ExportCsv(archive, ArchivesRaportMode.Full);
            var simple = ExportCsv(archive, ArchivesRaportMode.Simple);
            Assert.Equal(table.Rows.Count + 1, full.Length);
            Assert.Equal(table.Rows.Count + 1, simple.Length);
            Assert.Equal("Czas;Status;Objętość;Energia", simple[0]);
            Assert.Equal(table.Columns.Cast<DataColumn>().Select(c => c.ColumnName), full[0].Split(';'));
            Assert.Equal(string.Join(";", table.Rows[0].ItemArray), full[1]);
            Assert.StartsWith(full[1].Split(';')[0] + ";", simple[1]);

            // The Word report: the readings and diagnostics tables, a row a record, and the chart.
            string doc = Path.GetTempFileName();
            try
            {
                archive.ExportDoc(doc);
                using (var word = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(doc, false))
                {
                    var tables = word.MainDocumentPart.Document.Body.Elements<DocumentFormat.OpenXml.Wordprocessing.Table>().ToArray();
                    Assert.True(tables.Length >= 2);
                    Assert.All(tables.Take(2), t => Assert.Equal(table.Rows.Count + 1, t.Elements<DocumentFormat.OpenXml.Wordprocessing.TableRow>().Count()));
                    Assert.NotEmpty(word.MainDocumentPart.ImageParts);
                }
            }
            finally
            {
                File.Delete(doc);
            }
        }

        [Fact]
        public void ValuesChosenInTheConfiguration_AreTheOnesRead_AndAreKeptForTheNextStart()
        {
            var archive = OpenArchive(true);
            var config = Find<Button>(archive, "btnConfig");
            config.PerformClick();
            Find<CheckBox>(archive, "chckTemperature").Checked = false;
            config.PerformClick();
            Assert.Empty(archive.Controls.Find("chckTemperature", true));
            Read(archive, DateTime.Today.AddDays(-3), DateTime.Now);
            var table = (DataTable)Find<DataGridView>(archive, "dataGridView1").DataSource;
            Assert.True(table.Rows.Count > 0);
            Assert.All(table.Rows.Cast<DataRow>(), r => Assert.Equal("", r["Temperatura"]));
            Assert.All(table.Rows.Cast<DataRow>(), r => Assert.NotEqual("", r["Bateria"]));

            var again = new CArchiveUC();
            var vm = new ArchiveVM(null, new SmartGas.Archive.ReadDataConfiguration(), true);
            again.Init(null, vm);
            Assert.False(vm.Configuration.isTemperaturechkd);
            Assert.True(vm.Configuration.isBatterychkd);
        }
    }
}
