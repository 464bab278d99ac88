using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SmartGasMaster;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;
using Xunit;

namespace Embedded.Tests.SmartGasArchiveTests
{
    /// <summary>
    /// The SmartGasMaster window connected over TCP to the meter stand-in stubs/SmartGasMeter,
    /// started with the given options.
    /// </summary>
    sealed class MeterWindow : IDisposable
    {
        const string Key = "000102030405060708090A0B0C0D0E0F";
        readonly Process meter;
        public readonly MainForm Form;

        public MeterWindow(uint serial, string options = "")
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe"));
            meter = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --tcp {port} --serial {serial} --key {Key} {options}") { UseShellExecute = false, RedirectStandardOutput = true });
            meter.StandardOutput.ReadLine();
            Assert.True(Wait(() => System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port)));
            SynchronizationContext.SetSynchronizationContext(null);
            Form = new MainForm();
            Form.Show();
            Find<RadioButton>(Form, "rbTcp").Checked = true;
            Find<TextBox>(Form, "txtAddress").Text = "127.0.0.1:" + port;
            Find<TextBox>(Form, "txtSerialNbr").Text = serial.ToString();
            Find<TextBox>(Form, "txtKey").Text = Key;
            Find<Button>(Form, "btnConnect").PerformClick();
            Assert.True(Wait(() => Find<TextBox>(Form, "txtSerial").Text == serial.ToString()));
        }

        public SmartGas.SmartGasBase Sg
        {
            get { return (SmartGas.SmartGasBase)typeof(MainForm).GetField("sg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Form); }
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
                Form.Close();
            Form.Dispose();
            if (!meter.HasExited)
                meter.Kill();
            meter.Dispose();
        }
    }
}
