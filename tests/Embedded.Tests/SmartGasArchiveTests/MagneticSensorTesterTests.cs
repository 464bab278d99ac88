using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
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
        const string Key = "000102030405060708090A0B0C0D0E0F";
        Process meter;
        readonly MainForm form;

        public MagneticSensorTesterTests()
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe"));
            meter = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --tcp {port} --serial 77 --key {Key}") { UseShellExecute = false, RedirectStandardOutput = true });
            meter.StandardOutput.ReadLine();
            Assert.True(Wait(() => System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port)));
            SynchronizationContext.SetSynchronizationContext(null);
            form = new MainForm();
            form.Show();
            Find<RadioButton>(form, "rbTcp").Checked = true;
            Find<TextBox>(form, "txtAddress").Text = "127.0.0.1:" + port;
            Find<TextBox>(form, "txtSerialNbr").Text = "77";
            Find<TextBox>(form, "txtKey").Text = Key;
            Find<Button>(form, "btnConnect").PerformClick();
            Assert.True(Wait(() => Find<TextBox>(form, "txtSerial").Text == "77"));
        }

        public void Dispose()
        {
            if (!form.IsDisposed)
                form.Close();
            form.Dispose();
            if (!meter.HasExited)
                meter.Kill();
            meter.Dispose();
        }

        [Fact]
        public void Start_PlotsArrivingSamplesAndTheirExtremes_SetAxisFixesTheRange_StopEndsReading()
        {
            var sg = (SmartGas.SmartGasBase)typeof(MainForm).GetField("sg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            var tester = new SmartGas.WinForms.MainModules.MagneticSensorTesterUC();
            form.Controls.Add(tester);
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
