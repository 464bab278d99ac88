using System;
using System.Linq;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using Xunit;
using Emulator = CTS04Emulator.CTS04Emulator;

namespace Embedded.Tests.CTS04Tests
{
    /// <summary>
    /// The CTS04 device layer over TCP to the CTS04 emulator on 127.0.0.1.
    /// </summary>
    public class CTS04DeviceTests : IDisposable
    {
        readonly Emulator emu = new Emulator(0);
        readonly ICommunication comm;
        readonly ICTS04Device dev;

        public CTS04DeviceTests()
        {
            emu.Start();
            comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            dev = CTS04Config.Form1.CreateDevice(comm, 0, "", 1000);
            Assert.True(comm.Open());
        }

        public void Dispose()
        {
            comm.Close();
            emu.Stop();
        }

        void Login()
        {
            Assert.Equal(ConfigMode.OPTO, dev.EnterConfigMode());
            Assert.True(dev.Login(CTS04AuthMode.Owner, "2222"));
        }

        [Fact]
        public void EnterConfigMode_AndLogin_WrongPasswordIsRefused()
        {
            emu.Gprs = true;
            Assert.Equal(ConfigMode.GPRS, dev.EnterConfigMode());
            Assert.False(dev.Login(CTS04AuthMode.Owner, "9999"));
            Assert.Equal(CTS04AuthMode.Guest, dev.Authorization);
            Assert.True(dev.Login(CTS04AuthMode.Owner, "2222"));
            Assert.Equal(CTS04AuthMode.Owner, dev.GetAuhorizationLevel());
            Assert.True(dev.Logout());
            Assert.Equal(CTS04AuthMode.Guest, dev.Authorization);
        }

        [Fact]
        public void Plate_AndTime_AreReadAndTheTimeIsSet()
        {
            Login();
            var plate = dev.GetInfoTab();
            Assert.Equal("CTS-04", plate.DeviceName);
            Assert.Equal("12345678", plate.FactoryNum);
            Assert.Equal("1.16.0", plate.FirmwareVer);
            var t = new DateTime(2030, 5, 6, 7, 8, 9);
            Assert.True(dev.SetTime(t));
            Assert.InRange((dev.GetTime().Time - t).TotalSeconds, -9, 65);
        }

        [Fact]
        public void Configuration_IsWrittenToFlashAndReadBack()
        {
            Login();
            var all = dev.ConfigurationReadAll(null, null);
            Assert.Equal(4, all.Length);
            Assert.Equal(Emulator.AreaSize, all[2].Data.Length);
            bool? done = null;
            dev.SendConfiguration(new[] { new EEPROMData(ConfigurationType.Profile2, 10, new byte[] { 1, 2, 3 }) }, (ok, ex) => done = ok);
            Assert.True(done);
            Assert.Equal(new byte[] { 1, 2, 3 }, emu.Flash[2].Skip(10).Take(3));
            Assert.Equal(new byte[] { 1, 2, 3 }, dev.ConfigurationRead(ConfigurationType.Profile2, 3, 10).Data);
            // A table the device refuses leaves the flash as it was.
            done = null;
            dev.SendConfiguration(new[] { new EEPROMData(ConfigurationType.Device, 999, new byte[] { 9, 9 }) }, (ok, ex) => done = ok);
            Assert.False(done);
            Assert.NotEqual(9, emu.Flash[0][999]);
        }

        [Fact]
        public void Commands_AreRunAndARefusalOrNoAnswerGivesFalse()
        {
            Assert.False(dev.ExecuteProfile(1));                         // guest
            Login();
            Assert.True(dev.ExecuteProfile(2));
            Assert.True(dev.TurnOnLEDs());
            Assert.Contains((byte)CTS04SubCodes.TurnOnAllLEDs, emu.Commands);
            emu.Refused.Add((byte)CTS04SubCodes.SynchronizeWithNTP);
            Assert.False(dev.SynchronizeWithNTP());
            emu.Silent.Add((byte)CTS04SubCodes.ResetCfgChangesCount);
            Assert.False(dev.ExecuteCommand((byte)CTS04SubCodes.ResetCfgChangesCount));
        }

        [Fact]
        public void Diagnostics_AreRead()
        {
            Login();
            var d = dev.GetDiagnosticInfo();
            Assert.Equal(21.5, d.Temp, 2);
            Assert.Equal("0d 01:00:00", d.RSGazWorkTimeDesc);
            Assert.True(d.IN1 && d.OptoDetect && !d.IN2);
            Assert.Same(d, dev.DiagnosticInfo);
        }

        [Fact]
        public void UnsentData_IsDownloadedInStepsAndCleared()
        {
            Login();
            Assert.True(dev.IsRsGazDataExists(3));
            var data = dev.GetAllUnreadRsGazData(3, 50);
            Assert.Equal(emu.Unsent[3].ToArray(), data);
            Assert.True(dev.ClearRsGazData(3));
            Assert.False(dev.IsRsGazDataExists(3));
            Assert.Null(dev.GetAllUnreadRsGazData(3, 50));
        }
    

        [Fact]
        public void TransparentChannel_ReachesTheGasMeterUntilProgramStop()
        {
            var meter = new GazModemEmulator.Emulator();
            meter.Start();
            try
            {
                emu.MeterEndpoint = "127.0.0.1:" + meter.Port;
                Login();
                Assert.True(dev.OpenChannelWithRsGaz());
                var answer = dev.DataProtocol.Send(FrameFactory.CreateFrame(meter.Address, 9), true);
                Assert.Equal(9 + 0x80, answer.Code);
                Assert.Equal("EMU-GM2", new DeviceInfo09(answer.Data).DeviceType);
                Assert.True(dev.CloseChannelWithRsGaz());
                Assert.True(dev.ExecuteProfile(1));
            }
            finally
            {
                meter.Stop();
            }
        }
    }
}
