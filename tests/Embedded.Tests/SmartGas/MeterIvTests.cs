using System.Linq;
using System.Windows.Forms;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Objects;
using Xunit;

namespace Embedded.Tests.SmartGasTests
{
    /// <summary>
    /// A meter that checks IVs and has accepted IVs up to 4000000000, above the master's
    /// time-based ones.
    /// </summary>
    public class TcpMeterCheckingIV : MeterProcess
    {
        public static readonly int MeterPort = FreePort();
        public TcpMeterCheckingIV() : base($"--tcp {MeterPort} --iv 4000000000") { }
    }

    public class MeterIvTests : MeterFixture, IClassFixture<TcpMeterCheckingIV>
    {
        public MeterIvTests(TcpMeterCheckingIV meter) : base(TcpMeterCheckingIV.MeterPort)
        {
        }

        [Fact]
        public void WrongIV_RequestRefused_MastersPanelGoesOnAboveTheMetersIV()
        {
            // The SmartGasMaster panel handles WrongIV: it tells the user and continues above the
            // meter's last IV. Its message box is closed as soon as it shows.
            string shown = null;
            var window = new Form();
            var sg = Connect(prepare: m => { window.Controls.Add(new SmartGasSender.Form1(m)); window.Show(); });
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Niezgodna wartość IV");
                if (box != null)
                {
                    shown = box.Text;
                    box.Close();
                }
            };
            timer.Start();
            var tz = sg.ObjSet.ClockObjGroup.TIME_ZONE_OFFSET;
            tz.Value = 5;
            Obj[] refused = sg.SmartGasSender.GetResponse(tz.PreaparePutRequest());
            Assert.Equal(new[] { sg.ObjSet.ProtocolParamsGroup.WPP_IV_IN.Id }, refused.Select(o => o.Id));
            Assert.NotNull(shown);
            Assert.Equal(4000000001u, sg.PacketFact.IV);

            tz.Value = 0;
            Assert.NotNull(sg.SmartGasSender.GetResponse(tz.PreapareGetRequest()));
            timer.Stop();
            Assert.Equal(ObjErrorCode.OBJD_OK, tz.LastOperation);
            Assert.NotEqual(5, tz.Value);
            Assert.True(sg.Packets.Last(p => p.Direction == Dir.Received).Packet.Encryption.IsOn);
            sg.Disconnect();
            window.Dispose();
        }
    }
}
