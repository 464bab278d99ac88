using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DORRENIX;
using EvmeLix;
using EvmeLix.Devices;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using GazModemEmulator;
using ObraLix;
using ObraLix.Modules;
using Xunit;

namespace Embedded.Tests.ObraLixTests
{
    /// <summary>
    /// CRP-03 ID devices and their calculator against the GazModem emulator on 127.0.0.1, which
    /// plays a NORTEDOR-03 with ID firmware 1.5 (password 1234).
    /// </summary>
    public class CRP03DeviceTests : IDisposable
    {
        readonly Emulator emu = new Emulator { Password = "1234" };
        readonly ICommunication comm;
        readonly GazModemProtocol protocol;

        public CRP03DeviceTests()
        {
            emu.Plate = new[] { "Producent", "NORTEDOR-03", "00123", "24", "1", "2.1-1.5", "BL-1.0-3" };
            emu.Start();
            comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, new ManualResetEvent(false));
            Assert.True(comm.Open());
            protocol = new GazModemProtocol(comm, 1000, 0, 1, new GazModemProtocolSettings(), 0);
        }

        public void Dispose()
        {
            comm.Close();
            emu.Stop();
        }

        static DeviceInfo09 Plate(string devType, string firmware)
        {
            return new DeviceInfo09(Encoding.ASCII.GetBytes("Producent\0" + devType + "\0001\024\01\0" + firmware + "\0"));
        }

        ICRP03ID Create(string user = "SERVICE", string pass = "1234")
        {
            return new CRPCMK03Factory().CreateID(new GazModem2Device(protocol, 1).GetDeviceInfo09(), protocol, 1, user, pass);
        }

        [Fact]
        public void CreateID_PicksDeviceByFirmwareVersion()
        {
            var f = new CRPCMK03Factory();
            Assert.IsType<CRP03Device2>(f.CreateID(Plate("NORTEDOR-03", "2.1-1.4"), protocol, 1, "", ""));
            Assert.IsType<CRP03Device>(f.CreateID(Plate("NORTEDOR-03", "2.1-1.3"), protocol, 1, "", ""));
            Assert.IsType<CRP03Device2>(f.CreateID(Plate("CRP-03", "2.1-2.6"), protocol, 1, "", ""));
            Assert.IsType<CRP03Device>(f.CreateID(Plate("CRP-03", "2.1-2.5"), protocol, 1, "", ""));
            Assert.Null(f.CreateID(Plate("CPT-04 E", "2.1-9.9"), protocol, 1, "", ""));
        }

        [Fact]
        public void Device2_PlateTunnelFlashServiceRightsAndLanguage()
        {
            var dev = (CRP03Device2)Create();
            var plate = dev.GetInfoPlate09();
            Assert.Equal("1.5", plate.FirmwareID);
            Assert.Equal("BL-1.0-3", plate.Bootloader);

            var calc = dev.OpenIDCalcChannel();
            Assert.True(emu.TunnelOpen);
            Assert.Equal("NORTEDOR-03", calc.GetPlate().DeviceType);
            Assert.Equal("SERVICE", calc.User);
            Assert.True(dev.CloseIDCalcChannel());
            Assert.False(emu.TunnelOpen);
            Assert.Null(dev.ActiveCalculator);

            Assert.Equal(FlashState.OK, dev.CheckFlashState());
            Assert.True(dev.ClearFirmwareFlash());
            Assert.True(dev.WriteFlash(0x1000, new byte[] { 1, 2, 3 }));
            Assert.Equal(new byte[] { 1, 2, 3 }, emu.Flash[0x1000]);

            byte err;
            Assert.True(dev.ServiceFunction(ServiceFuncCode.ReplaceBattery, out err));
            Assert.Equal(100, emu.BatteryPercent);
            Assert.True(dev.SetBatteryLevel(40, out err));
            Assert.False(dev.SetBatteryLevel(140, out err));
            Assert.Equal(4, err);
            Assert.Equal(40, emu.BatteryPercent);

            var rights = dev.ReadAllAuthLevels(255);
            Assert.Equal(new ushort[] { 0, 1, 2 }, rights.Select(w => w.Item1));
            Assert.Equal(new[] { 0x000F, 0x0003, 0x0001 }, rights.Select(w => (int)w.Item2));

            var lang = new MemoryStream(Encoding.ASCII.GetBytes("@1000\n0102FFFF\n@2000\nFFFF\nq\n"));
            Assert.True(dev.WriteLanguageFile(lang));
            Assert.Equal(new byte[] { 1, 2, 0xFF, 0xFF }, emu.LangFlash[0x1000]);
            Assert.False(emu.LangFlash.ContainsKey(0x2000));      // erased flash already holds 0xFF
            Assert.True(emu.LangFlashReady);

            // A wrong password: the device refuses with its login error.
            var wrong = (CRP03Device2)Create(pass: "0000");
            Assert.Equal(FlashState.Error, wrong.CheckFlashState());
            Assert.False(wrong.ServiceFunction(ServiceFuncCode.ResetCounters, out err));
            Assert.Equal((byte)eKBFD.eeF106_ErrorLogin, err);
        }

