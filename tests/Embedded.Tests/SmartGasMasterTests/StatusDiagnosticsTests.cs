using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SmartGas.WinForms.MainModules.Configuration;
using SmartGas.WinForms.MainModules.Configuration.Counters;
using SmartGas.WinForms.MainModules.Configuration.Modem;
using Xunit;

namespace Embedded.Tests.SmartGasMasterTests
{
    /// <summary>
    /// The status and diagnostics tabs of the configuration module, and the operator scan, against the
    /// meter stand-in (with the GSM cells of stubs/BTSLocator/cells.csv) and the cell-location
    /// stand-in stubs/BTSLocator on 127.0.0.1 (the port of the BTSFindServiceUrl setting).
    /// </summary>
    public sealed partial class SmartGasMasterTests
    {
        static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
        static readonly string Cells = Path.Combine(Stubs, "BTSLocator", "cells.csv");

        SmartGas.SmartGasBase Session()
        {
            return (SmartGas.SmartGasBase)typeof(SmartGasMaster.MainForm).GetField("sg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Reads (0) or writes (1) the objects of a label from its context menu and waits for the answer.
        /// </summary>
        static void LabelAction(SmartElementLabel label, int item, SmartGas.Objects.Obj obj)
        {
            var before = obj.LastOperationTime;
            label.ContextMenuStrip.Items[item].PerformClick();
            Assert.True(Wait(() => obj.LastOperationTime != before));
            Assert.Equal(SmartGas.Objects.ObjErrorCode.OBJD_OK, obj.LastOperation);
            Wait(() => false, 100);
        }

        /// <summary>
        /// Runs an action that opens a modal window, and handles that window once it is shown.
        /// </summary>
        void OnDialog(Action open, Action<Form> handle)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();   // a window an earlier test left open is not it
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !before.Contains(f));
                if (dlg == null)
                    return;
                timer.Stop();
                handle(dlg);
            };
            timer.Start();
            open();
            timer.Dispose();
        }

        [Fact]
        public void Status_CommandsChosenFromTheList_WrittenAndReadBack()
        {
            Connect();
            var sg = Session();
            var page = Open("Konfiguracja");
            var status = Find<StatusUC>(page, "StatusUC");
            Find<TabControl>(page, "tabControl1").SelectedTab = (TabPage)status.Parent;
            var commands = Find<TextBox>(status, "txtCommands");
            var label = Find<SmartElementLabel>(status, "lblStatusCmd");
            var obj = sg.ObjSet.StatusObjGroup.STATUS_COMMAND;
            LabelAction(label, 0, obj);
            Assert.Equal("0512", commands.Text);

            // The first and third requests of the list are ticked: their codes follow each other.
            var cmds = SmartGas.WinForms.MainModules.RequestGenerator.MostCommonEventRequests.AvaiableCmds;
            OnDialog(() => Find<Button>(status, "btnChooseCmds").PerformClick(), dlg =>
            {
                var list = dlg.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<CheckedListBox>()).First();
                list.SetItemChecked(0, true);
                list.SetItemChecked(2, true);
                ((Button)dlg.AcceptButton).PerformClick();
            });
            string chosen = cmds[0].Substring(0, 4) + cmds[2].Substring(0, 4);
            Assert.Equal(chosen, commands.Text);
            Assert.Equal(chosen, obj.Value);
            Assert.Equal(System.Drawing.Color.LightGreen, commands.BackColor);

            LabelAction(label, 1, obj);
            // Half a byte typed is marked and does not stop the window.
            commands.Text = "0";
            Assert.Equal(System.Drawing.Color.Red, commands.BackColor);
            LabelAction(label, 0, obj);
            Assert.True(Wait(() => commands.Text == chosen));
        }

        [Fact]
        public void Diagnostics_ReadsTheServingCellAndLocatesIt_WritesTheGpsPositionAndReadsItBack()
        {
            Connect(false, "--data 1 --bts \"" + Cells + "\"");
            var sg = Session();
            var page = Open("Konfiguracja");
            var diag = Find<DiagnisticsUC>(page, "DiagnisticsUC");
            Find<TabControl>(page, "tabControl1").SelectedTab = (TabPage)diag.Parent;
            // A tamper counter read shows in its box.
            var tamper = Find<SmartGas.WinForms.MainModules.Configuration.Tamper.TamperUC>(diag, "tamperUC1").Controls[0].Controls[0];
            LabelAction(tamper.Controls.OfType<SmartElementLabel>().First(), 0, sg.ObjSet.IngerentionObjGroup.TAMPER_OPEN_COUNT);
            Assert.Equal("0", tamper.Controls.OfType<TextBox>().First().Text);
            var modem = sg.ObjSet.ModemObjGroup;
            LabelAction(Find<SmartElementLabel>(diag, "lblMCCMNC"), 0, modem.GSM_NETWORK_CODE);
            LabelAction(Find<SmartElementLabel>(diag, "lblGSM_BTS_LAC"), 0, modem.GSM_BTS_LAC);
            LabelAction(Find<SmartElementLabel>(diag, "lblGSM_BTS_CELL_ID"), 0, modem.GSM_BTS_CELL_ID);
            Assert.True(Wait(() => Find<TextBox>(diag, "txtLAC").Text == "1200"));
            Assert.Equal("34001", Find<TextBox>(diag, "txtCID").Text);
            Assert.Equal("26001", Find<TextBox>(diag, "txtGsmMNC").Text);

            // The BTS locator, as its map button asks it.
            var locator = StartLocator();
            try
            {
                var pos = new SmartGas.Helpers.BTSFindServie().GetLAT_LNG(Find<TextBox>(diag, "txtGsmMNC").Text,
                    int.Parse(Find<TextBox>(diag, "txtLAC").Text), int.Parse(Find<TextBox>(diag, "txtCID").Text));
                Assert.Equal(52.2297, pos.Item1);
                Assert.Equal(21.0122, pos.Item2);
                Assert.Null(new SmartGas.Helpers.BTSFindServie().GetLAT_LNG("26001", 1200, 1));
            }
            finally
            {
                locator.Kill();
                locator.Dispose();
            }

            var lat = Find<TextBox>(diag, "txtLat");
            var latLabel = Find<SmartElementLabel>(diag, "lblLat");
            var obj = sg.ObjSet.InfoObjGroup.LATITUDE;
            LabelAction(latLabel, 0, obj);
            lat.Text = "51.5";
            lat.DataBindings[0].WriteValue();
            Assert.Equal(51.5, obj.Value);
            LabelAction(latLabel, 1, obj);
            obj.Value = 0;
            LabelAction(latLabel, 0, obj);
            Assert.Equal(51.5, obj.Value);
            Assert.Equal(51.5, double.Parse(lat.Text));
        }

        static Process StartLocator()
        {
            var p = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(Stubs, "BTSLocator", "bts_locator.py")}\" 8791 \"{Cells}\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            p.StandardOutput.ReadLine();
            // Its request log is read away (left in the pipe, it slows the stand-in down).
            p.BeginErrorReadLine();
            return p;
        }
    }
}
