using System;
using System.Linq;
using System.Windows.Forms;
using SmartGas.WinForms;
using SmartGas.WinForms.MainModules.Instalation.Map;
using Xunit;

namespace Embedded.Tests.SmartGasMasterTests
{
    public sealed partial class SmartGasMasterTests
    {
        /// <summary>
        /// The operators the meter has seen (its ScanOperators object, read as the packet view reads
        /// it) shown by operator with their cells, and all cells placed on the map through the
        /// cell-location stand-in.
        /// </summary>
        [Fact]
        public void OperatorScan_ShowsTheOperatorsAndTheirCells_PlacesTheCellsOnTheMap()
        {
            Connect(false, "--bts \"" + Cells + "\"");
            var sg = Session();
            var scan = ((SmartGas.Objects.CRS04ObjSet)sg.ObjSet).CRS04TempGroup.ScanOperators;
            var read = System.Threading.Tasks.Task.Run(() => sg.SmartGasSender.GetResponse(new[] { scan.PreapareGetRequest() }));
            Assert.True(Wait(() => read.IsCompleted));
            Assert.Equal(SmartGas.Objects.ObjErrorCode.OBJD_OK, scan.LastOperation);

            var view = new ScanOperatorsUC { Dock = DockStyle.Fill };
            var host = new Form { Width = 1200, Height = 800 };
            host.Controls.Add(view);
            host.Show();
            view.Init(scan.Value);
            var first = Find<ScanOperatorUC>(view, "scanOperatorUC1");
            Assert.Equal("26001", Find<TextBox>(first, "txtGsmOperator").Text);
            Assert.Equal("CurrentOperator", Find<TextBox>(first, "txtStatus").Text);
            var cells = Find<DataGridView>(first, "dtgCells");
            Assert.Equal(5, cells.Rows.Count);
            Assert.Equal((ushort)34002, ((SmartGas.Objects.BTSInfo)cells.Rows[1].DataBoundItem).ci);

            var locator = StartLocator();
            try
            {
                MapBTSUC map = null;
                OnDialog(() => Find<Button>(view, "btnShowAllOnMap").PerformClick(), dlg =>
                {
                    map = dlg.Controls.OfType<MapBTSUC>().Single();
                    dlg.Close();
                });
                Assert.NotNull(map);
                // Warsaw's cells: the northernmost (Play) above, the westernmost (Plus, 34107) left.
                var north = map.ToScreen(52.25, 20.995);
                var west = map.ToScreen(52.2189, 20.9875);
                var south = map.ToScreen(52.2120, 21.0210);
                Assert.True(north.Y < west.Y && west.Y < south.Y);
                Assert.True(west.X < north.X && north.X < south.X);
                Assert.True(new[] { north, west, south }.All(p => p.X >= 0 && p.Y >= 0 && p.X <= map.Width && p.Y <= map.Height));
                // The cells of each operator, those with a cell (LAC not 0) that the locator knows.
                Assert.Equal(new[] { 3, 2, 1, 1 }, new[] { "scanOperatorUC1", "scanOperatorUC2", "scanOperatorUC3", "scanOperatorUC4" }
                    .Select(n => Find<ScanOperatorUC>(view, n).GetInfo().Length));
            }
            finally
            {
                locator.Kill();
                locator.Dispose();
                host.Dispose();
            }
        }
    }
}
