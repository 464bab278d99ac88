// Part of the OxyPlot.WindowsForms stand-in: draws OxyPlot primitives on a GDI+ Graphics.
namespace OxyPlot.WindowsForms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;

    public class GraphicsRenderContext : RenderContextBase, IDisposable
    {
        private readonly Graphics g;
        private readonly Stack<GraphicsState> clips = new Stack<GraphicsState>();

        public GraphicsRenderContext(Graphics graphics)
        {
            g = graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            RendersToScreen = true;
        }

        private static Color C(OxyColor c) { return Color.FromArgb(c.A, c.R, c.G, c.B); }
        private static PointF[] P(IList<ScreenPoint> pts) { return pts.Select(p => new PointF((float)p.X, (float)p.Y)).ToArray(); }

        private Pen MakePen(OxyColor stroke, double thickness, double[] dashArray)
        {
            var pen = new Pen(C(stroke), (float)Math.Max(thickness, 0.5));
            if (dashArray != null && dashArray.Length > 1 && dashArray.All(d => d > 0))
                pen.DashPattern = dashArray.Select(d => (float)d).ToArray();
            return pen;
        }

        public override void DrawEllipse(OxyRect rect, OxyColor fill, OxyColor stroke, double thickness)
        {
            var r = new RectangleF((float)rect.Left, (float)rect.Top, (float)rect.Width, (float)rect.Height);
            if (fill.IsVisible()) using (var b = new SolidBrush(C(fill))) g.FillEllipse(b, r);
            if (stroke.IsVisible() && thickness > 0) using (var p = MakePen(stroke, thickness, null)) g.DrawEllipse(p, r);
        }

        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, double[] dashArray, OxyPlot.LineJoin lineJoin, bool aliased)
        {
            if (points.Count < 2 || !stroke.IsVisible() || thickness <= 0) return;
            using (var p = MakePen(stroke, thickness, dashArray)) g.DrawLines(p, P(points));
        }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, double[] dashArray, OxyPlot.LineJoin lineJoin, bool aliased)
        {
            if (points.Count < 2) return;
            var pts = P(points);
            if (fill.IsVisible()) using (var b = new SolidBrush(C(fill))) g.FillPolygon(b, pts);
            if (stroke.IsVisible() && thickness > 0) using (var p = MakePen(stroke, thickness, dashArray)) g.DrawPolygon(p, pts);
        }

        public override void DrawRectangle(OxyRect rect, OxyColor fill, OxyColor stroke, double thickness)
        {
            var r = new RectangleF((float)rect.Left, (float)rect.Top, (float)rect.Width, (float)rect.Height);
            if (fill.IsVisible()) using (var b = new SolidBrush(C(fill))) g.FillRectangle(b, r);
            if (stroke.IsVisible() && thickness > 0) using (var p = MakePen(stroke, thickness, null)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
        }

        private static Font MakeFont(string fontFamily, double fontSize, double fontWeight)
        {
            var style = fontWeight >= 700 ? FontStyle.Bold : FontStyle.Regular;
            return new Font(string.IsNullOrEmpty(fontFamily) ? "Arial" : fontFamily, (float)Math.Max(fontSize * 0.75, 1), style);
        }

        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotation, HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize)
        {
            if (string.IsNullOrEmpty(text) || !fill.IsVisible()) return;
            using (var font = MakeFont(fontFamily, fontSize, fontWeight))
            using (var brush = new SolidBrush(C(fill)))
            {
                var size = g.MeasureString(text, font);
                float dx = halign == HorizontalAlignment.Center ? -size.Width / 2 : halign == HorizontalAlignment.Right ? -size.Width : 0;
                float dy = valign == VerticalAlignment.Middle ? -size.Height / 2 : valign == VerticalAlignment.Bottom ? -size.Height : 0;
                var state = g.Save();
                g.TranslateTransform((float)p.X, (float)p.Y);
                if (Math.Abs(rotation) > 0.01) g.RotateTransform((float)rotation);
                g.DrawString(text, font, brush, dx, dy);
                g.Restore(state);
            }
        }

        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            if (string.IsNullOrEmpty(text)) return OxySize.Empty;
            using (var font = MakeFont(fontFamily, fontSize, fontWeight))
            {
                var size = g.MeasureString(text, font);
                return new OxySize(size.Width, size.Height);
            }
        }

        public override bool SetClip(OxyRect clippingRectangle)
        {
            ResetClip();
            clips.Push(g.Save());
            g.IntersectClip(new RectangleF((float)clippingRectangle.Left, (float)clippingRectangle.Top, (float)clippingRectangle.Width, (float)clippingRectangle.Height));
            return true;
        }

        public override void ResetClip()
        {
            if (clips.Count > 0) g.Restore(clips.Pop());
        }

        public void Dispose() { }
    }
}
