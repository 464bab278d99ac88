using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CyroLia.WinForms.HelpersUC.Others;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.UI;
using Xunit;

namespace Embedded.Tests.EvmeLixUI
{
    /// <summary>The controls of 001 on a form under Xvfb (DISPLAY set by test.sh).</summary>
    public class ControlsTests
    {
        class Connection : NotificationBase, IActiveConnection
        {
            public ICommunication ActiveConnection { get; set; }
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Pumps the form's messages until done() or 5 s.</summary>
        static bool Wait(Func<bool> done, Action each = null)
        {
            for (int i = 0; i < 250; i++)
            {
                each?.Invoke();
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        [Fact]
        public void DebugerUC_ShowsTrafficOfLiveChannelSendsHexAndTextAndLogsToFile()
        {
            var log = new List<string>();
            var echo = Peers.EchoServer(log);
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", ((IPEndPoint)echo.LocalEndpoint).Port, InternetConnectionType.TCP, new ManualResetEvent(false));
            Assert.True(comm.Open());
            var txtLog = Path.Combine(Path.GetTempPath(), "evx-" + Guid.NewGuid().ToString("N") + ".txt");
            using (var form = new Form { Width = 800, Height = 300 })
            {
                var dbg = new DebugerUC { Dock = DockStyle.Fill };
                form.Controls.Add(dbg);
                form.Show();
                dbg.Init(new Connection { ActiveConnection = comm });
                // What the save dialog of "log to file" sets: a text log at this path.
                typeof(DebugerUC).GetField("logToFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dbg, txtLog);

                var txt = Find<TextBox>(dbg, "txtMsgToSend");
                var send = Find<Button>(dbg, "btnSendToDev");
                var view = Find<RichTextBox>(dbg, "rchData");
                txt.Text = "68010216";
                send.PerformClick();
                Assert.True(Wait(() => view.Text.Contains("RX:"), () => comm.Read()));
                Assert.Contains("TX:", view.Text);
                Assert.Contains("68 01 02 16", view.Text);

                Find<CheckBox>(dbg, "chckHEX").Checked = false;
                txt.Text = "AT<CR><LF><CTRL+Z>";
                send.PerformClick();
                Assert.True(Wait(() => { lock (log) return log.Contains("AT\r\n\x1A"); }, () => comm.Read()));
                Assert.True(Wait(() => File.Exists(txtLog) && File.ReadAllText(txtLog).Contains("41 54 0D 0A 1A"), () => comm.Read()));

                // A binary log holds the raw bytes of both directions.
                var binLog = Path.ChangeExtension(txtLog, ".bin");
                typeof(DebugerUC).GetField("isBinary", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dbg, true);
                typeof(DebugerUC).GetField("logToFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dbg, binLog);
                Find<CheckBox>(dbg, "chckHEX").Checked = true;
                txt.Text = "A5";
                send.PerformClick();
                Assert.True(Wait(() => File.Exists(binLog) && File.ReadAllBytes(binLog).Length == 2, () => comm.Read()));
                Assert.Equal(new byte[] { 0xA5, 0xA5 }, File.ReadAllBytes(binLog));
                File.Delete(binLog);
                dbg.Stop();
            }
            comm.Close();
            echo.Stop();
            File.Delete(txtLog);
        }

        [Fact]
        public void Logs_ListsNLogEventsFiltersByLevelAndClears()
        {
            var target = new RenbeRa.Logger.LimitedMemoryTarget { Name = "logsTest", Limit = 3 };
            var cfg = NLog.LogManager.Configuration ?? new NLog.Config.LoggingConfiguration();
            // Only this test's logger: a background thread of another test may still be logging.
            cfg.AddRuleForAllLevels(target, "LogsTest");
            NLog.LogManager.Configuration = cfg;
            try
            {
                var logger = NLog.LogManager.GetLogger("LogsTest");
                logger.Debug("dropped by the limit");
                logger.Error("błąd");
                logger.Warn("ostrzeżenie");
                Assert.Equal(new[] { "dropped by the limit", "błąd", "ostrzeżenie" }, target.Logs.Select(l => l.Message));

                using (var form = new Form { Width = 800, Height = 300 })
                {
                    var logs = new Logs { Dock = DockStyle.Fill, IsErrorChecked = true, IsWarningChecked = true, IsInfoChecked = true };
                    form.Controls.Add(logs);
                    form.Show();
                    logs.InitData(target, target.Logs.Skip(1).ToArray());
                    var grid = Find<DataGridView>(logs, "dataGridView1");
                    logger.Info("informacja");
                    Assert.True(Wait(() => grid.RowCount == 3));
                    Assert.Equal("informacja", grid.Rows[2].Cells[2].Value);

                    logs.IsInfoChecked = false;
                    Assert.True(Wait(() => grid.RowCount == 2));
                    Assert.Equal("Warn", grid.Rows[1].Cells[1].Value);

                    var clear = (ToolStripButton)Find<ToolStrip>(logs, "toolStrip2").Items["toolStripBtnClear"];
                    clear.PerformClick();
                    Assert.True(Wait(() => grid.RowCount == 0));
                }

                // A disposed list no longer follows the caller's collection.
                var items = new System.Collections.ObjectModel.ObservableCollection<NLog.LogEventInfo>();
                var gone = new Logs();
                gone.InitData(items);
                gone.Dispose();
                items.Add(NLog.LogEventInfo.CreateNullEvent());
            }
            finally
            {
                cfg.RemoveTarget(target.Name);
                NLog.LogManager.Configuration = cfg;
            }
        }
    }
}
