using System.Linq;
using System.Windows.Forms;
using SmartGas;
using SmartGas.Helpers;
using SmartGas.Objects;
using SmartGas.PacketLayer;
using SmartGasObjCreator;
using Xunit;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;

namespace Embedded.Tests.SmartGasRequestsTests
{
    /// <summary>
    /// The packet analyser (PacketDecoderUC with PacketVisUC), offline: a pasted encrypted packet is
    /// decoded into its header and its objects.
    /// </summary>
    public sealed class PacketDecoderTests
    {
        const string Key = "000102030405060708090A0B0C0D0E0F";

        [Fact]
        public void DecodesPastedRequestAndResponsePackets_IntoTheirObjects()
        {
            var sg = new SmartGasBase();
            var idle = ((CRS04ObjSet)sg.ObjSet).CRS04Temp2Group.CONNECTION_MAX_IDLE_TIME;
            var serial = sg.ObjSet.InfoObjGroup.SERIAL_NBR;
            var creator = new PacketCreator(SmartGasHelpers.GetPrivateKey(Key), 1234) { SerialON = true, EncryptionON = true, Direction = true };
            var request = creator.Create(idle.PreapareGetRequest().GetBinary().Concat(serial.PreapareGetRequest().GetBinary()).ToArray());
            var answering = EvmeLix.SerializerHelpers.DeepClone(idle);
            answering.Value = 77;
            creator.Direction = false;
            var response = creator.Create(answering.PreapareResponse(idle.PreapareGetRequest()).GetBinary());

            using (var form = new Form())
            {
                var dec = new PacketDecoderUC();
                form.Controls.Add(dec);
                form.Show();
                dec.InitWithServices(sg);
                Find<TextBox>(dec, "txtPrivateKey").Text = Key;
                Find<NumericUpDown>(dec, "nmSerial").Value = 1234;
                var list = Find<ListView>(dec, "listView1");

                dec.AnalPacket(EvmeLix.HexHelpers.GetBytesToString(request.GetBinary()));
                Assert.Equal(2, list.VirtualListSize);
                Assert.Equal(new[] { idle.Name, serial.Name }, new[] { list.Items[0].SubItems[3].Text, list.Items[1].SubItems[3].Text });
                Assert.Same(typeof(Packet), ((PropertyGrid)dec.Controls.Find("pgPacket", true)[0]).SelectedObject.GetType());

                dec.AnalPacket(EvmeLix.HexHelpers.GetBytesToString(response.GetBinary()));
                Assert.Equal(1, list.VirtualListSize);
                Assert.Equal("77", list.Items[0].SubItems[4].Text);

                // A packet under another key does not decode.
                Find<TextBox>(dec, "txtPrivateKey").Text = "00000000000000000000000000000001";
                dec.AnalPacket(EvmeLix.HexHelpers.GetBytesToString(request.GetBinary()));
                Assert.Equal(0, list.VirtualListSize);
            }
        }
    }
}
