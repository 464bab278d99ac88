using System;
using System.Linq;
using System.Windows.Forms;

namespace CTS04Config.FTP
{
    /// <summary>
    /// FTP server, user, password and the factory numbers of the devices a package goes to (one
    /// per line), kept in the program's settings.
    /// </summary>
    public partial class FtpSettingsUC : UserControl
    {
        public FtpSettingsUC()
        {
            InitializeComponent();
            txtAddress.Text = AppConstants.Configuration.FTPAddress;
            txtUser.Text = AppConstants.Configuration.FTPUser;
            txtPass.Text = AppConstants.Configuration.FTPPass;
            txtDevices.Lines = AppConstants.Configuration.DeviceListStr.Where(d => d.Length > 0).ToArray();
            txtAddress.TextChanged += (s, e) => AppConstants.Configuration.FTPAddress = txtAddress.Text;
            txtUser.TextChanged += (s, e) => AppConstants.Configuration.FTPUser = txtUser.Text;
            txtPass.TextChanged += (s, e) => AppConstants.Configuration.FTPPass = txtPass.Text;
            txtDevices.TextChanged += (s, e) => AppConstants.Configuration.DeviceListStr =
                txtDevices.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
        }
    }
}
