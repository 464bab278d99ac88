/*
 * Toolbar renderer that fills checked check-on-click buttons with plain light yellow instead of
 * the standard highlight, so active filter toggles stand out.
 */
using NLog;
using System.Drawing;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using EvmeLix.WinForms.WinApi;
using EvmeLix.WinForms.Properties;

namespace CyroLia.WinForms.HelpersUC.Others
{
    class LogRender : ToolStripProfessionalRenderer
    {
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Detect pressed state. 
            ToolStripButton button = e.Item as ToolStripButton;
            if (button != null && button.CheckOnClick && button.Checked)
            {
                // The rectangle starts at the origin because the item's Graphics is already
                // relative to the button.
                Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
                e.Graphics.FillRectangle(Brushes.LightYellow, bounds);
                return;
            }
            base.OnRenderButtonBackground(e);
        }
    }
}
