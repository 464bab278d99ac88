using System.Drawing;
using System.Windows.Forms;

namespace EvmeLix.UI
{
    /// <summary>
    /// Pole tekstowe z podpowiedzią (Cue) widoczną, gdy pole jest puste i nieaktywne.
    /// </summary>
    public class CueTextBox : TextBox
    {
        const int WM_PAINT = 0x000F;
        string cue;

        public string Cue
        {
            get { return cue; }
            set { cue = value; Invalidate(); }
        }

        /// <summary>
        /// Pole hasła: znaki są maskowane.
        /// </summary>
        public bool HasPassword
        {
            get { return UseSystemPasswordChar; }
            set { UseSystemPasswordChar = value; }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && !string.IsNullOrEmpty(cue))
                using (var g = CreateGraphics())
                    TextRenderer.DrawText(g, cue, Font, ClientRectangle, SystemColors.GrayText, BackColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }
}
