using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Embedded.Tests.EvmeLixUI;
using EvmeLix;
using EvmeLix.Factories;
using SmartGas;
using SmartGas.DatagramLayer;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.DatagramLayer.ModemSenderReceiver.SMS;
using SmartGas.Helpers;
using SmartGas.Objects;
using SmartGasMaster;
using Xunit;

namespace Embedded.Tests.SmartGasSmsTests
{
    /// <summary>
    /// The master talking to the meter stand-in (stubs/SmartGasMeter, the project's SlaveDevice)
    /// by SMS: each side has a GSM modem stand-in (stubs/ModemStandIn) on its own pty, and the two
    /// stand-ins share the SMS network of this process.
    /// </summary>
    public sealed class SmsLinkTests : IDisposable
    {
        public const string Key = "000102030405060708090A0B0C0D0E0F", MeterNumber = "+48500000002", MasterNumber = "+48600000001";
        public const uint Serial = 4321;
        readonly PtyPair masterLine = new PtyPair(), meterLine = new PtyPair();
        readonly ModemStandIn.Modem masterModem, meterModem;
        readonly Process meter;
        SmartGasBase master;

        static ModemStandIn.Modem StartModem(PtyPair line, string number)
        {
            var m = new ModemStandIn.Modem(line.OpenB(FileAccess.Read), line.OpenB(FileAccess.Write), null, 0, null) { Number = number };
            new Thread(m.Run) { IsBackground = true }.Start();
            return m;
        }

        public SmsLinkTests()
        {
            masterModem = StartModem(masterLine, MasterNumber);
            meterModem = StartModem(meterLine, MeterNumber);
            meter = StartMeter($"--sms {meterLine.A}");
        }

        public static Process StartMeter(string args)
        {
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SmartGasMeter/bin/Release/net48/SmartGasMeter.exe"));
            var p = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {args} --serial {Serial} --key {Key}") { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadLine();
            return p;
        }

        /// <summary>A master for the meter's key and serial number, connected through dc</summary>
        public static SmartGasBase Master(DatagramsCommunication dc)
        {
            SynchronizationContext.SetSynchronizationContext(null);
            var sg = new SmartGasBase();
            sg.PacketFact.PrivateKey = SmartGasHelpers.GetPrivateKey(Key);
            sg.PacketFact.Serial = Serial;
            sg.PacketFact.SerialON = true;
            sg.PacketFact.EncryptionON = true;
            sg.TimeoutRetriesCfg.AckTimeout = TimeSpan.FromSeconds(8);
            sg.Connect(dc);
            Assert.True(sg.IsConnected);
            return sg;
        }

        [Fact]
        public void Sms_ReadsObjectsFromTheMeterThroughTheModem()
        {
            ReadObjectsBySms();
        }

        void ReadObjectsBySms()
        {
            var comm = CommunicationFactory.CreateCommunicationDebug(CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = masterLine.A }));
            var modem = new WavecommModem(comm, null);
            master = Master(new DatagramsCommunication(comm, new ModemDatagramReceiver(modem, MeterNumber),
                new ModemDatagramSender(modem, MeterNumber, TimeSpan.Zero), DatagramCreationPolicy.SMS));
            Assert.True(SpinWait.SpinUntil(() => modem.IsInit, 5000));
            var info = master.ObjSet.InfoObjGroup;
            Obj[] answer = master.SmartGasSender.GetResponse(info.SERIAL_NBR.PreapareGetRequest(), master.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET.PreapareGetRequest());
            Assert.NotNull(answer);
            Assert.Equal(Serial, info.SERIAL_NBR.Value);
            Assert.Equal(ObjErrorCode.OBJD_OK, info.SERIAL_NBR.LastOperation);
            Assert.Contains(master.Datagrams, d => d.Direction == Dir.Received);
        }

        [Fact]
        public void DebugSniffer_PullsTheSmsDatagramsOutOfTheMetersTrace()
        {
            var trace = new MemoryStream();
            meterModem.Trace = trace;
            ReadObjectsBySms();
            meterModem.Trace = null;

            using (var debugLine = new PtyPair())
            {
                var comm = CommunicationFactory.CreateCommunicationDebug(CommunicationFactorySerialPort.CreateCommunication(new SerialPortSettings { PortName = debugLine.A }));
                var requests = new DatagramDebugSMSDetectorSender(comm);
                var answers = new DatagramDebugSMSDetectorReceiver(comm);
                var found = new System.Collections.Generic.List<DatagramArgs>();
                requests.DatagramSent += (s, e) => { lock (found) found.Add(e); };
                answers.DatagramReceived += (s, e) => { lock (found) found.Add(e); };
                Assert.True(comm.Open());
                using (var device = debugLine.OpenB(FileAccess.Write))
                    foreach (var chunk in trace.ToArray().Select((b, i) => new { b, i }).GroupBy(x => x.i / 64))
                    {
                        device.Write(chunk.Select(x => x.b).ToArray(), 0, chunk.Count());
                        device.Flush();
                    }
                var sent = master.Datagrams.Where(d => d.Direction == Dir.Sent).Select(d => d.Datagram.GetBinary()).ToArray();
                var received = master.Datagrams.Where(d => d.Direction == Dir.Received).Select(d => d.Datagram.GetBinary()).ToArray();
                Assert.True(SpinWait.SpinUntil(() => found.Count >= sent.Length + received.Length, 5000));
                comm.Close();
                // What the meter read is what the master sent, and the other way round; each keeps
                // the master's direction, as the mobile data and Bluetooth sniffers give it.
                Assert.Equal(sent, found.Where(f => f.Direction == Dir.Sent).Select(f => f.Datagram.GetBinary()));
                Assert.Equal(received, found.Where(f => f.Direction == Dir.Received).Select(f => f.Datagram.GetBinary()));
            }
        }

        public void Dispose()
        {
            master?.Disconnect();
            if (!meter.HasExited)
                meter.Kill();
            meter.Dispose();
            masterModem.Stop();
            meterModem.Stop();
            masterLine.Dispose();
            meterLine.Dispose();
        }
    }
}
