using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CustomControls
{
    /// <summary>
    /// Text box for a decimal number: at most MaxIntNum integer digits and Precision decimals, a
    /// sign only when Signed, empty only when Nullable, and within MinValue..MaxValue when they are
    /// set. Text that breaks a rule is marked and does not leave the box (validation is cancelled),
    /// so a binding never writes it to its object.
    /// </summary>
    public class DecimalTextBox : TextBox
    {
        public DecimalTextBox()
        {
            MaxIntNum = 10;
            Precision = 2;
        }

        public int MaxIntNum { get; set; }
        public int Precision { get; set; }
        public bool Signed { get; set; }
        public bool Nullable { get; set; }
        public double? MaxValue { get; set; }
        public double? MinValue { get; set; }

        [Browsable(false)]
        public bool IsValid
        {
            get
            {
                var text = Text.Trim().Replace(',', '.');
                if (text.Length == 0)
                    return Nullable;
                double value;
                if (!double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                    return false;
                if (value < 0 && !Signed)
                    return false;
                var parts = text.TrimStart('-', '+').Split('.');
                if (parts[0].Length > MaxIntNum || (parts.Length > 1 && parts[1].Length > Precision))
                    return false;
                return (!MaxValue.HasValue || value <= MaxValue.Value) && (!MinValue.HasValue || value >= MinValue.Value);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            BackColor = IsValid ? SystemColors.Window : Color.LightPink;
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (!IsValid)
                e.Cancel = true;
            base.OnValidating(e);
        }
    }
}
