using System;
using System.Threading;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.GazModem;

namespace CTS04Config.DeviceFunc
{
    /// <summary>
    /// Changes the password of one access level on the active device; the new password is
    /// typed twice. The stored login password of that level follows when passwords are saved.
    /// </summary>
    public partial class ChangePasswordUC : UserControl
    {
        public ChangePasswordUC()
        {
            InitializeComponent();
            cmbLevel.DataSource = new[] { CTS04AuthMode.User, CTS04AuthMode.Owner, CTS04AuthMode.Producer };
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            var dev = AppConstants.DeviceNotification.ActiveDevice;
            if (dev == null)
                return;
            if (txtNew.Text != txtRepeat.Text)
            {
                MessageBox.Show(this, Properties.Resources.OperacjaNieudana, Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            var mode = (CTS04AuthMode)cmbLevel.SelectedItem;
            var pass = txtNew.Text;
            btnChange.Enabled = false;
            ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    var ok = dev.ChangePassword(mode, pass);
                    if (ok && AppConstants.Configuration.SaveLoginPasswords)
                        AppConstants.Configuration.SetPassword(mode, pass);
                    Invoke(new MethodInvoker(() =>
                    {
                        if (ok)
                            MessageBox.Show(this, Properties.Resources.OperacjaUdana, "OK", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show(this, Properties.Resources.Błąd, Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }));
                }
                catch (Exception ex)
                {
                    Helpers.ShowExceptionMessage(this, ex);
                }
                finally
                {
                    Invoke(new MethodInvoker(() => btnChange.Enabled = true));
                }
            });
        }
    }
}
