using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CyroLia.MultiInfoSMS;
using CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1;
using Embedded.Tests.EvmeLixUI;
using SmartGas;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Objects;
using SmartGasMaster;
using Xunit;

namespace Embedded.Tests.SmartGasSmsTests
{
    /// <summary>
    /// The master talking to the meter stand-in through the MultiInfo gateway stand-in: the gateway
    /// sends its SMS into the SMS network, where the meter's GSM modem stand-in takes them, and
    /// queues the meter's answers for GetSms.
    /// </summary>
    public sealed class MultiInfoLinkTests : IDisposable
    {
        const string ServiceNumber = "48600000000";
        readonly GatewayFixture gw = new GatewayFixture();
        readonly PtyPair meterLine = new PtyPair();
        readonly ModemStandIn.Modem meterModem;
        readonly Process meter;
        SmartGasBase master;

        public MultiInfoLinkTests()
        {
            gw.Gateway.JoinNetwork(ServiceNumber);
            meterModem = new ModemStandIn.Modem(meterLine.OpenB(FileAccess.Read), meterLine.OpenB(FileAccess.Write), null, 0, null) { Number = SmsLinkTests.MeterNumber };
            new Thread(meterModem.Run) { IsBackground = true }.Start();
            meter = SmsLinkTests.StartMeter($"--sms {meterLine.A}");
            Thread.Sleep(1500); // the meter's modem is set up (echo off, PDU mode, CNMI)
        }

        void ReadSerialNumber()
        {
            var info = master.ObjSet.InfoObjGroup;
            Obj[] answer = master.SmartGasSender.GetResponse(info.SERIAL_NBR.PreapareGetRequest());
            Assert.NotNull(answer);
            Assert.Equal(SmsLinkTests.Serial, info.SERIAL_NBR.Value);
            Assert.Equal(ObjErrorCode.OBJD_OK, info.SERIAL_NBR.LastOperation);
        }

        [Fact]
        public void Factory_ReadsObjectsAsBinarySmsAndConfirmsTheAnswers()
        {
            var link = MultiInfoFactory.CreateCommunication(SmsLinkTests.MeterNumber, GatewayFixture.Login, GatewayFixture.Password, 7,
                GatewayFixture.Certificate(), "cert", true, false);
            master = SmsLinkTests.Master(new DatagramsCommunication(null, link.Item1, link.Item2, DatagramCreationPolicy.SMS));
            ReadSerialNumber();
            Assert.All(gw.Gateway.Outgoing, s => Assert.Equal(4, s.Dcs));
            Assert.True(GatewayFixture.WaitFor(() => gw.Gateway.Incoming.Count == 0));
            ((IDisposable)link.Item1).Dispose();
        }

        [Fact]
        public void SingleReceiver_TakesOnlyItsMetersDatagrams()
        {
            var client = new HttpSoapApi50WebService();
            var all = new MultiInfoDatagramReceiver(client, GatewayFixture.Login, GatewayFixture.Password, 7, true, 200);
            var other = new MultiInfoSingleReceiver(all, "+48500000099");
            int foreign = 0;
            other.DatagramReceived += (s, e) => foreign++;
            master = SmsLinkTests.Master(new DatagramsCommunication(null, new MultiInfoSingleReceiver(all, SmsLinkTests.MeterNumber),
                new MultiInfoSender(client, GatewayFixture.Login, GatewayFixture.Password, 7, SmsLinkTests.MeterNumber), DatagramCreationPolicy.SMS));
            ReadSerialNumber();
            Assert.Equal(0, foreign);
            Assert.True(GatewayFixture.WaitFor(() => gw.Gateway.Incoming.Count == 0));
            all.Dispose();
        }

        [Fact]
        public void SmsService_HandsTheMetersAnswersOnAsDatagrams()
        {
            var raw = new MultiInfoSMSRawReceiver(GatewayFixture.Login, GatewayFixture.Password, 7, GatewayFixture.Certificate(), "cert", true, 200);
            var repo = new SMSReceiver.SMSRepositoryTest();
            var service = new SMSReceiver.SMSService(repo, raw, -1);
            service.Start();
            raw.Start();
            master = SmsLinkTests.Master(new DatagramsCommunication(null, new SMSDatagramReceiver(service, SmsLinkTests.MeterNumber),
                new MultiInfoSender(new HttpSoapApi50WebService(), GatewayFixture.Login, GatewayFixture.Password, 7, SmsLinkTests.MeterNumber), DatagramCreationPolicy.SMS));
            ReadSerialNumber();
            Assert.NotEmpty(repo.GetSMSes(ServiceNumber));
            service.Stop();
            GatewayFixture.Stop(raw);
        }

        public void Dispose()
        {
            master?.Disconnect();
            Thread.Sleep(300); // the gateway still answers the receiver's last read
            if (!meter.HasExited)
                meter.Kill();
            meter.Dispose();
            meterModem.Stop();
            meterLine.Dispose();
            gw.Dispose();
        }
    }
}
