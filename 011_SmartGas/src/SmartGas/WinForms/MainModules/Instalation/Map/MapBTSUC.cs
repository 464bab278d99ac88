using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SmartGas.WinForms.MainModules.Instalation.Map
{
    /// <summary>
    /// Shows base stations where they stand: each point (text, latitude, longitude) is drawn as a
    /// dot with its text, scaled to fill the control; each set of points (one operator) has its own
    /// colour. A plain drawing, without map tiles.
    /// </summary>
    public class MapBTSUC : UserControl
    {
        private static readonly Color[] colors = { Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple };
        private readonly Tuple<string, double, double>[][] points;

        public MapBTSUC(Tuple<string, double, double>[] points)
            : this(new[] { points })
        {
        }

        public MapBTSUC(Tuple<string, double, double>[][] points)
        {
            this.points = points;
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Where a point is drawn: longitudes are shortened by the cosine of the middle latitude,
        /// so that distances keep their proportions; north is up.
        /// </summary>
        public PointF ToScreen(double lat, double lng)
        {
            var all = points.SelectMany(p => p).ToArray();
            double minLat = all.Min(p => p.Item2), maxLat = all.Max(p => p.Item2);
            double minLng = all.Min(p => p.Item3), maxLng = all.Max(p => p.Item3);
            double kx = Math.Cos((minLat + maxLat) / 2 * Math.PI / 180);
            double w = Math.Max((maxLng - minLng) * kx, 1e-6), h = Math.Max(maxLat - minLat, 1e-6);
            const int margin = 80;
            double scale = Math.Min((Width - 2 * margin) / w, (Height - 2 * margin) / h);
            float x = (float)(Width / 2 + ((lng - (minLng + maxLng) / 2) * kx) * scale);
            float y = (float)(Height / 2 - (lat - (minLat + maxLat) / 2) * scale);
            return new PointF(x, y);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!points.Any(p => p.Length > 0))
                return;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            for (int i = 0; i < points.Length; i++)
                using (var brush = new SolidBrush(colors[i % colors.Length]))
                    foreach (var p in points[i])
                    {
                        var pt = ToScreen(p.Item2, p.Item3);
                        e.Graphics.FillEllipse(brush, pt.X - 5, pt.Y - 5, 10, 10);
                        e.Graphics.DrawString(p.Item1, Font, brush, pt.X + 7, pt.Y - 7);
                    }
        }
    }
}
