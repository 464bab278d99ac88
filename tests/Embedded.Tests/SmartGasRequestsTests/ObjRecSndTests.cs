using System.IO;
using System.Linq;
using System.Windows.Forms;
using SmartGas.Objects;
using SmartGas.WinForms.UI.Master;
using SmartGasSender;
using Xunit;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;

namespace Embedded.Tests.SmartGasRequestsTests
{
    /// <summary>
    /// The object set module (Zestaw obiektów): tick the filtered objects, read them, save them to
    /// CSV, load them back and send them, against the meter stand-in.
    /// </summary>
    public sealed class ObjRecSndTests : MeterSession
    {
        [Fact]
        public void ReadsTickedObjects_SavesThemToCsv_LoadsAndSendsThemBack()
        {
            var page = (ObjRecSndUC)Open("Zestaw obiektów");
            var set = (CRS04ObjSet)Sg.ObjSet;
            var idle = set.CRS04Temp2Group.CONNECTION_MAX_IDLE_TIME;
            Find<TextBox>(page, "txtSearch").Text = "CONNECTION_MAX_IDLE_TIME";
            var grid = Find<DataGridView>(page, "dtg");
            Assert.True(Wait(() => grid.Rows.Count == 1));
            Find<CheckBox>(page, "checkBox1").Checked = true;

            // Pobierz reads the ticked object.
            idle.Value = 5;
            Find<Button>(page, "btnReceive").PerformClick();
            Assert.True(Wait(() => idle.Value != 5 && Find<Button>(page, "btnReceive").Enabled), idle.Value + " " + idle.LastOperation + " " + Find<Button>(page, "btnReceive").Enabled + " " + grid.Rows.Count + " " + Sg.Packets.Count);
            ushort read = idle.Value;
            Assert.Equal(read.ToString(), grid[3, 0].Value);

            // Saved to CSV as the save button does, changed, and loaded back as the read button does.
            string file = Path.Combine(Path.GetTempPath(), "sgrequests-objset.csv");
            var save = new SaveObjToCsv();
            save.AddSimpleObjectToSave(idle);
            save.Save(file);
            idle.Value = 1234;
            foreach (var item in new RequestLoaderCSV(set).LoadRequests(file))
                set.GetAllObj().First(o => o.Id == item.Header.Id).ExecuteResponse(item, true);
            Assert.Equal(read, idle.Value);

            // An edited value in the grid is sent with Wyślij and read back from the meter.
            grid.CurrentCell = grid[3, 0];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "321";
            grid.EndEdit();
            Assert.Equal(321, idle.Value);
            Find<Button>(page, "btnSend").PerformClick();
            Assert.True(Wait(() => Find<Button>(page, "btnSend").Enabled));
            idle.Value = 0;
            Find<Button>(page, "btnReceive").PerformClick();
            Assert.True(Wait(() => idle.Value == 321 && Find<Button>(page, "btnReceive").Enabled));

            // A composite is saved in its own layout and loads back as one request.
            var composite = set.DataStructuresGroup.PERIODIC_VOLUME_DATA_CURRENT;
            save.SaveComplexObj(composite, file);
            Assert.Equal(new[] { composite.Id }, new RequestLoaderCSV(set).LoadRequests(file).Select(r => r.Header.Id));
            File.Delete(file);
        }
    }
}
