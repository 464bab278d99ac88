using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GalmeBex;
using Xunit;

namespace Embedded.Tests.PrineNex
{
    public class ConnectTests
    {
        static Process start(string args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrineNex-03.exe");
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false });
        }

        [Fact]
        public void Start_MalformedIpArgumentIsRefusedWithMessage_PresetsConnect()
        {
            // the GPRS mode must be written in capitals: "tcp" is refused with the program's message,
            // which comes before the main window (title "PrineNex-03")
            using (var p = start("IP:127.0.0.1:4001:tcp"))
                try { Assert.True(PrineNexFixture.WaitWindow("\"PrineNex-03\"", 15000)); }
                finally { p.Kill(); }
            using (var f = new PrineNexFixture())
            using (var p = start("IP:127.0.0.1:" + f.Port + ":TCP PASS:1:1234 CONNECT"))
                try
                {
                    Assert.True(PrineNexFixture.WaitWindow("\"PrineNex-03 0.12.2.1\"", 15000));
                    System.Threading.Thread.Sleep(3000);
                    Assert.Contains("\"0.12.2\"", PrineNexFixture.Windows()); // FVER shown
                    Assert.DoesNotContain("\"PrineNex-03\"", PrineNexFixture.Windows());
                }
                finally { p.Kill(); }
        }

        [Theory]
        [InlineData("rbTCP")]
        [InlineData("rbUDP")]
        [InlineData("rbLocal")]
        [InlineData("rbModem")]
        public void Connect_EachMode_ReadsFirmwareVersion(string mode)
        {
            using (var f = new PrineNexFixture())
            {
                if (mode == "rbLocal" || mode == "rbModem")
                {
                    string pty = "/tmp/ttyCMBtest" + f.Port;
                    f.Emu.BridgePty(pty, mode == "rbLocal" ? f.Port : f.ModemPort);
                    f.C<ComboBox>("cbPort").Text = pty;
                    f.C<TextBox>("tbTel").Text = "601234567";
                }
                f.Connect(mode);
                Assert.Equal("0.12.2", f.C<Label>("lblFirmwareV").Text);
                Assert.Equal("001234", f.C<Label>("lblSerialV").Text);
                Assert.False(f.C<Button>("btnConnect").Enabled);
                f.Form.Disconnect();
                Assert.True(f.C<Button>("btnConnect").Enabled);
            }
        }

        [Fact]
        public void Connect_WrongPasswordIsRefused()
        {
            using (var f = new PrineNexFixture())
            {
                var ex = Assert.Throws<Exception>(() => f.Connect("rbTCP", "9999"));
                Assert.StartsWith(lng.MessageBoxText.Errors.LoginError, ex.Message);
                Assert.True(f.C<Button>("btnConnect").Enabled);
            }
        }
    }
}
