using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CTS04Config;
using CTS04Config.DeviceFunc;
using CTS04Config.ServiceFunctions;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using Xunit;
using Emulator = CTS04Emulator.CTS04Emulator;

namespace Embedded.Tests.CTS04Tests
{
    /// <summary>
    /// Service functions of CTS04Config against the emulator: diagnostics, debug output, GSM BTS
    /// lock through the modem, password change.
    /// </summary>
    public class CTS04ServiceTests : IDisposable
    {
        readonly Emulator emu = new Emulator(0);
        readonly ICommunication comm;
        readonly ICTS04Device dev;

        public CTS04ServiceTests()
        {
            emu.Start();
            comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.Owner, "2222"));
            dev = AppConstants.DeviceNotification.ActiveDevice;
        }

        public void Dispose()
        {
            CTS04ConfigTests.EndSession();
            comm.Close();
            emu.Stop();
        }

        [Fact]
        public void Diagnostics_AreReadAgainAndAgainWhileStarted()
        {
            using (var form = new Form())
            using (var view = new DiagnosticV())
            {
                form.Controls.Add(view);
                form.Show();
                int before = emu.Commands.Count(c => c == (byte)CTS04SubCodes.GetDiagnosticInfo);
                var start = (Button)view.Controls.Find("btnStartDiagnostic", true).Single();
                start.PerformClick();
                var until = DateTime.Now.AddSeconds(10);
                while (DateTime.Now < until && emu.Commands.Count(c => c == (byte)CTS04SubCodes.GetDiagnosticInfo) < before + 2)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                view.Stop();
                Assert.True(emu.Commands.Count(c => c == (byte)CTS04SubCodes.GetDiagnosticInfo) >= before + 2);
                // With no device left the commands are off, though the channel is still open.
                AppConstants.DeviceNotification.ActiveDevice = null;
                Assert.False(((Button)view.Controls.Find("btnGetDiagnostic", true).Single()).Enabled);
            }
        }

        [Fact]
        public void DebugModeAndReset_KeyValuesReachTheBootloaderService()
        {
            var found = new System.Collections.Concurrent.ConcurrentQueue<string>();
            using (var form = new Form1())
            {
                form.Show();
                // The channel as Połącz makes it for the connection panel; nothing here reads it.
                ((RadioButton)form.Controls.Find("rbRemote", true).Single()).Checked = true;
                ((TextBox)form.Controls.Find("txtIPAddress", true).Single()).Text = "127.0.0.1";
                ((NumericUpDown)form.Controls.Find("nmPort", true).Single()).Value = emu.Port;
                ((RadioButton)form.Controls.Find("rbTCP", true).Single()).Checked = true;
                var channel = (ICommunication)typeof(Form1).GetMethod("CreateChannel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);
                Assert.Null(Form1.OpenSession(channel, 0, CTS04AuthMode.Owner, "2222"));
                var device = AppConstants.DeviceNotification.ActiveDevice;
                using (var srv = new CTS04BootloaderInfoService(channel))
                {
                    srv.KeyValueFound += (s, e) => found.Enqueue(e.Mnemonic);
                    srv.Start();
                    Assert.True(device.TurnOnDebugMode());
                    for (var until = DateTime.Now.AddSeconds(5); DateTime.Now < until && !found.Contains("VER"); Thread.Sleep(20)) { }
                    Assert.Contains("VER", srv.Keys);
                    // After a reset the bootloader prints its values.
                    Assert.True(device.ResetDevice());
                    for (var until = DateTime.Now.AddSeconds(5); DateTime.Now < until && !found.Contains("BOOT"); Thread.Sleep(20)) { }
                    Assert.Contains("BOOT", srv.Keys);
                }
                form.CloseSession(false);
                // The firmware page's check, 3 s after the plate is read, finds the window.
                for (var until = DateTime.Now.AddSeconds(4); DateTime.Now < until; Thread.Sleep(20))
                    Application.DoEvents();
            }
        }

        [Fact]
        public void Modem_CellsAreScannedAndTheLockListIsWritten()
        {
            Assert.True(dev.SetOptoGsmMode());
            var at = new ATProtocol(comm, TimeSpan.FromSeconds(3), new ManualResetEvent(false));
            Assert.Contains("SIM PIN", at.GetAnswer("at+cpin?"));
            Assert.Null(at.GetAnswer("at+cpin=0000"));
            Assert.NotNull(at.GetAnswer("at+cpin=1234"));
            var scan = at.GetAnswer("at+cnetscan=1");
            Assert.Equal(2, scan.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Count(l => l.StartsWith("Operator:")));
            Assert.NotNull(at.GetAnswer("at*celllock=1,2,1234,5678"));
            Assert.Contains("1,2,1234,5678", at.GetAnswer("at*celllock?"));
            Assert.Equal(new[] { "1234", "5678" }, emu.CellLock);
        }

        [Fact]
        public void Password_IsChangedAndTheNewOneLogsIn()
        {
            Assert.True(dev.ChangePassword(CTS04AuthMode.User, "4321"));
            Assert.False(dev.Login(CTS04AuthMode.User, "1111"));
            Assert.True(dev.Login(CTS04AuthMode.User, "4321"));
            Assert.False(dev.ChangePassword(CTS04AuthMode.Producer, "x"));      // above the level
        }
    }
}
