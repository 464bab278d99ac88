using System;
using System.Linq;
using System.Windows.Forms;
using SmartGas;
using SmartGas.Objects;
using SmartGas.WinForms.HelpersUC.Objects;
using Xunit;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;

namespace Embedded.Tests.SmartGasRequestsTests
{
    /// <summary>
    /// The object list (Lista obiektów): pick an object, GET/PUT it (F5), queue requests (F4) and
    /// send the queue as hex (F2/F3), against the meter stand-in.
    /// </summary>
    public sealed class RequestGeneratorTests : MeterSession
    {
        static bool Key(Control c, Keys key)
        {
            var msg = new Message();
            return (bool)c.GetType().GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(c, new object[] { msg, key });
        }

        void Select(RequestGeneratorUC page, string filter, Obj obj)
        {
            Find<TextBox>(page, "txtSearch").Text = filter;
            var grid = Find<DataGridView>(page, "dataGridView1");
            Assert.True(Wait(() => grid.Rows.Count > 0 && grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[0].Value == obj.Id.ToString("x3"))));
            grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == obj.Id.ToString("x3")).Selected = true;
        }

        [Fact]
        public void PicksObject_PutsAndGetsIt_QueuesRequestsAndSendsTheHexQueue()
        {
            var page = (RequestGeneratorUC)Open("Lista obiektów");
            var idle = ((CRS04ObjSet)Sg.ObjSet).CRS04Temp2Group.CONNECTION_MAX_IDLE_TIME;
            var status = Find<FlowLayoutPanel>(page, "statusWithLink1");
            Select(page, "CONNECTION_MAX_IDLE", idle);
            Assert.Equal(idle.ValueStr, Find<TextBox>(page, "txtValue").Text);

            // PUT 77, executed with F5: the meter confirms, and a GET reads it back.
            Find<RadioButton>(page, "rbPut").Checked = true;
            Find<TextBox>(page, "txtValue").Text = "77";
            Assert.True(Key(page, Keys.F5));
            Assert.True(Wait(() => status.Controls.Count == 1 && Find<Button>(page, "btnExecute").Enabled));
            Assert.Equal("PUT 21f: OBJD_OK", status.Controls[0].Text);
            idle.Value = 0;
            Find<RadioButton>(page, "rbGet").Checked = true;
            Find<Button>(page, "btnExecute").PerformClick();
            Assert.True(Wait(() => idle.Value == 77 && Find<Button>(page, "btnExecute").Enabled));
            Assert.Equal("77", Find<TextBox>(page, "txtValue").Text);

            // Two GETs queued with F4 make a valid hex queue that F2 sends and clears.
            var queue = Find<TextBox>(page, "textBox1");
            Key(page, Keys.F4);
            Key(page, Keys.F4);
            Assert.Equal(2, queue.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.True(Find<Button>(page, "btnSendAll").Enabled);
            idle.Value = 0;
            Key(page, Keys.F2);
            Assert.Equal("", queue.Text);
            Assert.True(Wait(() => idle.Value == 77 && status.Controls.Count == 2));
            Assert.All(status.Controls.Cast<Control>(), c => Assert.Equal("GET 21f: OBJD_OK", c.Text));

            // A queue that does not parse cannot be sent.
            queue.Text = "2F";
            Assert.False(Find<Button>(page, "btnSendAll").Enabled);
        }

        [Fact]
        public void TableObject_GetsRowsByIndex_WritesEditedRowAndReadsItBack()
        {
            var page = (RequestGeneratorUC)Open("Lista obiektów");
            var tab = (ObjTabList)Sg.ObjSet.GetAllObj().First(o => o.Name == "SCHEDULE_TABLE_NEW");
            var status = Find<FlowLayoutPanel>(page, "statusWithLink1");
            Func<bool> run = () =>
            {
                status.Controls.Clear();
                Find<Button>(page, "btnExecute").PerformClick();
                return Wait(() => status.Controls.Count == 1 && Find<Button>(page, "btnExecute").Enabled) && status.Controls[0].Text.EndsWith("OBJD_OK");
            };
            Select(page, "SCHEDULE_TABLE_NEW", tab);

            // GET rows 1..2 chosen with TBL_ACC_IDX.
            Find<RadioButton>(page, "rbTBL_ACC_IDX").Checked = true;
            Find<NumericUpDown>(page, "StartIdx").Value = 1;
            Find<NumericUpDown>(page, "StopIdx").Value = 2;
            Assert.True(run());
            Assert.Equal(2, tab.ObjSaved.Count);
            Assert.Equal(1, ((TBL_ACC_IDX)tab.Selections[0]).StartIdx);

            // PUT row 1 with its first column changed, then GET it back.
            Find<RadioButton>(page, "rbPut").Checked = true;
            var put = Find<SmartGas.WinForms.UI.PutTabUC>(page, "putTabUC1");
            Find<NumericUpDown>(put, "nmFrom").Value = 1;
            Find<NumericUpDown>(put, "nmTo").Value = 1;
            Find<Button>(put, "btnShow").PerformClick();
            var dtg = Find<DataGridView>(put, "dtg");
            Assert.Equal(1, dtg.Rows.Count);
            dtg[0, 0].Value = "25";
            Assert.True(run());
            Assert.StartsWith("PUT 610", status.Controls[0].Text);

            Find<RadioButton>(page, "rbGet").Checked = true;
            Find<RadioButton>(page, "rbTBL_ACC_IDX").Checked = true;
            Find<NumericUpDown>(page, "StartIdx").Value = 1;
            Find<NumericUpDown>(page, "StopIdx").Value = 1;
            tab.ObjSaved[0][0].ValueStr = "0";
            Assert.True(run());
            Assert.Equal("25", tab.ObjSaved[0][0].ValueStr);

            // A range given backwards (From 5, To 2 on the PUT page) is taken as no rows.
            Assert.Empty(SmartGas.Helpers.SmartGasHelpers.CreatePrototypeTabObjects(tab, 5, 2).Item1);
        }
    }
}
