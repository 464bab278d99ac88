using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using EvmeLix.GazService;
using GazModemEmulator;
using Xunit;

namespace Embedded.Tests.EvmeLixTests
{
    /// <summary>
    /// GazModemProtocol, the GazModem-2 device, the values reader and GazServiceMaster against the
    /// device emulator on 127.0.0.1.
    /// </summary>
    public class GazModemDeviceTests : IDisposable
    {
        readonly Emulator emu = new Emulator();
        readonly ICommunication comm;

        public GazModemDeviceTests()
        {
            emu.Start();
            comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, new ManualResetEvent(false));
            Assert.True(comm.Open());
        }

        public void Dispose()
        {
            comm.Close();
            emu.Stop();
        }

        GazModemProtocol Protocol(IProtocolSettings settings = null)
        {
            return new GazModemProtocol(comm, 500, 0, 1, settings ?? new GazModemProtocolSettings(), 0);
        }

        [Fact]
        public void Protocol_ReadsPlateTablesAndValues()
        {
            var dev = new GazModem2Device(Protocol(), 1);
            var info = dev.GetDeviceInfo09();
            Assert.Equal("EMU-GM2", info.DeviceType);
            Assert.Equal(new[] { "FW 1.00", "BL 1.00" }, info.OtherInfo);

            dev.RefreshDPTable();
            dev.RefreshKWDBTable();
            Assert.Equal(new[] { "Vb", "T", "P", "Nazwa", "Alarm" }, dev.DPTable.Parameters.Select(p => p.Name));
            Assert.Equal(GMDataType.FLOAT, dev.DPTable["P"].ValueCode);
            Assert.Equal(new ushort[] { 0, 1, 2, 3, 4 }, dev.KWDBTable.Parameters.Select(p => p.Position));

            var zd = new GazModemRequest<ZDParams>(dev.DataProtocol, 0x03, RawDataFactory.GetData(10, 1), 1).GetResponse();
            Assert.Equal(GMResult.Ok, zd.Result);
            Assert.Equal(new[] { "-Brak zasilania", "Zmiana konfiguracji" }, zd.Answer.Parameters.Select(p => p.Description));
            Assert.Equal(new[] { 2, 5 }, zd.Answer.Parameters.Select(p => (int)p.Code));
            Assert.Equal(new ushort[] { 0, 1 }, zd.Answer.Parameters[1].Parameters);

            var vals = new GazModemRequest<CurrentValuesGM2>(dev.DataProtocol, 0x0D, RawDataFactory.GetData(5, 0), 1) { Storage = dev }.GetResponse().Answer.Parameters;
            Assert.Equal(new object[] { 12345u, (short)2150, 101.3f, "Stacja 1", false }, vals.Select(v => v.Value));
            Assert.Equal(21.5, (double)new DPItem(vals[1].DPParam).GetValue(vals[1].Value), 6);

            // With session addressing each frame carries the next sender address and only the
            // answer sent back to it is taken.
            var ses = Protocol();
            ses.SesIDActive = true;
            ses.StartSA = 100;
            Assert.Equal(101, ses.Send(FrameFactory.CreateFrame(1, 0x09), true).ReceiverAddress);
            Assert.Equal(102, ses.Send(FrameFactory.CreateFrame(1, 0x09), true).ReceiverAddress);

            // Another address does not answer: null after the retries.
            Assert.Null(new GazModem2Device(Protocol(), 2).GetDeviceInfo09());
        }

        [Fact]
        public void Protocol_AuthorizesWritesWhenDeviceAsks()
        {
            emu.Password = "tajne";
            var prot = Protocol();
            byte[] data;
            using (var w = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                w.WriteWordValue(2);
                w.WriteValue(GMDataType.FLOAT, 99.5f);
                data = w.RawData;
            }
            var denied = new GazModemRequestAutoAuthorize<BoolDataAnswer>(prot, 0x0E, data, 1, new GazModemAuth("SERVICE", "zle")).GetResponse();
            Assert.Equal(GMResult.AuthorizationRequest, denied.Result);
            Assert.Equal(101.3f, emu.DP[2].Value);

            var resp = new GazModemRequestAutoAuthorize<BoolDataAnswer>(prot, 0x0E, data, 1, new GazModemAuth("SERVICE", "tajne")).GetResponse();
            Assert.Equal(GMResult.Ok, resp.Result);
            Assert.True(resp.Answer.Result);
            Assert.Equal(99.5f, emu.DP[2].Value);
        }

