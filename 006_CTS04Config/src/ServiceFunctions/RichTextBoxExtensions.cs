using System.Windows.Forms;

namespace CTS04Config.ServiceFunctions
{
    public static class RichTextBoxExtensions
    {
        /// <summary>
        /// Moves the caret to the end and scrolls it into view.
        /// </summary>
        public static void ScrollToBottom(this RichTextBox box)
        {
            box.SelectionStart = box.TextLength;
            box.SelectionLength = 0;
            box.ScrollToCaret();
        }

        /// <summary>
        /// Removes the first lines of the box, keeping the formatting of the rest.
        /// </summary>
        public static void RemoveRichTextBoxLines(this RichTextBox box, int count)
        {
            if (count >= box.Lines.Length)
            {
                box.Clear();
                return;
            }
            int end = box.GetFirstCharIndexFromLine(count);
            bool ro = box.ReadOnly;
            box.ReadOnly = false;
            box.Select(0, end);
            box.SelectedText = "";
            box.ReadOnly = ro;
        }
    }
}
