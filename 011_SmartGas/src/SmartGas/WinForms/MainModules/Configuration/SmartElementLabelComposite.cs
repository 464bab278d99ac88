using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SmartGas.Objects;

namespace SmartGas.WinForms.MainModules.Configuration
{
    /// <summary>
    /// The label of a value on a page, built from one or more device objects: its tooltip names the
    /// objects with their description and last operation, it is drawn red when the last operation
    /// failed and bold when a value was changed and not yet written, and its context menu reads the
    /// objects from the device, writes them (unless read only), restores the read value or (where
    /// ForceChangedVisible) marks them to be written anyway.
    /// </summary>
    public class SmartElementLabelComposite : Label
    {
        protected Obj[] objs = new Obj[0];
        protected SmartGasBase sg;
        private readonly ToolTip toolTip = new ToolTip();
        private readonly ToolStripMenuItem miRead = new ToolStripMenuItem("Odczytaj");
        private readonly ToolStripMenuItem miWrite = new ToolStripMenuItem("Zapisz");
        private readonly ToolStripMenuItem miRestore = new ToolStripMenuItem("Przywróć");
        private readonly ToolStripMenuItem miForce = new ToolStripMenuItem("Wymuś zapis") { CheckOnClick = true };

        public SmartElementLabelComposite()
        {
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.AddRange(new ToolStripItem[] { miRead, miWrite, miRestore, miForce });
            ContextMenuStrip.Opening += (s, e) => { miForce.Visible = ForceChangedVisible && !readOnlyObjs; miForce.Checked = objs.Any(o => o.ForceHasChanged); };
            miForce.Click += (s, e) => { foreach (var o in objs) o.ForceHasChanged = miForce.Checked; };
            miRead.Click += (s, e) => Send(objs.Where(o => o.CanRead).Select(o => o.PreapareGetRequest()).ToArray());
            miWrite.Click += (s, e) => Send(objs.Where(o => o.CanWrite).Select(o => o.PreaparePutRequest()).ToArray());
            miRestore.Click += (s, e) => { foreach (var o in objs) o.RestoreValue(); };
        }

        private bool readOnlyObjs;

        /// <summary>
        /// Shows the action that marks the objects changed, so that they are written even with an
        /// unchanged value.
        /// </summary>
        [DefaultValue(false)]
        public bool ForceChangedVisible { get; set; }

        public void Init(Obj[] objects, SmartGasBase sgbase, bool readOnly)
        {
            Detach();
            objs = objects;
            sg = sgbase;
            readOnlyObjs = readOnly;
            miWrite.Visible = !readOnly;
            foreach (var o in objs)
                o.PropertyChanged += Obj_PropertyChanged;
            if (string.IsNullOrEmpty(Text))
                Text = string.Join(" / ", objs.Select(o => o.Name));
            ShowState();
        }

        private void Send(IObjBase[] requests)
        {
            if (sg == null || !sg.IsConnected || requests.Length == 0)
                return;
            ThreadPool.QueueUserWorkItem(w =>
            {
                try
                {
                    sg.SmartGasSender.GetResponse(requests);
                }
                catch (Exception ex)
                {
                    NLog.LogManager.GetCurrentClassLogger().Error(ex);
                }
            });
        }

        private void Obj_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "LastOperation" && e.PropertyName != "HasChanged" && e.PropertyName != "Value")
                return;
            if (InvokeRequired)
            {
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(ShowState));
            }
            else
                ShowState();
        }

        private void ShowState()
        {
            var sb = new StringBuilder();
            foreach (var o in objs)
            {
                sb.AppendLine(string.Format("0x{0} {1}", o.Id.ToString("x3"), o.Name));
                if (!string.IsNullOrEmpty(o.Description))
                    sb.AppendLine(o.Description);
                if (o.LastOperationTime != default(DateTime))
                    sb.AppendLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", o.LastOperationTime, o.LastOperation));
            }
            toolTip.SetToolTip(this, sb.ToString());
            bool failed = objs.Any(o => o.LastOperation != ObjErrorCode.OBJD_OK);
            ForeColor = failed ? Color.Red : SystemColors.ControlText;
            // A value being typed that does not encode yet (half a hex byte) differs from the read one.
            bool changed = objs.Any(o => { try { return o.HasChanged; } catch (Exception) { return true; } });
            if (Font.Bold != changed)
                Font = new Font(Font, changed ? FontStyle.Bold : FontStyle.Regular);
        }

        private void Detach()
        {
            foreach (var o in objs)
                o.PropertyChanged -= Obj_PropertyChanged;
        }

        protected override void Dispose(bool disposing)
        {
            Detach();
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