        [Fact]
        public void Device2_UpgradeErasesWritesPagesRestartsAndReadsPlate()
        {
            var dev = Create();
            var steps = new List<UpgradeStep>();
            var done = new ManualResetEvent(false);
            BootResult boot = null;
            DeviceInfo09 after = null;
            bool ok = false;
            dev.BootCompleted += (s, e) => boot = e;
            var bootKeys = new List<string>();
            dev.BootloadProgress += (s, e) => { lock (bootKeys) bootKeys.Add(e.Mnemonic + "=" + e.Value); };
            dev.Upgrade(new[] { new Page(0x8000, new byte[] { 9, 8 }), new Page(0x8002, new byte[] { 7 }) },
                (ex, success, plate) => { ok = success; after = plate; done.Set(); },
                (step, percent) => { lock (steps) if (!steps.Contains(step)) steps.Add(step); }, 10);

            Assert.True(done.WaitOne(15000));
            Assert.True(ok);
            Assert.Equal("NORTEDOR-03", after.DeviceType);
            Assert.True(boot.Success);
            Assert.Equal(new[] { UpgradeStep.FlashCleared, UpgradeStep.FirmwareSending, UpgradeStep.FirmwareSent, UpgradeStep.Restarted, UpgradeStep.Booted }, steps.ToArray());
            Assert.Equal(new uint[] { 0x8000, 0x8002 }, emu.Flash.Keys);
            Assert.Equal(1, emu.Restarts);
            Assert.Equal(new[] { "BOOT=1.00", "APP=OK" }, bootKeys);
        }

        [Fact]
        public void OldDevice_UsesItsOwnTunnelFlashAndServiceCommands()
        {
            emu.Plate[5] = "2.1-1.3";
            var dev = Create();
            Assert.IsType<CRP03Device>(dev);

            Assert.NotNull(dev.OpenIDCalcChannel());
            Assert.True(emu.TunnelOpen);
            emu.Flash[0] = new byte[] { 1 };
            Assert.True(dev.ClearFirmwareFlash());
            Assert.Empty(emu.Flash);
            Assert.Equal(FlashState.OK, dev.CheckFlashState());
            byte err;
            Assert.True(dev.ServiceFunction(ServiceFuncCode.ResetCounters, out err));
            Assert.Equal(new ushort[] { 9 }, emu.ServiceActions);
        }

        class Lcd : IRemoteDesktop
        {
            public int Reads;
            public Stream GetScreen(Action<Stream> progress)
            {
                // The device sends the screen RLE-coded: 3 x 0x00, 2 x 0xFF.
                Reads++;
                return new MemoryStream(new RLEDecoder().Decode(new byte[] { 3, 0x00, 2, 0xFF }));
            }
            public bool LCDControl(LCDControl action) { return true; }
        }

        [Fact]
        public void RemoteScreen_IsPolledDecodedAndDelivered()
        {
            var lcd = new Lcd();
            var monitor = new VirtualDesktopMonitorLight(new ManualResetEvent(false), null, lcd);
            var got = new ManualResetEvent(false);
            var stopped = new ManualResetEvent(false);
            byte[] screen = null;
            monitor.ScreenReceived += (s, e) => { if (screen == null) { screen = ((MemoryStream)e.Data).ToArray(); got.Set(); } };
            monitor.MonitorStopped += (s, e) => stopped.Set();

            monitor.Start(20);
            Assert.True(got.WaitOne(5000));
            monitor.Stop();
            Assert.True(stopped.WaitOne(5000));

            Assert.Equal(new byte[] { 0, 0, 0, 0xFF, 0xFF }, screen);
            Assert.Equal(new byte[] { 3, 0x00, 2, 0xFF }, new RLEDecoder().Encode(screen));
        }
    }
}
