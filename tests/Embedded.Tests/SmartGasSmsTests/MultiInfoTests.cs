using System;
using System.Collections.Generic;
using System.Linq;
using CyroLia.MultiInfoSMS;
using CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1;
using SMSReceiver;
using Xunit;

namespace Embedded.Tests.SmartGasSmsTests
{
    public class MultiInfoTests
    {
        [Fact]
        public void RawReceiver_RaisesEachSmsAndConfirmsIt()
        {
            using (var gw = new GatewayFixture())
            {
                var rx = new MultiInfoSMSRawReceiver(GatewayFixture.Login, GatewayFixture.Password, 7, GatewayFixture.Certificate(), "cert", true, 200);
                var got = new List<SMSInArg>();
                rx.SMSReceived += (s, e) => { lock (got) got.Add(e); };
                gw.Gateway.Enqueue("+48500000002", "48600000000", "0102FF", true);
                gw.Gateway.Enqueue("+48500000003", "48600000000", "Stan licznika", false);
                rx.Start();
                Assert.True(rx.IsBusy);
                Assert.True(GatewayFixture.WaitFor(() => got.Count == 2 && gw.Gateway.Incoming.Count == 0));
                GatewayFixture.Stop(rx);
                Assert.False(rx.IsBusy);

                Assert.Equal("+48500000002", got[0].Originator);
                Assert.Equal("48600000000", got[0].Destination);
                Assert.True(got[0].IsBinary);
                Assert.Equal("0102FF", got[0].Data);
                Assert.True((DateTime.Now - got[0].TimeStamp).TotalMinutes < 1);
                Assert.False(got[1].IsBinary);
                Assert.Equal("Stan licznika", got[1].Data);
                Assert.Equal(2, got[1].Id);
            }
        }

        [Fact]
        public void DatagramReceiver_LeavesTheMessagesAtTheGatewayUntilAHandlerIsThere()
        {
            using (var gw = new GatewayFixture())
            {
                gw.Gateway.Enqueue("+48500000002", "48600000000", "0102FF", true);
                var rx = new MultiInfoDatagramReceiver(new HttpSoapApi50WebService(), GatewayFixture.Login, GatewayFixture.Password, 7, true, 200);
                System.Threading.Thread.Sleep(600);
                Assert.False(gw.Gateway.Incoming.Single().HandedOut);
                rx.DatagramReceived += (s, e) => { };
                Assert.True(GatewayFixture.WaitFor(() => gw.Gateway.Incoming.All(m => m.HandedOut)));
                rx.Dispose();
            }
        }

        [Fact]
        public void Client_SendsRawSmsAndRejectsWrongPassword()
        {
            using (var gw = new GatewayFixture())
            {
                var client = new HttpSoapApi50WebService();
                long id = client.SendSmsRaw(GatewayFixture.Login, GatewayFixture.Password,
                    new ApiSmsOutRaw { ServiceId = 7, Destination = "48500000002", Data = "00AB", Dcs = 4 }, true);
                Assert.True(id > 0);
                var sent = gw.Gateway.Outgoing.Single();
                Assert.Equal("48500000002", sent.Destination);
                Assert.Equal("00AB", sent.Data);
                Assert.Equal(4, sent.Dcs);
                Assert.Null(client.GetSms(GatewayFixture.Login, GatewayFixture.Password, 7, 100, true, false));
                Assert.ThrowsAny<Exception>(() => client.GetSms(GatewayFixture.Login, "zle", 7, 100, true, false));
            }
        }

        [Fact]
        public void SMSService_ReplaysStoredNewerThanIdThenForwardsLive()
        {
            using (var gw = new GatewayFixture())
            {
                var repo = new SMSRepositoryTest();
                for (int i = 0; i < 3; i++)
                    repo.Save(new SMSInArg("+4850000000" + i, "48600000000", true, DateTime.Now, "0" + i, 0, 0));
                var rx = new MultiInfoSMSRawReceiver(GatewayFixture.Login, GatewayFixture.Password, 7, GatewayFixture.Certificate(), "cert", true, 200);

                var service = new SMSService(repo, rx, 0);
                var got = new List<SMSInArg>();
                service.SMSReceived += (s, e) => { lock (got) got.Add(e); };
                service.Start();
                rx.Start();
                Assert.Equal(new[] { "01", "02" }, got.Select(g => g.Data));

                gw.Gateway.Enqueue("+48500000009", "48600000000", "09", true);
                Assert.True(GatewayFixture.WaitFor(() => got.Count == 3));
                Assert.Equal("09", got[2].Data);
                Assert.Equal(3, got[2].Id);
                Assert.Equal(4, repo.GetSMSes().Length);
                service.Stop();
                GatewayFixture.Stop(rx);
                Assert.False(service.IsBusy);
            }
        }
    }
}
