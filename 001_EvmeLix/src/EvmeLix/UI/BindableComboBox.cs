using System.Windows.Forms;

namespace EvmeLix.UI
{
    /// <summary>
    /// Lista rozwijana do wiązania z danymi; DisableMouseWheel: kółko myszy nie zmienia wyboru
    /// (przewijanie panelu nie zmienia przypadkiem ustawień).
    /// </summary>
    public class BindableComboBox : ComboBox
    {
        public bool DisableMouseWheel { get; set; }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            var he = e as HandledMouseEventArgs;
            if (DisableMouseWheel && he != null)
            {
                he.Handled = true;
                return;
            }
            base.OnMouseWheel(e);
        }
    }
}