        [Fact]
        public void ValuesReader_ReadsCyclicallyPausesAndRestoresKwdbOrder()
        {
            var dev = new GazModem2Device(Protocol(), 1);
            dev.RefreshDPTable();
            dev.RefreshKWDBTable();
            Func<byte, ushort, ValueItemGM2[]> get = (n, i) =>
            {
                var r = new GazModemRequest<CurrentValuesGM2>(dev.DataProtocol, 0x0D, RawDataFactory.GetData(n, i), 1) { Storage = dev }.GetResponse();
                return r == null || r.Answer == null ? null : r.Answer.Parameters;
            };
            var reader = GazModemValuesReaderFactory.CreateValuesReader(dev, get);
            var reads = new List<ValuesArgs<ValueItemGM2>>();
            int kwdbSettings = 0, paused = 0;
            var stopped = new ManualResetEvent(false);
            reader.ValuesRead += (s, e) => { lock (reads) reads.Add(e); };
            reader.SettingKWDB += (s, e) => kwdbSettings++;
            reader.Paused += (s, e) => paused++;
            reader.ReadingStopped += (s, e) => stopped.Set();

            reader.Start(TimeSpan.FromMilliseconds(100), new ushort[] { 2, 0 });
            Assert.True(ChannelTests.WaitFor(() => { lock (reads) return reads.Count >= 3; }));
            lock (reads)
            {
                Assert.True(reads.All(r => r.ReadOK));
                Assert.Equal(new object[] { 101.3f, 12345u }, reads[0].Data.Select(v => v.Value));
                Assert.True((reads[2].TimeStamp - reads[1].TimeStamp).TotalMilliseconds >= 90);
            }
            Assert.Equal(new ushort[] { 2, 0 }, emu.KWDB.Take(2));

            reader.PauseResume();
            Assert.True(reader.IsPaused);
            Assert.True(ChannelTests.WaitFor(() => paused > 0));
            int count; lock (reads) count = reads.Count;
            Thread.Sleep(300);
            lock (reads) Assert.Equal(count, reads.Count);
            reader.PauseResume();
            Assert.True(ChannelTests.WaitFor(() => { lock (reads) return reads.Count > count; }));

            reader.Stop();
            Assert.True(stopped.WaitOne(3000));
            Assert.False(reader.IsBusy);
            Assert.Equal(2, kwdbSettings);
            Assert.Equal(new ushort[] { 0, 1, 2, 3, 4 }, emu.KWDB);

            // ReadOnce finds the wanted order inside the current table and reads from there.
            var once = reader.ReadOnce(new ushort[] { 3, 4 });
            Assert.Equal(new object[] { "Stacja 1", false }, once.Select(v => v.Value));
        }

        [Fact]
        public void GazServiceMaster_ReadsAndWritesDeviceValues()
        {
            var gs = new GazServiceMaster(Protocol(new GazServiceProtocolSettings()), 0x0101, 0x27);
            ushort num = 0; var label = new StringBuilder();
            Assert.True(gs.ReadLabelGazService(ref num, ref label));
            Assert.Equal(7, num);
            Assert.Equal("GazService EMU", label.ToString());

            var now = DateTime.MinValue;
            Assert.True(gs.GetDateTime(ref now));
            Assert.True(Math.Abs((DateTime.Now - now).TotalSeconds) < 5);

            Assert.True(gs.WritePresentValues(5000, 30, 0.25f, 7, false, 6));
            uint tot = 0; ushort pow = 0; float w = 0; byte eh = 0, dg = 0; bool dls = true;
            Assert.True(gs.ReadPresentValues(ref tot, ref pow, ref w, ref eh, ref dls, ref dg));
            Assert.Equal(new object[] { 5000u, (ushort)30, 0.25f, (byte)7, false, (byte)6 }, new object[] { tot, pow, w, eh, dls, dg });

            Assert.True(gs.WriteAdditionalValues(5, 4, 3, 2, 0xBEEF));
            byte a = 0, b = 0, c = 0, d = 0; ushort n2 = 0;
            Assert.True(gs.ReadAdditionalValues(ref a, ref b, ref c, ref d, ref n2));
            Assert.Equal(new object[] { (byte)5, (byte)4, (byte)3, (byte)2, (ushort)0xBEEF }, new object[] { a, b, c, d, n2 });

            byte idx = 2; ushort mode = 3; string phone = "+48123456789";
            Assert.True(gs.WritePhoneNumber(ref idx, ref mode, ref phone));
            ushort m2 = 0; string p2 = null;
            Assert.True(gs.ReadPhoneNumber(2, ref m2, ref p2));
            Assert.Equal(Tuple.Create((ushort)3, "+48123456789"), Tuple.Create(m2, p2));

            Assert.True(gs.WritePIN("4321"));
            var pin = new StringBuilder();
            Assert.True(gs.ReadPIN(ref pin));
            Assert.Equal("4321", pin.ToString());

            Assert.True(gs.WriteGSM(false, 9));
            bool act = true; ushort ident = 0;
            Assert.True(gs.ActiveGSM(ref act, ref ident));
            Assert.False(act);
            Assert.Equal(9, ident);

            long bat = 0; ulong work = 0;
            Assert.True(gs.ChangeBatteryState());
            Assert.True(gs.ReadBatteryLevel(ref bat, ref work));
            Assert.Equal(100, bat);
            Assert.True(gs.SendSMS());
            Assert.Equal(1, emu.SmsSent);
        }
    }
}
