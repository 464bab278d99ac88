using System.Windows.Forms;

namespace EvmeLix.WinForms.UI
{
    /// <summary>
    /// Urządzenie Bluetooth: nazwa i adres (np. 00:11:22:33:44:55).
    /// </summary>
    public class BluetoothDevice
    {
        public string Name { get; set; }
        public string Address { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? Address : Name + " (" + Address + ")";
        }
    }

    /// <summary>
    /// Wybór urządzenia Bluetooth (SPP) i jego PIN. Adres urządzenia wpisuje się w polu.
    /// </summary>
    public partial class BluetoothSPUC : UserControl
    {
        public BluetoothSPUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wybrane urządzenie; null gdy nie wybrano ani nie wpisano adresu.
        /// </summary>
        public BluetoothDevice SelectedDevice
        {
            get
            {
                if (cmbDevice.SelectedItem is BluetoothDevice && cmbDevice.Text == cmbDevice.SelectedItem.ToString())
                    return (BluetoothDevice)cmbDevice.SelectedItem;
                return string.IsNullOrWhiteSpace(cmbDevice.Text) ? null : new BluetoothDevice { Address = cmbDevice.Text.Trim() };
            }
        }

        public string Pin
        {
            get { return txtPin.Text; }
            set { txtPin.Text = value; }
        }
    }
}
