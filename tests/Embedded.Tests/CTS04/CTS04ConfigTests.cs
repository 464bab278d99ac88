using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CTS04Config;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using EvmeLix.SerialPort;
using Xunit;
using Emulator = CTS04Emulator.CTS04Emulator;

namespace Embedded.Tests.CTS04Tests
{
    /// <summary>
    /// The CTS04Config program: start, and a session as Form1 opens it against the emulator.
    /// </summary>
    public class CTS04ConfigTests
    {
        /// <summary>
        /// No device is active, and the panels of earlier tests no longer follow the notifier
        /// (in the program they live as long as the main window).
        /// </summary>
        internal static void EndSession()
        {
            AppConstants.DeviceNotification.ActiveDevice = null;
            typeof(NotificationBase).GetField("PropertyChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(AppConstants.DeviceNotification, null);
        }

        [Fact]
        public void Program_StartsAndKeepsRunning()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CTS04Config.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                var exited = p.WaitForExit(6000);
                if (!exited) p.Kill();
                Assert.False(exited, p.StandardError.ReadToEnd());
            }
        }

        [Fact]
        public void Session_OverTcp_LogsInAndReadsThePlate_WrongPasswordGivesAMessage()
        {
            var emu = new Emulator(0);
            emu.Start();
            try
            {
                var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
                Assert.NotNull(Form1.OpenSession(comm, 0, CTS04AuthMode.User, "bad"));
                comm.Close();
                comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
                Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.User, "1111"));
                var dev = AppConstants.DeviceNotification.ActiveDevice;
                Assert.Equal("CTS-04", dev.InfoTab.DeviceName);
                Assert.Equal(CTS04AuthMode.User, dev.Authorization);
                Assert.NotNull(dev.LastReadTime);
                comm.Close();
            }
            finally
            {
                CTS04ConfigTests.EndSession();
                emu.Stop();
            }
        }

        [Fact]
        public void Session_OverPtySerialLink_ReadsThePlate()
        {
            var emu = new Emulator(0);
            emu.Start();
            var link = "/tmp/ttyCTS04-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var socat = Process.Start(new ProcessStartInfo("socat", $"pty,link={link},raw,echo=0 tcp:127.0.0.1:{emu.Port}") { UseShellExecute = false });
            try
            {
                for (int i = 0; i < 50 && !File.Exists(link); i++) Thread.Sleep(100);
                var comm = CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = link, Baud = 9600 });
                Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.Guest, ""));
                Assert.Equal("12345678", AppConstants.DeviceNotification.ActiveDevice.InfoTab.FactoryNum);
                comm.Close();
            }
            finally
            {
                CTS04ConfigTests.EndSession();
                socat.Kill();
                emu.Stop();
            }
        }
    

        /// <summary>
        /// Clicks the button and returns the caption of the message box the command shows (closed
        /// from a timer, which the box's own loop runs).
        /// </summary>
        internal static string ClickAndReadBox(Button button)
        {
            return ReadBox(button.PerformClick);
        }

        /// <summary>
        /// Runs the action and returns the caption of the message box shown meanwhile or after it.
        /// </summary>
        internal static string ReadBox(Action action)
        {
            string caption = null;
            var before = Application.OpenForms.Cast<Form>().ToList();   // a box an earlier test left is not this one
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.GetType().Name.Contains("MessageBox") && !before.Contains(f))
                        {
                            caption = f.Text;
                            f.Close();
                            break;
                        }
                };
                timer.Start();
                action();
                var until = DateTime.Now.AddSeconds(10);
                while (caption == null && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            return caption;
        }

        [Fact]
        public void DeviceFunctions_ShowOkOrTheErrorBox()
        {
            var emu = new Emulator(0);
            emu.Start();
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            using (var form = new Form())
            using (var uc = new CTS04Config.DeviceFunc.CTS04FunctionsUC())
            {
                try
                {
                    form.Controls.Add(uc);
                    form.Show();
                    Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.Owner, "2222"));
                    Button btn(string name) => (Button)uc.Controls.Find(name, true).Single();
                    Assert.Equal("OK", ClickAndReadBox(btn("btnProfile2")));
                    Assert.Contains((byte)CTS04SubCodes.ExecuteProfile, emu.Commands);
                    Assert.Equal("OK", ClickAndReadBox(btn("btnSensSMS1")));
                    emu.Refused.Add((byte)CTS04SubCodes.SynchronizeWithNTP);
                    Assert.Equal(CTS04Config.Properties.Resources.Błąd, ClickAndReadBox(btn("btnSynchronizeNTP")));
                }
                finally
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        f.Close();
                    CTS04ConfigTests.EndSession();
                    comm.Close();
                    emu.Stop();
                }
            }
        }
    

        /// <summary>
        /// The main window, shown, with the channel as Połącz would have made it.
        /// </summary>
        internal static Form1 ShowForm(ICommunication comm)
        {
            var form = new Form1();
            form.Show();
            SetChannel(form, comm);
            return form;
        }

        static void SetChannel(Form1 form, ICommunication comm)
        {
            typeof(Form1).GetField("channel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, comm);
        }

        [Fact]
        public void Disconnect_LogsOutStopsTheProgramAndClosesTheChannel()
        {
            var emu = new Emulator(0);
            emu.Start();
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            try
            {
                using (var form = ShowForm(comm))
                {
                    Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.User, "1111"));
                    Assert.True(((Button)form.Controls.Find("btnModemUpgrade", true).Single()).Enabled);
                    form.CloseSession(true);
                    Assert.Null(AppConstants.DeviceNotification.ActiveDevice);
                    Assert.False(comm.IsOpen);
                    // The pages heard the channel close before the device went: their buttons are off.
                    Assert.False(((Button)form.Controls.Find("btnModemUpgrade", true).Single()).Enabled);
                    Assert.Contains((byte)CTS04SubCodes.Logout, emu.Commands);
                    Assert.Equal(0, emu.Auth);
                    // The firmware page checks for updates 3 s after the plate is read; the window
                    // stays until then.
                    for (var until = DateTime.Now.AddSeconds(4); DateTime.Now < until; Thread.Sleep(20))
                        Application.DoEvents();
                }
            }
            finally
            {
                CTS04ConfigTests.EndSession();
                emu.Stop();
            }
        }

        [Fact]
        public void DeviceInfoPage_CommandsAreOffWithoutASession_OnAfterPołącz()
        {
            var emu = new Emulator(0);
            emu.Start();
            var cfg = AppConstants.Configuration;
            bool local = cfg.IsLocal, tcp = cfg.IsTCP;
            string ip = cfg.IPAddress;
            int port = cfg.IPPort;
            byte auth = cfg.AuthMode;
            try
            {
                cfg.IsLocal = false; cfg.IsTCP = true; cfg.IPAddress = "127.0.0.1"; cfg.IPPort = emu.Port; cfg.AuthMode = (byte)CTS04AuthMode.Owner;
                using (var form = new Form1())
                {
                    form.Show();
                    Button btn(string name) => (Button)form.Controls.Find(name, true).Single();
                    Assert.False(btn("btnReset").Enabled);
                    Assert.False(btn("btnProgramStop").Enabled);
                    Assert.True(btn("btnDiagnostics").Enabled);
                    form.Controls.Find("txtPassword", true).Single().Text = "2222";
                    btn("btnConnect").PerformClick();
                    for (var until = DateTime.Now.AddSeconds(20); !btn("btnDisconnect").Enabled && DateTime.Now < until; Thread.Sleep(10))
                        Application.DoEvents();
                    Assert.True(btn("btnReset").Enabled);
                    var info = (TabPage)form.Controls.Find("tabInfo", true).Single();
                    ((TabControl)info.Parent).SelectedTab = info;   // a hidden button does not click
                    Assert.Equal("OK", ClickAndReadBox(btn("btnProgramStop")));
                    btn("btnDisconnect").PerformClick();
                    Assert.False(btn("btnReset").Enabled);
                    Assert.False(btn("btnProgramStop").Enabled);
                    // The firmware page's check, 3 s after the plate is read, finds the window.
                    for (var until = DateTime.Now.AddSeconds(4); DateTime.Now < until; Thread.Sleep(20))
                        Application.DoEvents();
                }
            }
            finally
            {
                cfg.IsLocal = local; cfg.IsTCP = tcp; cfg.IPAddress = ip; cfg.IPPort = port; cfg.AuthMode = auth;
                CTS04ConfigTests.EndSession();
                emu.Stop();
            }
        }

        /// <summary>
        /// Opens a session on a pool thread, as Połącz does, pumping the window's messages meanwhile.
        /// </summary>
        static string OpenSessionAsConnect(ICommunication comm)
        {
            var open = System.Threading.Tasks.Task.Run(() => Form1.OpenSession(comm, 0, CTS04AuthMode.Owner, "2222"));
            while (!open.IsCompleted)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return open.Result;
        }

        [Fact]
        public void Connect_AfterTheConfigurationPageChangedVersion_Succeeds()
        {
            var emu = new Emulator(0);
            emu.Start();
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            try
            {
                using (var form = ShowForm(comm))
                {
                    Assert.Null(OpenSessionAsConnect(comm));
                    var show = typeof(Form1).GetMethod("ShowConfiguration", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    Assert.True((bool)show.Invoke(form, new object[] { "14" }));
                    var profile = (Control)typeof(ConfigurationV).GetField("prof1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form.ConfigurationView);
                    ((TabControl)profile.Parent.Parent).SelectedTab = (TabPage)profile.Parent;   // the user looks at profile 1
                    Application.DoEvents();
                    Assert.True((bool)show.Invoke(form, new object[] { "16" }));   // the v14 page is disposed
                    form.CloseSession(true);
                    comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
                    SetChannel(form, comm);
                    Assert.Null(OpenSessionAsConnect(comm));
                    form.CloseSession(true);
                    // The firmware page's check, 3 s after the plate is read, finds the window.
                    for (var until = DateTime.Now.AddSeconds(4); DateTime.Now < until; Thread.Sleep(20))
                        Application.DoEvents();
                }
            }
            finally
            {
                CTS04ConfigTests.EndSession();
                emu.Stop();
            }
        }
    }
}
