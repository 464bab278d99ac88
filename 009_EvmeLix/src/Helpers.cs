using System;
using System.Drawing;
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

        /// <summary>
        /// A small gap between the box's border and its text.
        /// </summary>
        public static void SetInnerMargins(this RichTextBox box)
        {
            box.Padding = new Padding(2);
        }

        /// <summary>
        /// Copy and select-all on the box's right click.
        /// </summary>
        public static void AddContextMenu(this RichTextBox box)
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add("Kopiuj", null, (s, e) => box.Copy());
            menu.Items.Add("Zaznacz wszystko", null, (s, e) => box.SelectAll());
            box.ContextMenuStrip = menu;
        }

        public static void AppendText(this RichTextBox box, string text, Color color)
        {
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
            box.SelectionColor = color;
            box.AppendText(text);
            box.SelectionColor = box.ForeColor;
        }
    }
}
