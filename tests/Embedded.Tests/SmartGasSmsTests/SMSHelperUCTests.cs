using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Embedded.Tests.EvmeLixUI;
using SmartGasObjCreator;
using Xunit;

namespace Embedded.Tests.SmartGasSmsTests
{
    /// <summary>The SMS helper tab: PDUs decoded and made, SMS sent and received through the GSM modem stand-in.</summary>
    public class SMSHelperUCTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        static bool Pump(Func<bool> done)
        {
            for (int i = 0; i < 250 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        [Fact]
        public void SmsHelper_DecodesPastedPduAndSendsAndReceivesSmsThroughTheModem()
        {
            var phone = new List<ModemStandIn.Sms>();
            ModemStandIn.Network.Join("+48500000077", sms => { lock (phone) phone.Add(sms); });
            using (var line = new PtyPair())
            using (var form = new Form { Width = 900, Height = 600 })
            {
                var modem = new ModemStandIn.Modem(line.OpenB(FileAccess.Read), line.OpenB(FileAccess.Write), null, 0, null) { Number = "+48600000077" };
                new Thread(modem.Run) { IsBackground = true }.Start();
                var uc = new SMSHelperUC { Dock = DockStyle.Fill };
                form.Controls.Add(uc);
                form.Show();
                var answer = Field<TextBox>(uc, "txtAnswSMS");

                Field<TextBox>(uc, "txtSMSPDU").Text = "07918405000000F0440B918405000000F20004622141003425000A0500032A02010102ABCD";
                Field<Button>(uc, "button5").PerformClick();
                Assert.Contains("From: +48500000002", answer.Text);
                Assert.Contains("User data:\r\n0500032A02010102ABCD", answer.Text);

                Field<TextBox>(uc, "txtReceiverNbr").Text = "+48500000077";
                Field<TextBox>(uc, "txtUserData").Text = "0102";
                Field<Button>(uc, "btnGeneratePDU").PerformClick();
                Assert.Equal("0001000B918405000070F7000402" + "0102", Field<TextBox>(uc, "txtSMSPDU").Text);

                Field<EvmeLix.UI.SerialPortSettingsUC>(uc, "spMODEM").PortName = line.A;
                Field<Button>(uc, "btnStart").PerformClick();
                var send = Field<Button>(uc, "button4");
                Assert.True(Pump(() => send.Visible));
                Thread.Sleep(1000); // the modem is set up: echo off, PDU mode, CNMI
                send.PerformClick();
                Assert.True(Pump(() => phone.Count == 1));
                Assert.Equal(new byte[] { 1, 2 }, phone[0].Ud);

                var list = Field<ListBox>(uc, "listBox1");
                Assert.True(Pump(() => list.Items.Count == 1));
                ModemStandIn.Network.Send(new ModemStandIn.Sms { From = "+48500000077", To = "+48600000077", Dcs = 4, Udl = 2, Ud = new byte[] { 3, 4 } });
                Assert.True(Pump(() => list.Items.Count == 2));
                Assert.Contains("From: +48500000077", answer.Text);
                Assert.Contains("User data:\r\n03 04", answer.Text);

                Field<Button>(uc, "btnSTOP").PerformClick();
                modem.Stop();
            }
            ModemStandIn.Network.Leave("+48500000077");
        }
    }
}
