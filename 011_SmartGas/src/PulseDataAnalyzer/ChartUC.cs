/*
 * Plots three magnetic-field components (X, Y, Z in mT) against time in a WinForms user control
 * using OxyPlot. The constructor builds one plot model with a time axis and a single left value
 * axis that all three line series share, places it in the designer's panel, and adds a visibility
 * checkbox per series. AddPulseData appends one point to each series and slides the time window
 * forward when a sample passes its right edge. Reset and ClearData restore auto-scaling of values
 * and a ten-second window starting now, while SetLf and ClearAnnotations manage horizontal limit
 * lines.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using System;
using System.Linq;
using System.Windows.Forms;

namespace PulseDataAnalyzer {
    public partial class ChartUC : UserControl, IPulseChart {
        private PlotView pv;
        private PlotModel pm;
        private DateTimeAxis axisX;
        private LinearAxis axisA;
        private LineSeries seriesX;
        private LineSeries seriesY;
        private LineSeries seriesZ;

        public ChartUC() {
            pv = new PlotView();
            pm = new PlotModel();
            // Axes are linked to series by Key: every series uses XAxisKey "p" and YAxisKey "X",
            // so X, Y and Z are drawn on one shared scale.
            axisX = new DateTimeAxis { Position = AxisPosition.Bottom, Key = "p" };
            axisA = new LinearAxis { Position = AxisPosition.Left, Key = "X", PositionTier = 0, Title = "XYZ", Unit="mT" };
            axisA.MajorGridlineStyle = LineStyle.LongDash;
            axisA.MinorGridlineStyle = LineStyle.LongDash;

            seriesX = new LineSeries() { XAxisKey = "p", YAxisKey = "X", Title = "X" };
            seriesX.MarkerType = MarkerType.Circle;
            seriesX.MarkerSize = 1.3;seriesX.MarkerStrokeThickness = 0.2; seriesX.StrokeThickness = 1.1;
            seriesX.CanTrackerInterpolatePoints = false; seriesX.LineStyle = LineStyle.LongDash;
            seriesX.Color = OxyColors.Violet;
            seriesX.MarkerFill = OxyColors.Navy;
            seriesX.MarkerStroke = OxyColors.Navy;

            seriesY = new LineSeries() { XAxisKey = "p", YAxisKey = "X", Title = "Y"};
            seriesY.MarkerType = MarkerType.Circle;
            seriesY.MarkerSize = 1.3; seriesY.MarkerStrokeThickness = 0.2; seriesY.StrokeThickness = 1.1;
            seriesY.CanTrackerInterpolatePoints = false; seriesY.LineStyle = LineStyle.LongDash;
            seriesY.Color = OxyColors.Green;
            seriesY.MarkerFill = OxyColors.Green;
            seriesY.MarkerStroke = OxyColors.Green;

            seriesZ = new LineSeries() { XAxisKey = "p", YAxisKey = "X", Title = "Z" };
            seriesZ.MarkerType = MarkerType.Circle;
            seriesZ.MarkerSize = 1.3; seriesZ.MarkerStrokeThickness = 0.2; seriesZ.StrokeThickness = 1.1;
            seriesZ.CanTrackerInterpolatePoints = false; seriesZ.LineStyle = LineStyle.LongDash;
            seriesZ.Color = OxyColors.Red;
            seriesZ.MarkerFill = OxyColors.Red;
            seriesZ.MarkerStroke = OxyColors.Red;

            // InitializeComponent must run before panel1 and flowLayoutPanel1 are used below,
            // since those fields are only created there.
            this.InitializeComponent();
            this.pv.Dock = DockStyle.Fill;
            pm.Axes.Add(axisX);
            pm.Axes.Add(axisA);
            pm.Series.Add(seriesX);
            pm.Series.Add(seriesY);
            pm.Series.Add(seriesZ);
            pm.IsLegendVisible = true;
            pm.LegendPosition = LegendPosition.TopLeft;
            this.pv.Model = pm;
            this.panel1.Controls.Add(pv);
            foreach (var item in pm.Series) {
                CheckBox cb = new CheckBox();
                cb.Text = item.Title;
                cb.AutoSize = true;
                cb.Checked = true;
                // Each lambda captures its own item and cb, so toggling a box hides or shows only
                // its matching series and then redraws.
                cb.CheckedChanged += (object s, EventArgs e) => { item.IsVisible = cb.Checked; pm.InvalidatePlot(true); };
                this.flowLayoutPanel1.Controls.Add(cb);
            }
        }

        public void ClearData() {
            seriesX.Points.Clear();
            seriesY.Points.Clear();
            seriesZ.Points.Clear();
            Reset();
        }
        /// <summary>
        /// Resetting the axis first drops any user zoom or pan, so the fixed range takes effect;
        /// InvalidatePlot(false) redraws without updating the data.
        /// </summary>
        public void SetMinMax(float min, float max) {
            axisA.Reset();
            axisA.Minimum = min;
            axisA.Maximum = max;
            pm.InvalidatePlot(false);
        }
        public void AddPulseData(PulseData data) {
            double x = DateTimeAxis.ToDouble(data.TimeStamp);
            seriesX.Points.Add(new DataPoint(x, data.FieldXmT));
            seriesY.Points.Add(new DataPoint(x, data.FieldYmT));
            seriesZ.Points.Add(new DataPoint(x, data.FieldZmT));
            // Until Reset has set a maximum, it is NaN and this comparison is false, so the window
            // does not scroll. Otherwise a newer sample pans the view and moves the right edge to
            // that sample's time.
            if (x > axisX.Maximum) {
                double delta = (axisX.ActualMaximum - axisX.DataMaximum) * axisX.Scale;
                axisX.Pan(delta);
                axisX.Maximum = x;
            }
            pm.InvalidatePlot(true);
        }

        public void Reset() {
            pm.ResetAllAxes();
            // NaN returns the value axis to auto-ranging, undoing any earlier SetMinMax.
            axisA.Minimum = Double.NaN;axisA.Maximum= Double.NaN;
            // The time window starts at the current moment and spans ten seconds, e.g. 12:00:00 to
            // 12:00:10.
            axisX.Minimum = DateTimeAxis.ToDouble(DateTime.Now);
            axisX.Maximum = DateTimeAxis.ToDouble(DateTime.Now.AddSeconds(10));
            pm.InvalidatePlot(true);
        }

        /// <summary>
        /// Adds a "lo" and a "hi" line without removing earlier ones, so repeated calls stack
        /// duplicates until ClearAnnotations. No redraw happens here.
        /// </summary>
        public void SetLf(string name, double min, double max, string axis) {
            pm.Annotations.Add(CreateAnnotation(name+" lo", min, axis));
            pm.Annotations.Add(CreateAnnotation(name + " hi", max, axis));
        }

        private OxyPlot.Annotations.LineAnnotation CreateAnnotation(string name, double yVal, string axis) {
            var lineAnnotation1 = new OxyPlot.Annotations.LineAnnotation {
                Text = name,
                StrokeThickness = 1.6,
                Type = OxyPlot.Annotations.LineAnnotationType.Horizontal,
                Y = yVal,
                YAxisKey = "X",
                ClipByYAxis = true,
                LineStyle = LineStyle.Solid,
                TextHorizontalAlignment = OxyPlot.HorizontalAlignment.Right
            };
            // axis is matched against series titles ("X", "Y", "Z"). With no match, the line keeps
            // OxyPlot's default colors.
            Series ser = pm.Series.FirstOrDefault(z => z.Title == axis);
            if (ser!=null) { lineAnnotation1.Color = (ser as LineSeries).ActualColor; lineAnnotation1.TextColor = ser.TextColor; }
            return lineAnnotation1;
        }
        public void ClearAnnotations() {
            pm.Annotations.Clear();
            pm.InvalidatePlot(false);
        }
    }
}
