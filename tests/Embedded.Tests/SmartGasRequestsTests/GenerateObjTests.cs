using System.IO;
using System.Linq;
using System.Windows.Forms;
using SmartGas;
using SmartGasObjCreator;
using Xunit;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;

namespace Embedded.Tests.SmartGasRequestsTests
{
    /// <summary>
    /// The raw request creator (GenerateObjUC), offline: objects built by hand from an id and hex
    /// make a request that the object layer parses back.
    /// </summary>
    public sealed class GenerateObjTests
    {
        [Fact]
        public void BuildsGetPutAndTableRequestsFromHex_IntoOneParsableRequest()
        {
            using (var form = new Form())
            {
                var gen = new GenerateObjUC();
                form.Controls.Add(gen);
                form.Show();
                Find<NumericUpDown>(gen, "numericUpDown1").Value = 0x21f;
                Find<Button>(gen, "button1").PerformClick();
                // A table GET with rows 2..3.
                Find<NumericUpDown>(gen, "numericUpDown1").Value = 0x610;
                Find<RadioButton>(gen, "rbTBL_ACC_IDX").Checked = true;
                Find<NumericUpDown>(gen, "StartIdx").Value = 2;
                Find<NumericUpDown>(gen, "StopIdx").Value = 3;
                Find<Button>(gen, "button2").PerformClick();
                // A 2-byte PUT from the first bytes of the hex.
                Find<RadioButton>(gen, "rbPUT").Checked = true;
                Find<NumericUpDown>(gen, "numericUpDown1").Value = 0x21f;
                Find<TextBox>(gen, "txtRawPut").Text = "4D 00 11";
                Find<Button>(gen, "btnAddPut2B").PerformClick();

                var hex = Find<TextBox>(gen, "textBox1").Text;
                var layer = new ObjectLayer(false);
                using (var ms = new MemoryStream(EvmeLix.HexHelpers.GetStringToBytes(hex)))
                    Assert.True(layer.InitBinary(ms));
                Assert.Equal(new ushort[] { 0x21f, 0x610, 0x21f }, layer.ObjActions.Select(o => o.Header.Id).ToArray());
                Assert.Equal(new[] { true, true, false }, layer.ObjActions.Select(o => o.Header.IsGet).ToArray());
                var idx = (TBL_ACC_IDX)((ObjTab)layer.ObjActions[1]).Selections.Single();
                Assert.Equal(2, idx.StartIdx);
                Assert.Equal(3, idx.StopIdx);
                Assert.EndsWith("4D 00", hex);

                // Czyść empties the request.
                Find<Button>(gen, "button3").PerformClick();
                Assert.Equal("", Find<TextBox>(gen, "textBox1").Text);
            }
        }
    }
}
