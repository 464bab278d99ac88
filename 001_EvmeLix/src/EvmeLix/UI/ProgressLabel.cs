using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvmeLix.UI
{
    /// <summary>
    /// Etykieta z wartością procentową (Value 0-100) na tle paska postępu (HideBar: bez paska).
    /// </summary>
    public class ProgressLabel : Control
    {
        int value;
        bool hideBar;
        Color textColor = SystemColors.ControlText;

        public ProgressLabel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(0, Math.Min(100, value)); Invalidate(); }
        }

        public bool HideBar
        {
            get { return hideBar; }
            set { hideBar = value; Invalidate(); }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = ClientRectangle;
            if (!hideBar)
            {
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
                e.Graphics.FillRectangle(Brushes.LightGreen, 0, 0, r.Width * value / 100, r.Height);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, r.Width - 1, r.Height - 1);
            }
            TextRenderer.DrawText(e.Graphics, value + "%", Font, r, textColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
