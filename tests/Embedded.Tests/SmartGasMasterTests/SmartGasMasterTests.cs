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
    public sealed partial class SmartGasMasterTests : IDisposable
    {
        const string Key = "000102030405060708090A0B0C0D0E0F";
        const uint Serial = 4321;
        Process meter;
        readonly int port;
        readonly MainForm form;
        readonly EvmeLixUI.PtyPair line = new EvmeLixUI.PtyPair();

        public SmartGasMasterTests()
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            SynchronizationContext.SetSynchronizationContext(null);
            form = new MainForm();
            form.Show();
        }

        /// <summary>
        /// The meter on one link: TCP, or the serial line (it holds that one open).
        /// </summary>
        void StartMeter(bool serialLine, string options = "")
        {
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe"));
            string link = serialLine ? "--pty " + line.A : "--tcp " + port;
            meter = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {link} --serial {Serial} --key {Key} {options}")
            { UseShellExecute = false, RedirectStandardOutput = true });
            meter.StandardOutput.ReadLine();
            // The meter announces itself before its listener is up.
            Assert.True(serialLine || Wait(() => System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port), 5000));
        }

        public void Dispose()
        {
            if (!form.IsDisposed)
                form.Close();
            form.Dispose();
            if (meter != null && !meter.HasExited)
                meter.Kill();
            meter?.Dispose();
            line.Dispose();
        }

        /// <summary>
        /// Posts to the form's thread, as the program's WindowsFormsSynchronizationContext does. Under
        /// Mono that context posts to the thread of the first control it saw, in a test run the
        /// thread of an earlier test, which pumps no messages any more: a worker's completion
        /// would never arrive.
        /// </summary>
        sealed class FormContext : SynchronizationContext
        {
            readonly Control control;
            public FormContext(Control control) { this.control = control; }
            public override void Post(SendOrPostCallback d, object state) { control.BeginInvoke(d, new[] { state }); }
        }

        internal static T Find<T>(Control root, string name) where T : Control
        {
            return root.Controls.Find(name, true).OfType<T>().First();
        }

        internal static bool Wait(Func<bool> done, int ms = 15000)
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

        void Connect(bool serialLine = false, string meterOptions = "")
        {
            StartMeter(serialLine, meterOptions);
            Find<RadioButton>(form, serialLine ? "rbSerial" : "rbTcp").Checked = true;
            Find<TextBox>(form, "txtPort").Text = line.B;
            Find<TextBox>(form, "txtAddress").Text = "127.0.0.1:" + port;
            Find<TextBox>(form, "txtSerialNbr").Text = Serial.ToString();
            Find<TextBox>(form, "txtKey").Text = Key;
            Find<Button>(form, "btnConnect").PerformClick();
            // Connected, the header shows the meter's name plate.
            Assert.True(Wait(() => Find<TextBox>(form, "txtSerial").Text == Serial.ToString()));
        }

        /// <summary>
        /// Opens a module of a group as its node in the tree does.
        /// </summary>
        Control Open(string module)
        {
            var tree = Find<TreeView>(form, "treeView1");
            var panel = Find<SplitContainer>(form, "splitContainer2").Panel2;
            // After connecting the second module of the configuration group opens.
            Assert.True(Wait(() => tree.Nodes.Count > 1 && panel.Controls[0] is SmartGas.WinForms.MainModules.Configuration.Schedules.SchedulesPageUC));
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == module);
            return panel.Controls[0];
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StartsOnConnectionPage_ConnectsOverTcpOrSerialLine_FillsHeaderAndShowsTraffic_EndsSession(bool serialLine)
        {
            var tree = Find<TreeView>(form, "treeView1");
            Assert.Equal("Połączenie", tree.Nodes[0].Text);
            Assert.IsType<ConnectionSimpleUC>(Find<SplitContainer>(form, "splitContainer2").Panel2.Controls[0]);
            // The transmission view is opened before connecting, as its button does.
            var toolbar = Find<ToolStrip>(form, "toolStrip1");
            toolbar.Items["toolStripButton3"].PerformClick();

            Connect(serialLine);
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
    
        [Fact]
        public void CyclicSender_SendsTheRequestEveryIntervalAndCountsUntilStopped()
        {
            Connect();
            var sg = (SmartGas.SmartGasBase)typeof(MainForm).GetField("sg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            var cyclic = new SmartGas.WinForms.HelpersUC.Others.CyclicSender();
            form.Controls.Add(cyclic);
            cyclic.Init(sg);
            Find<TextBox>(cyclic, "txtCyclic").Text = EvmeLix.HexHelpers.GetBytesToString(sg.ObjSet.InfoObjGroup.SERIAL_NBR.PreapareGetRequest().GetBinary());
            Find<NumericUpDown>(cyclic, "nmCyclic").Value = 50;
            Find<CheckBox>(cyclic, "chckWait4Ans").Checked = true;
            int before = sg.Packets.Count;
            SynchronizationContext.SetSynchronizationContext(new FormContext(form));
            Find<Button>(cyclic, "btnStartCyclic").PerformClick();
            Assert.True(Wait(() => int.Parse(Find<Label>(cyclic, "lblCount").Text) >= 3));
            Find<Button>(cyclic, "btnStopCycklic").PerformClick();
            // Stopped (a request in flight is still answered and counted), Start comes back and the count stays.
            Assert.True(Wait(() => Find<Button>(cyclic, "btnStartCyclic").Visible));
            var count = Find<Label>(cyclic, "lblCount").Text;
            Wait(() => false, 500);
            Assert.Equal(count, Find<Label>(cyclic, "lblCount").Text);
            // Each cycle is one request and its answer.
            Assert.True(sg.Packets.Count - before >= 6);
            Assert.Equal(Serial, sg.ObjSet.InfoObjGroup.SERIAL_NBR.Value);
        }
    
        [Fact]
        public void Configuration_ReadsEditsWritesAndReadsBackTheDeviceConfiguration()
        {
            Connect();
            var sg = (SmartGas.SmartGasBase)typeof(MainForm).GetField("sg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            var page = Open("Konfiguracja");
            Assert.IsType<SmartGas.WinForms.MainModules.Configuration.ConfigurationUC>(page);
            var tools = Find<ToolStrip>(page, "toolStrip1");
            Func<string, bool> run = name =>
            {
                tools.Items[name].PerformClick();
                return Wait(() => tools.Items[name].Enabled);
            };
            Assert.True(run("tsbGet"));
            var ftp = Find<TextBox>(page, "txtFTP");
            var server = ((SmartGas.Objects.CRS04ObjSet)sg.ObjSet).CRS04TempGroup.FTP_SERVER;
            ftp.Text = "ftp.test";
            Assert.Equal("ftp.test", server.Value);
            Assert.True(run("tsbSend"));
            Assert.Equal("", Find<ToolStrip>(page, "toolStrip1").Items["tslInfo"].Text);
            server.Value = "";
            Assert.True(run("tsbGet"));
            Assert.Equal("ftp.test", ftp.Text);
        }
    
        [Fact]
        public void Schedules_ReadEditedWrittenAndReadBack()
        {
            Connect();
            var page = Open("Harmonogramy");
            var tools = Find<ToolStrip>(page, "toolStrip1");
            Func<string, bool> run = name =>
            {
                tools.Items[name].PerformClick();
                return Wait(() => tools.Items[name].Enabled);
            };
            Assert.True(run("tsbGet"));
            var tabs = Find<TabControl>(page, "tabControl1");
            Assert.True(Wait(() => tabs.TabPages.Count > 2));
            var model = (SmartGas.Schedules.ScheduleModel)tabs.TabPages[2].Tag;
            model.Hour = 7;
            model.Minute = 30;
            Assert.True(run("tsbSend"));
            Assert.Equal("", tools.Items["tslInfo"].Text);
            // Read again with an edit unsent and the editor focused, as a click in it leaves it; an
            // error of the window's thread would end the program.
            model.Hour = 0;
            Find<SmartGas.WinForms.MainModules.Configuration.Schedules.SchedulesUC>(page, "SchedulesUC").ActiveControl = Find<PropertyGrid>(page, "pgSchedule");
            Exception error = null;
            ThreadExceptionEventHandler caught = (s, e) => error = e.Exception;
            Application.ThreadException += caught;
            try { Assert.True(run("tsbGet")); }
            finally { Application.ThreadException -= caught; }
            Assert.Null(error);
            Assert.True(Wait(() => ((SmartGas.Schedules.ScheduleModel)tabs.TabPages[2].Tag).Hour == 7));
            Assert.Equal(30, ((SmartGas.Schedules.ScheduleModel)tabs.TabPages[2].Tag).Minute);
        }

        [Fact]
        public void FirmwareUpgrade_Succeeds_EndsTheSession_AndTheWindowGoesOn()
        {
            Connect();
            var sg = Session();
            var page = Open("Aktualizacja firmware");
            // A firmware file as the meter link tests build it (version 1.2.3.4, newer than the meter's).
            var file = (byte[])typeof(Embedded.Tests.SmartGasTests.MeterLinkTests).GetMethod("FirmwareFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Invoke(null, new object[] { new byte[] { 1, 2, 3, 4 }, new[] { new byte[200] } });
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, file);
            // As the file chosen in the dialog of Wskaż.
            page.GetType().GetMethod("firmwarePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { path });
            // A window thread held by the session's lock is woken, so that the test ends and fails.
            bool held = false;
            var ui = Thread.CurrentThread;
            using (new System.Threading.Timer(w => { held = true; ui.Interrupt(); }, null, 60000, Timeout.Infinite))
                OnDialog(() =>
                {
                    Find<Button>(page, "btnStart").PerformClick();
                    Assert.True(Wait(() => !sg.IsConnected, 60000));
                }, dlg => dlg.Close());
            File.Delete(path);
            Assert.False(held);
            // Back on the connection page.
            Assert.True(Wait(() => Find<TreeView>(form, "treeView1").Nodes.Count == 1));
        }
    }
}
