using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CTS04Config.ServiceFunctions;
using CTS04DataAnalyzer;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using Xunit;

namespace Embedded.Tests.CTS04DataTests
{
    /// <summary>
    /// The RS-GAZ2 dump analyzer (005) in its CTS04Config window, on the unsent data downloaded from
    /// the CTS04 emulator (its paired meter's answers) and on made-up dumps.
    /// </summary>
    public class CTS04DataTests
    {
        /// <summary>
        /// The CTS04 replies with its plate and with the given alarm records.
        /// </summary>
        static byte[] Cts04Replies(params byte[][] alarms)
        {
            var dump = new List<byte>();
            using (var w = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                w.WriteByte((byte)CTS04SubCodes.GetInfoTab);
                w.WriteZTStrings("COMMON S.A.", "CTS-04", "12345678", "1.16.0", "16");
                dump.AddRange(FrameFactory.CreateFrame(0, 236, w.RawData, 1).RawFrame);
            }
            var al = new byte[] { (byte)CTS04SubCodes.GetAlarms }.Concat(BitConverter.GetBytes(0u)).Concat(BitConverter.GetBytes((ushort)alarms.Length));
            dump.AddRange(FrameFactory.CreateFrame(0, 236, al.Concat(alarms.SelectMany(a => a)).ToArray(), 1).RawFrame);
            return dump.ToArray();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        static Dictionary<string, string> PagesText(Control page)
        {
            return page.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>()
                .ToDictionary(p => p.Text, p => p.Controls[0] is RichTextBox ? p.Controls[0].Text : ((Array)((DataGridView)p.Controls[0]).DataSource).Length.ToString());
        }

        static DataAnalyzerFrm Open(byte[] dump, bool isPlum = false)
        {
            var path = Path.Combine(Path.GetTempPath(), "cts04data-RsGaz2Data_1_test.bin");
            File.WriteAllBytes(path, dump);
            var frm = new DataAnalyzerFrm();
            frm.Show();
            frm.LoadBin(new CTS04Bin(path, isPlum));
            File.Delete(path);
            Application.DoEvents();
            return frm;
        }

        [Fact]
        public void DownloadedDump_ShowsFramesTablesAndPlates()
        {
            var emu = new CTS04Emulator.CTS04Emulator(0);
            emu.Start();
            byte[] downloaded;
            try
            {
                var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
                var dev = CTS04Config.Form1.CreateDevice(comm, 0, "", 1000);
                Assert.True(comm.Open());
                Assert.Equal(ConfigMode.OPTO, dev.EnterConfigMode());
                Assert.True(dev.Login(CTS04AuthMode.Owner, "2222"));
                downloaded = dev.GetAllUnreadRsGazData(1, 980);
                comm.Close();
            }
            finally
            {
                emu.Stop();
            }

            using (var frm = Open(downloaded.Concat(Cts04Replies(emu.Alarms[0], emu.Alarms[1])).ToArray()))
            {
                var grid = Find<DataGridView>(frm, "dataGridView1");
                Assert.Equal(9, grid.Rows.Count);
                var first = (FrameWrapper)grid.Rows[0].DataBoundItem;
                Assert.Equal(new object[] { 1, "Odpowiedź", "89" }, new object[] { first.Index, first.FrameMode, first.FrameCode });
                Assert.Equal("Nierozpoznane bajty: 0", Find<Label>(frm, "lblNotAnalyzedData").Text);

                var gm = PagesText(Find<TabPage>(frm, "tpGMData"));
                Assert.Contains("Numer fabryczny: 00001", gm["Tabliczka urządzenia (F=0x09)"]);
                Assert.Equal("5", gm["Tablica DP GM2 (F=0x01)"]);
                Assert.Equal("5", gm["Tablica KWDB GM2 (F=0x05)"]);
                Assert.Equal("3", gm["Tablica ZD GM2 (F=0x03)"]);
                Assert.Equal("2", gm["Indeksy DP danych rejestrwanych chwilowo GM3 (F=0x25)"]);
                // current values are decoded through the KWDB and DP tables of the same dump
                Assert.Contains("Vb = 12345", gm["Dane bieżące GM2 (F=0x0D)"]);
                Assert.Contains("Stacja 1", gm["Dane bieżące GM2 (F=0x0D)"]);
                Assert.True(gm.ContainsKey("Czas urządzenia GM2 (F=0x48)"));
                Assert.Equal(3, frm.Controls.OfType<DataCTS04UC>().Single().DataStor.ZDTable.Parameters.Length);

                var cts04 = PagesText(Find<TabPage>(frm, "tpCTS04"));
                Assert.Equal(new[] { "Tabliczka CTS04", "Alarmy i zdarzenia CTS04" }, cts04.Keys.ToArray());
                Assert.Contains("Numer fabryczny: 12345678", cts04["Tabliczka CTS04"]);
                var alarmLines = cts04["Alarmy i zdarzenia CTS04"].Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(2, alarmLines.Length);
                Assert.StartsWith("Alarm 1: ", alarmLines[1]);
                Assert.Contains("Kod:101", alarmLines[1]);
            }
        }

        [Fact]
        public void DamagedFrame_IsShownAsUnrecognisedRange()
        {
            var a = FrameFactory.CreateFrame(1, 0x48, new byte[0], 0).RawFrame;
            var bad = FrameFactory.CreateFrame(0, 0xC8, RawDataFactory.GetData(new DateTime(2024, 5, 6, 7, 8, 9), GMDateTime.FullDateTime), 1).RawFrame;
            bad[bad.Length - 3] ^= 0xFF;
            var b = FrameFactory.CreateFrame(1, 0x09, new byte[0], 0).RawFrame;
            var dump = a.Concat(bad).Concat(b).Concat(new byte[] { 0x68, 0x00 }).ToArray();

            using (var frm = Open(dump))
            {
                var uc = frm.Controls.OfType<DataCTS04UC>().Single();
                Assert.Equal(2, Find<DataGridView>(frm, "dataGridView1").Rows.Count);
                Assert.Equal(string.Format("Nierozpoznane bajty: {0}", bad.Length + 2), Find<Label>(frm, "lblNotAnalyzedData").Text);
                var ranges = uc.FindNotRecognizedRanges(GazModemHelpers.GetFramesWrapped(dump, new GazModemProtocolSettings(), uint.MaxValue), dump.Length);
                Assert.Equal(new[] { Tuple.Create(a.Length, bad.Length), Tuple.Create(dump.Length - 2, 2) }, ranges.Select(r => Tuple.Create(r.StartIdx, r.Length)));
                // the damaged reply is no time frame, so no time tab appears
                Assert.False(PagesText(Find<TabPage>(frm, "tpGMData")).ContainsKey("Czas urządzenia GM2 (F=0x48)"));
            }
        }

        [Fact]
        public void PlumDevice_ReadsMomentaryIndexesWithoutStartIndex()
        {
            var dump = FrameFactory.CreateFrame(0, 0xA5, new byte[] { 2, 5, 0, 7, 0 }, 1).RawFrame;
            using (var frm = Open(dump, true))
            {
                var ds = frm.Controls.OfType<DataCTS04UC>().Single().DataStor;
                Assert.Equal(new ushort[] { 5, 7 }, ds.MomentaryRecordedDPTableParamIndexes.Select(m => m.DPTablePramIndex));
                Assert.True(PagesText(Find<TabPage>(frm, "tpGMData")).ContainsKey("by PLUM Indeksy DP danych rejestrwanych chwilowo GM3 (F=0x25)"));
            }
        }
    }
}
