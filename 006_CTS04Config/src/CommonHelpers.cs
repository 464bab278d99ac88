using System.Windows.Forms;

namespace CTS04Config
{
    public static class CommonHelpers
    {
        /// <summary>
        /// Binds the busy overlay to the main form, which is also the program's invoker.
        /// </summary>
        public static void Initialize(BusyService busyService, Form form)
        {
            busyService.Host = form;
            AppConstants.Invoker = form;
        }
    }

    /// <summary>
    /// Shows one busy control (BusyCtrlv1/BusyCtrlv2) centred over the main form while a long
    /// operation runs; the form's other controls are disabled meanwhile.
    /// </summary>
    public class BusyService
    {
        private Control m_Control;

        public Form Host { get; set; }

        /// <summary>
        /// The busy control shown now; setting it replaces the one shown.
        /// </summary>
        public Control Control
        {
            get { return m_Control; }
            set
            {
                if (Host == null) { m_Control = value; return; }
                if (Host.InvokeRequired) { Host.Invoke(new MethodInvoker(() => Control = value)); return; }
                if (m_Control != null)
                {
                    Host.Controls.Remove(m_Control);
                    m_Control.Dispose();
                }
                m_Control = value;
                if (m_Control != null)
                {
                    m_Control.Anchor = AnchorStyles.None;
                    m_Control.Left = (Host.ClientSize.Width - m_Control.Width) / 2;
                    m_Control.Top = (Host.ClientSize.Height - m_Control.Height) / 2;
                    Host.Controls.Add(m_Control);
                    m_Control.BringToFront();
                }
                foreach (Control c in Host.Controls)
                    if (c != m_Control)
                        c.Enabled = m_Control == null;
            }
        }

        public void StartBusy(Control busyCtrl)
        {
            Control = busyCtrl;
        }

        public void StopBusy()
        {
            Control = null;
        }
    }
}
