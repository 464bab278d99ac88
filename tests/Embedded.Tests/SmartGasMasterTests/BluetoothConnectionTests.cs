using System.Windows.Forms;
using Xunit;

namespace Embedded.Tests.SmartGasMasterTests
{
    public sealed partial class SmartGasMasterTests
    {
        /// <summary>
        /// The connection page over Bluetooth SPP (BluetoothSP through the 32feet stand-in: the device
        /// 00:00:00:00:HH:LL is the meter on 127.0.0.1 port 0xHHLL); the address is kept in the settings.
        /// </summary>
        [Fact]
        public void ConnectsOverBluetooth_FillsHeader_KeepsTheAddress()
        {
            StartMeter(false);
            string address = "00:00:00:00:" + (port >> 8).ToString("X2") + ":" + (port & 0xFF).ToString("X2");
            Find<RadioButton>(form, "rbBluetooth").Checked = true;
            Find<TextBox>(form, "txtBluetooth").Text = address;
            Find<TextBox>(form, "txtSerialNbr").Text = Serial.ToString();
            Find<TextBox>(form, "txtKey").Text = Key;
            Find<Button>(form, "btnConnect").PerformClick();
            Assert.True(Wait(() => Find<TextBox>(form, "txtSerial").Text == Serial.ToString()));
            Assert.True(Wait(() => SmartGasMaster.IOC.Settings.BluetoothAddress == address));
        }
    }
}
