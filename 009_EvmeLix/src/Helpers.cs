using System;
using System.Windows.Forms;

namespace EvmeLix
{
    /// <summary>
    /// Helpers for windows: error messages and drawing of large updates.
    /// </summary>
    public static class Helpers
    {
        public static void ShowExceptionMessage(this Control owner, Exception ex)
        {
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke(new Action(() => ShowExceptionMessage(owner, ex)));
                return;
            }
            MessageBox.Show(owner, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void SuspendDrawing(this Control control)
        {
            control.SuspendLayout();
        }

        public static void ResumeDrawing(this Control control)
        {
            control.ResumeLayout();
            control.Refresh();
        }
    }
}
