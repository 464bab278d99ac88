using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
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
                AppConstants.DeviceNotification.ActiveDevice = null;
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
                AppConstants.DeviceNotification.ActiveDevice = null;
                socat.Kill();
                emu.Stop();
            }
        }
    }
}
