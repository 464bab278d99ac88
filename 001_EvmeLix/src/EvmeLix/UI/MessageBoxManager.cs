using System.Windows.Forms;

namespace EvmeLix.UI
{
    /// <summary>
    /// Captions of the standard message box buttons between Register and Unregister. The open
    /// message box's buttons are renamed by their dialog result while registered.
    /// </summary>
    public static class MessageBoxManager
    {
        public static string OK = "OK";
        public static string Cancel = "Anuluj";
        public static string Yes = "Tak";
        public static string No = "Nie";
        static Timer timer;

        public static void Register()
        {
            if (timer != null)
                return;
            timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    foreach (Control c in f.Controls)
                    {
                        var b = c as Button;
                        if (b == null) continue;
                        if (b.DialogResult == DialogResult.Yes) b.Text = Yes;
                        else if (b.DialogResult == DialogResult.No) b.Text = No;
                        else if (b.DialogResult == DialogResult.Cancel) b.Text = Cancel;
                        else if (b.DialogResult == DialogResult.OK) b.Text = OK;
                    }
            };
            timer.Start();
        }

        public static void Unregister()
        {
            if (timer == null)
                return;
            timer.Dispose();
            timer = null;
        }
    }
}
