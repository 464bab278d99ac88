using System.Windows.Forms;
using SmartGas.PacketLayer;

namespace SmartGas.WinForms.UI
{
    /// <summary>
    /// The fields of a decoded packet (control byte, length, serial number, encryption, routing,
    /// session, access level, CRC), read only; null clears it.
    /// </summary>
    public class PacketDescriptionUC : UserControl
    {
        private readonly PropertyGrid grid;

        public PacketDescriptionUC()
        {
            grid = new PropertyGrid { Name = "pgPacket", Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
            Controls.Add(grid);
        }

        public void Init(IPacketBase packet)
        {
            grid.SelectedObject = packet;
        }
    }
}
