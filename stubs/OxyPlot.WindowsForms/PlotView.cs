// Stand-in for OxyPlot.WindowsForms.PlotView (the WinForms package is not served by NuGet).
// A plain Control that lays out and draws an OxyPlot.Core PlotModel with GDI+; no mouse
// interaction, tracker or zoom rectangle.
namespace OxyPlot.WindowsForms
{
    using System.Windows.Forms;

    public class PlotView : Control, IPlotView
    {
        private PlotModel model;

        public PlotView()
        {
            DoubleBuffered = true;
            BackColor = System.Drawing.Color.White;
        }

        public PlotModel Model
        {
            get { return model; }
            set
            {
                if (model == value) return;
                if (model != null) ((IPlotModel)model).AttachPlotView(null);
                model = value;
                if (model != null) ((IPlotModel)model).AttachPlotView(this);
                InvalidatePlot(true);
            }
        }

        public PlotModel ActualModel { get { return model; } }
        Model IView.ActualModel { get { return model; } }
        public IPlotController ActualController { get { return null; } }
        IController IView.ActualController { get { return null; } }
        public OxyRect ClientArea { get { return new OxyRect(0, 0, ClientSize.Width, ClientSize.Height); } }

        public void InvalidatePlot(bool updateData = true)
        {
            if (model != null) lock (model.SyncRoot) ((IPlotModel)model).Update(updateData);
            if (IsHandleCreated) BeginInvoke(new MethodInvoker(Invalidate));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (model == null || ClientSize.Width < 10 || ClientSize.Height < 10) return;
            using (var rc = new GraphicsRenderContext(e.Graphics))
                lock (model.SyncRoot)
                {
                    ((IPlotModel)model).Update(false);
                    ((IPlotModel)model).Render(rc, ClientSize.Width, ClientSize.Height);
                }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        public void HideTracker() { }
        public void HideZoomRectangle() { }
        public void SetClipboardText(string text) { Clipboard.SetText(text); }
        public void SetCursorType(CursorType cursorType) { }
        public void ShowTracker(TrackerHitResult trackerHitResult) { }
        public void ShowZoomRectangle(OxyRect rectangle) { }
    }
}
