using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using GalmeBex;
using Xunit;

namespace Embedded.Tests.PrineNex
{
    public class SettingsTests
    {
        static bool cell(PrineNexFixture f, string grid, int row, int col)
        {
            return true.Equals(f.C<DataGridView>(grid).Rows[row].Cells[col].Value);
        }

        [Fact]
        public void ReadSettings_ShowsDeviceValues_WriteSendsChangesOfEachTab()
        {
            using (var f = new PrineNexFixture())
            {
                f.Connect("rbTCP");
                f.Form.ReadSettings();
                Assert.Equal("internet", f.C<TextBox>("tbSim3").Text);
                Assert.Equal("+48600200301", f.C<TextBox>("tbRR1").Text);
                Assert.True(cell(f, "gridWeek", 0, 8));
                Assert.False(cell(f, "gridWeek", 5, 8));
                Assert.True(cell(f, "gridSmsFlags", 0, 0));
                Assert.Equal("CMB-03 IS1L", f.C<TextBox>("tbSmsText0").Text);
                Assert.Equal(new DateTime(2024, 1, 15), f.C<DateTimePicker>("dtpEvery").Value.Date);

                f.C<TextBox>("tbSim3").Text = "apn.test";
                f.C<TextBox>("tbRR3").Text = "+48111222333";
                f.C<DataGridView>("gridWeek").Rows[5].Cells[8].Value = true;
                f.C<DataGridView>("gridYear").Rows[1].Cells[2].Value = true;
                f.C<DateTimePicker>("dtpEvery").Value = new DateTime(2025, 3, 4);
                f.C<DataGridView>("gridSmsFlags").Rows[2].Cells[8].Value = true;
                f.C<TextBox>("tbSmsText9").Text = "Reset!";
                f.Form.WriteSettings();
                var d = f.Emu.Device.Frames;
                Assert.Equal("apn.test", Encoding.ASCII.GetString(d["GSM1"], 5, 8));
                Assert.Equal("+48111222333", Encoding.ASCII.GetString(d["GSM2"], 30, 12));
                Assert.Equal((byte)'1', d["WSL"][5 * 24 + 8]);
                Assert.Equal("25-03-04", Encoding.ASCII.GetString(d["SED"], 0, 8).Replace('\0', '-'));

                // read back from the device into the controls
                f.C<TextBox>("tbSim3").Text = "";
                f.Form.ReadSettings();
                Assert.Equal("apn.test", f.C<TextBox>("tbSim3").Text);
                Assert.True(cell(f, "gridWeek", 5, 8));
                Assert.True(cell(f, "gridYear", 1, 2));
                Assert.False(cell(f, "gridYear", 1, 3));
                Assert.True(cell(f, "gridSmsFlags", 2, 8));
                Assert.Equal(new DateTime(2025, 3, 4), f.C<DateTimePicker>("dtpEvery").Value.Date);
                Assert.Equal("Reset!", f.C<TextBox>("tbSmsText9").Text);
            }
        }

        [Fact]
        public void SetClock_SingleDigitDatePartsReadBackRight()
        {
            using (var f = new PrineNexFixture())
            {
                f.Connect("rbUDP");
                f.C<ComboBox>("cbTMode").SelectedIndex = 2;
                var t = new DateTime(2025, 3, 5, 7, 8, 9);
                f.Form.SetClock(t);
                Assert.InRange((RTC.DTime - t).TotalSeconds, 0, 5);
                Assert.Equal(3, RTC.MODE);
            }
        }

        [Fact]
        public void SaveToFile_LoadsIntoFreshWindow_CorruptFileRefused()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (var f = new PrineNexFixture())
                {
                    f.Connect("rbTCP");
                    f.Form.ReadSettings();
                    f.C<TextBox>("tbSim5").Text = "secret";
                    f.Form.SaveToFile(file);
                }
                using (var f = new PrineNexFixture())
                {
                    f.C<TextBox>("tbSim5").Text = "";
                    f.Form.ReadFromFile(file);
                    Assert.Equal("secret", f.C<TextBox>("tbSim5").Text);
                    Assert.Equal("internet", f.C<TextBox>("tbSim3").Text);
                    // read without a connection: the next write sends every frame
                    f.Connect("rbTCP");
                    f.Form.WriteSettings();
                    Assert.Equal("secret", Encoding.ASCII.GetString(f.Emu.Device.Frames["GSM1"], 37, 6));

                    File.WriteAllText(file, "GSM1=0011\nXYZ");
                    var ex = Assert.Throws<Exception>(() => f.Form.ReadFromFile(file));
                    Assert.Equal(lng.MessageBoxText.Errors.StructFromFileIncorrect, ex.Message);
                }
            }
            finally { File.Delete(file); }
        }
    }
}
