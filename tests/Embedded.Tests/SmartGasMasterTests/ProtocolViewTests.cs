using System.Linq;
using System.Windows.Forms;
using SmartGas.WinForms.CommonControls;
using SmartGas.WinForms.UI;
using Xunit;

namespace Embedded.Tests.SmartGasMasterTests
{
    public sealed partial class SmartGasMasterTests
    {
        /// <summary>
        /// The datagrams of the session in the datagram list (a selected one shown in full), and a
        /// packet's header in the packet header view.
        /// </summary>
        [Fact]
        public void ProtocolViews_ShowTheSessionsDatagramsAndAPacketHeader()
        {
            Connect();
            var sg = Session();
            var host = new Form { Width = 900, Height = 600 };
            var list = new DatagramArgsUC { Dock = DockStyle.Fill };
            var header = new PacketHdrInfoUC { Dock = DockStyle.Top };
            host.Controls.Add(list);
            host.Controls.Add(header);
            host.Show();
            try
            {
                list.SetDtgs(sg.Datagrams);
                var grid = Find<DataGridView>(list, "dataGridView1");
                Assert.True(Wait(() => grid.RowCount == sg.Datagrams.Count && grid.RowCount >= 2));
                // The request went out first, its answer came in.
                Assert.Equal("|<-", grid.Rows[0].Cells[0].Value);
                Assert.Equal("|->", grid.Rows[1].Cells[0].Value);
                grid.Rows[1].Selected = true;
                var text = Find<RichTextBox>(list, "richTextBox1").Text;
                Assert.Contains("Nagłówek", text);
                Assert.Contains(System.BitConverter.ToString(sg.Datagrams[1].Datagram.Data).Replace("-", ""), text);

                var answer = sg.Packets.First(p => p.Direction == SmartGas.DatagramLayer.Datagrams.Dir.Received).Packet;
                header.Init(answer);
                Assert.Equal(SmartGas.WinForms.Properties.Resources.ZRejestratora, Find<Label>(header, "lblDIR").Text);
                Assert.Equal(SmartGas.WinForms.Properties.Resources.Włączone, Find<Label>(header, "lblEnc").Text);
                Assert.Equal(Serial.ToString(), Find<Label>(header, "lblSerial").Text);
                Assert.Equal(SmartGas.WinForms.Properties.Resources.SystemCentralny, Find<Label>(header, "lblSESO").Text);
            }
            finally
            {
                host.Dispose();
            }
        }
    }
}
