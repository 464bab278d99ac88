using System.Windows.Forms;

namespace CTS04Config
{
    /// <summary>
    /// Tells that a newer version exists: the current and the new version, a description and an
    /// address where more is told; OK goes on with the update.
    /// </summary>
    public class UpdateInfoFrm : Form
    {
        public UpdateInfoFrm(string currentVersion, string newVersion, string description, string link)
        {
            Text = Properties.Resources.Aktualizacja;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(420, 220);
            var info = new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical,
                Location = new System.Drawing.Point(10, 10), Size = new System.Drawing.Size(400, 160),
                Text = string.Format("{0}: {1}\r\n{2}: {3}\r\n\r\n{4}\r\n{5}", Properties.Resources.WersjaFirmware, currentVersion,
                    Properties.Resources.Wersja2, newVersion, description, link)
            };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(250, 182) };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(335, 182) };
            Controls.AddRange(new Control[] { info, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
