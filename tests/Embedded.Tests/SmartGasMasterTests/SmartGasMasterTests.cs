using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SmartGasMaster;
using Xunit;

namespace Embedded.Tests.SmartGasMasterTests
{
    /// <summary>
    /// The SmartGasMaster window as the user runs it, against the meter stand-in stubs/SmartGasMeter.
    /// </summary>
    public sealed class SmartGasMasterTests : IDisposable
    {
        const string Key = "000102030405060708090A0B0C0D0E0F";
        const uint Serial = 4321;
        readonly Process meter;
        readonly int port;
        readonly MainForm form;

        public SmartGasMasterTests()
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe"));
            meter = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --tcp {port} --serial {Serial} --key {Key}")
            { UseShellExecute = false, RedirectStandardOutput = true });
            meter.StandardOutput.ReadLine();
            SynchronizationContext.SetSynchronizationContext(null);
            form = new MainForm();
            form.Show();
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

        static T Find<T>(Control root, string name) where T : Control
        {
            return root.Controls.Find(name, true).OfType<T>().First();
        }

        static bool Wait(Func<bool> done, int ms = 15000)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        void Connect()
        {
            Find<RadioButton>(form, "rbTcp").Checked = true;
            Find<TextBox>(form, "txtAddress").Text = "127.0.0.1:" + port;
            Find<TextBox>(form, "txtSerialNbr").Text = Serial.ToString();
            Find<TextBox>(form, "txtKey").Text = Key;
            Find<Button>(form, "btnConnect").PerformClick();
            Assert.True(Wait(() => Find<Button>(form, "btnConnect").Text == "Rozłącz"));
        }

        [Fact]
        public void StartsOnConnectionPage_ConnectsOverTcp_FillsHeaderAndShowsTraffic_EndsSession()
        {
            var tree = Find<TreeView>(form, "treeView1");
            Assert.Equal("Połączenie", tree.Nodes[0].Text);
            Assert.IsType<ConnectionSimpleUC>(Find<SplitContainer>(form, "splitContainer2").Panel2.Controls[0]);
            // The transmission view is opened before connecting, as its button does.
            var toolbar = Find<ToolStrip>(form, "toolStrip1");
            toolbar.Items["toolStripButton3"].PerformClick();

            Connect();
            Assert.True(Wait(() => Find<TextBox>(form, "txtSerial").Text == Serial.ToString()));
            Assert.Equal("0.0.0.0", Find<TextBox>(form, "txtFirmware").Text);
            Assert.NotEqual("", Find<Label>(form, "lblDeviceTime").Text);
            Assert.True(Wait(() => Find<RichTextBox>(form, "rchData").Text.Contains("RX:")));

            // The protocol layers window edits the session's packet layer.
            toolbar.Items["tslSGLayers"].PerformClick();
            var grid = Find<PropertyGrid>(Application.OpenForms.Cast<Form>().Last(), "pgPacket");
            Assert.Equal(Serial, ((SmartGas.PacketLayer.PacketCreator)grid.SelectedObject).Serial);

            toolbar.Items["tsTerminate"].PerformClick();
            Assert.True(Wait(() => form.IsDisposed));
        }
    }
}
