using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SmartGasMaster;
using Xunit;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;

namespace Embedded.Tests.SmartGasRequestsTests
{
    /// <summary>
    /// The SmartGasMaster window connected over TCP to the meter stand-in stubs/SmartGasMeter.
    /// </summary>
    public abstract class MeterSession : IDisposable
    {
        protected const string Key = "000102030405060708090A0B0C0D0E0F";
        readonly Process meter;
        protected readonly MainForm form;

        protected MeterSession()
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe"));
            meter = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --tcp {port} --serial 55 --key {Key}") { UseShellExecute = false, RedirectStandardOutput = true });
            meter.StandardOutput.ReadLine();
            Assert.True(Wait(() => System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port)));
            SynchronizationContext.SetSynchronizationContext(null);
            form = new MainForm();
            form.Show();
            Find<RadioButton>(form, "rbTcp").Checked = true;
            Find<TextBox>(form, "txtAddress").Text = "127.0.0.1:" + port;
            Find<TextBox>(form, "txtSerialNbr").Text = "55";
            Find<TextBox>(form, "txtKey").Text = Key;
            Find<Button>(form, "btnConnect").PerformClick();
            Assert.True(Wait(() => Find<TextBox>(form, "txtSerial").Text == "55"));
        }

        protected SmartGas.SmartGasBase Sg
        {
            get { return (SmartGas.SmartGasBase)typeof(MainForm).GetField("sg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form); }
        }

        /// <summary>
        /// Opens a module from the tree as the user does.
        /// </summary>
        protected Control Open(string module)
        {
            var tree = Find<TreeView>(form, "treeView1");
            var panel = Find<SplitContainer>(form, "splitContainer2").Panel2;
            Assert.True(Wait(() => tree.Nodes.Count > 1 && !(panel.Controls[0] is ConnectionSimpleUC)));
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == module);
            return panel.Controls[0];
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
    }
}
