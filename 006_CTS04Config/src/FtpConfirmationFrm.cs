using System.Linq;
using System.Windows.Forms;

namespace CTS04Config
{
    /// <summary>
    /// Asks before a package goes to the FTP server: shows the server and the devices.
    /// </summary>
    public class FtpConfirmationFrm : Form
    {
        public FtpConfirmationFrm()
        {
            Text = Properties.Resources.WyślijNaFTP;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(420, 220);
            var info = new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical,
                Location = new System.Drawing.Point(10, 10), Size = new System.Drawing.Size(400, 160),
                Text = AppConstants.Configuration.FTPAddress + "\r\n\r\n" +
                    string.Join("\r\n", AppConstants.Configuration.DeviceListStr.Where(d => d.Length > 0))
            };
            var ok = new Button { Text = Properties.Resources.Wyślij, DialogResult = DialogResult.OK, Location = new System.Drawing.Point(250, 182) };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(335, 182) };
            Controls.AddRange(new Control[] { info, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
