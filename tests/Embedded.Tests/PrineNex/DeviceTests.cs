using System;
using System.IO;
using System.Windows.Forms;
using GalmeBex;
using Xunit;

namespace Embedded.Tests.PrineNex
{
    public class DeviceTests
    {
        static PrineNexFixture connected()
        {
            var alarmsDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alarms");
            if (Directory.Exists(alarmsDir)) Directory.Delete(alarmsDir, true);
            var f = new PrineNexFixture();
            f.Connect("rbTCP");
            return f;
        }

        [Fact]
        public void Alarms_TwoPagesExported_OnlyNew_Erase()
        {
            using (var f = connected())
            {
                f.Form.ReadAlarms(false);
                var lv = f.C<ListView>("lvAlarms");
                Assert.Equal(20, lv.Items.Count);
                Assert.Equal("20", lv.Items[0].SubItems[5].Text);
                Assert.Equal("1", lv.Items[19].SubItems[5].Text);
                Assert.Equal("Input 1 opened", lv.Items[19].SubItems[2].Text);
                string csv = Path.GetTempFileName();
                f.Form.ExportAlarms(csv);
                var lines = File.ReadAllLines(csv);
                File.Delete(csv);
                Assert.Equal(20, lines.Length);
                Assert.Equal("20;2024-05-06 21:00:00;Input 1 closed;P19;4;H1", lines[0]);

                f.Emu.Device.AddEvent("H2", "1", "x", DateTime.Now);
                f.Emu.Device.AddEvent("LB", "1", "y", DateTime.Now);
                f.Form.ReadAlarms(true);
                Assert.Equal(2, lv.Items.Count);
                Assert.Equal("22", lv.Items[0].SubItems[5].Text);
                f.Form.ReadAlarms(true);
                Assert.Empty(lv.Items);

                f.Form.EraseAlarms();
                Assert.Empty(f.Emu.Device.Log);
            }
        }

        [Fact]
        public void AlarmLog_SortKeepsAnEntryWithoutCounter()
        {
            // A record whose counter text does not parse has counter 0.
            var logs = new LogCollection();
            foreach (uint n in new uint[] { 5, 0, 9 })
                logs.Add(new Log { Counter = n });
            Assert.True(logs.Sorted());
            Assert.Equal(new uint[] { 9, 5, 0 }, new[] { logs[0].Counter, logs[1].Counter, logs[2].Counter });
            Assert.Equal(2u, new LogCollection(new[] { new Log { Counter = 3 }, new Log { Counter = 7 } }).Count);
        }

        [Fact]
        public void Diagnostic_ValuesShown_AtTerminalAnswers()
        {
            using (var f = connected())
            {
                f.Form.ReadDiagnostic();
                string diag = f.C<TextBox>("tbDiag").Text;
                Assert.Contains("Vzas: 3" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "63 V", diag);
                Assert.Contains("CSQ: 18", diag);
                Assert.Contains("IP: 10.1.2.3", diag);
                Assert.Contains("IN1..IN4: 1000", diag);
                f.Form.ReadDiagLight();
                Assert.Contains("CSQ: 18", f.C<Label>("lblDgl").Text);

                Assert.Throws<Exception>(() => f.Form.SendAt("AT+CSQ"));
                f.Form.AtMode(true);
                Assert.Equal("+CSQ: 18,0\r\nOK", f.Form.SendAt("AT+CSQ"));
            }
        }

        [Fact]
        public void Reset_DropsLink()
        {
            using (var f = connected())
            {
                f.Form.ResetDevice();
                Assert.True(f.C<Button>("btnConnect").Enabled);
                Assert.Equal("RS", System.Text.Encoding.ASCII.GetString(f.Emu.Device.Log[f.Emu.Device.Log.Count - 1], 16, 2));
            }
        }

        [Fact]
        public void ChangePassword_NewOneLogsIn_OldOneRefused()
        {
            using (var f = connected())
            {
                Assert.True(f.C<CheckBox>("chkUser2").Checked);
                Assert.False(f.C<CheckBox>("chkUser3").Checked);
                f.C<TextBox>("tbUPass2").Text = "newpw";
                f.C<TextBox>("tbUPass3").Text = "third";
                f.Form.ChangePasswords();
                Assert.True(f.C<CheckBox>("chkUser3").Checked);
                f.Form.Disconnect();
                f.C<ComboBox>("cbUser").SelectedItem = "2";
                f.C<TextBox>("tbPass").Text = "2222";
                Assert.Throws<Exception>(() => f.Form.Connect());
                f.C<TextBox>("tbPass").Text = "newpw";
                f.Form.Connect();
                Assert.False(f.C<Button>("btnConnect").Enabled);
            }
        }
    }
}
