using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using SmartGasMaster;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;
using Xunit;

namespace Embedded.Tests.SmartGasArchiveTests
{
    /// <summary>
    /// The magnetic sensor tester in the SmartGasMaster window, against the meter stand-in
    /// stubs/SmartGasMeter, whose sensor reads a turning field.
    /// </summary>
    public sealed class MagneticSensorTesterTests : IDisposable
    {
        readonly MeterWindow window = new MeterWindow(77);

        public void Dispose()
        {
            window.Dispose();
        }

        [Fact]
        public void Start_PlotsArrivingSamplesAndTheirExtremes_SetAxisFixesTheRange_StopEndsReading()
        {
            var sg = window.Sg;
            var tester = new SmartGas.WinForms.MainModules.MagneticSensorTesterUC();
            window.Form.Controls.Add(tester);
            tester.Init(sg);
            var chart = Find<PulseDataAnalyzer.ChartUC>(tester, "chartUC1");
            var model = (PlotModel)typeof(PulseDataAnalyzer.ChartUC).GetField("pm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(chart);
            Find<NumericUpDown>(tester, "nmDelay").Value = 20;

            Find<Button>(tester, "btnStart").PerformClick();
            Assert.True(Wait(() => int.Parse(Find<Label>(tester, "lblReceivedPackets").Text) >= 5));
            Find<Button>(tester, "btnStop").PerformClick();
            Assert.True(Find<Button>(tester, "btnStart").Enabled);
            var x = ((LineSeries)model.Series[0]).Points;
            Assert.True(x.Count >= 5);
            // The samples are the meter's field in mT (raw counts × 0.0011), and they change.
            Assert.True(x.All(p => Math.Abs(p.Y) <= 1700 * 0.0011 + 1e-9));
            Assert.True(x.Select(p => p.Y).Distinct().Count() > 1);
            Assert.StartsWith("[oś]: [min - max - Δ] |   X: ", Find<TextBox>(tester, "txtMinMax").Text);
            // A sample already on its way is still shown; after it nothing more comes.
            Wait(() => false, 200);
            int count = x.Count;
            Wait(() => false, 300);
            Assert.Equal(count, x.Count);

            Find<NumericUpDown>(tester, "nmMin").Value = -2;
            Find<NumericUpDown>(tester, "nmMax").Value = 2;
            Find<Button>(tester, "btnSetAxis").PerformClick();
            var axis = model.Axes.First(a => a.Key == "X");
            Assert.Equal(-2, axis.Minimum);
            Assert.Equal(2, axis.Maximum);
            // The plot view draws the model.
            using (var bmp = new System.Drawing.Bitmap(chart.Width, chart.Height))
                chart.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, chart.Width, chart.Height));
        }
    }
}
