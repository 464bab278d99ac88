using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.WindowsForms;
using SmartGas.WinForms.Properties;

namespace SmartGas.WinForms.MainModules.ArchiveManager.Charts
{
    /// <summary>
    /// Growth chart of archived readings: the time axis, the volume and energy counters, the
    /// volume and energy growths, the maximum hourly and temporary flows and the data-gap marks.
    /// Each series in seriesList gets a tick box in the legend container that shows or hides it
    /// together with its value axis.
    /// </summary>
    public class GrowthChartCtrlUC : UserControl
    {
        protected PlotView plotView;
        protected PlotModel model;
        protected Panel _legendContainer;
        protected readonly List<Series> seriesList = new List<Series>();
        private bool legendMade;

        #region Axis
        protected DateTimeAxis dateAxis;
        protected LinearAxis volumeAxis;
        protected LinearAxis energyAxis;
        protected LinearAxis growthAxis;
        protected LinearAxis flowAxis;
        protected LinearAxis discontinuityAxis;
        #endregion

        #region Series
        protected StairStepSeries growthVolumeSeries;
        protected StairStepSeries growthEnergySeries;
        protected RectangleBarSeries maxHourlyFlowSeries;
        protected LineSeries maxTempFlowSeries;
        protected LineSeries interuptionFlagSeries;
        #endregion

        public GrowthChartCtrlUC()
        {
            model = new PlotModel { IsLegendVisible = false };
            plotView = new PlotView { Dock = DockStyle.Fill, Model = model };
            Controls.Add(plotView);
        }

        /// <summary>
        /// The time axis at the bottom, the counters on the left, growths and flows on the right.
        /// Each value axis is found by its Key, which is its title.
        /// </summary>
        protected void prepareBaseAxis()
        {
            dateAxis = new DateTimeAxis { Position = AxisPosition.Bottom, StringFormat = "yyyy-MM-dd\nHH:mm", IntervalLength = 90, MajorGridlineStyle = LineStyle.Dot };
            volumeAxis = new LinearAxis { Position = AxisPosition.Left, Title = Resources.ObjętośćVM3, MajorGridlineStyle = LineStyle.Dot };
            energyAxis = new LinearAxis { Position = AxisPosition.Left, PositionTier = 6, Title = Resources.EnergiaEKWh };
            growthAxis = new LinearAxis { Position = AxisPosition.Right, Title = "Przyrost", AbsoluteMinimum = 0 };
            flowAxis = new LinearAxis { Position = AxisPosition.Right, PositionTier = 1, Title = "Przepływ max [m3/h]", AbsoluteMinimum = 0 };
            // The marks of a data gap sit at the top of this hidden axis.
            discontinuityAxis = new LinearAxis { Position = AxisPosition.Right, Title = "Przerwa", Minimum = 0, Maximum = 1, IsAxisVisible = false };
            foreach (var axis in new Axis[] { volumeAxis, energyAxis, growthAxis, flowAxis, discontinuityAxis })
                axis.Key = axis.Title;
            model.Axes.Add(dateAxis);
            model.Axes.Add(volumeAxis);
            model.Axes.Add(energyAxis);
            model.Axes.Add(growthAxis);
            model.Axes.Add(flowAxis);
            model.Axes.Add(discontinuityAxis);
        }

        /// <summary>
        /// After prepareBaseAxis, whose axis keys the series take.
        /// </summary>
        protected void initGrowthSeries()
        {
            growthVolumeSeries = new StairStepSeries { Title = "Przyrost objętości", YAxisKey = growthAxis.Key, Color = OxyColors.SteelBlue };
            growthEnergySeries = new StairStepSeries { Title = "Przyrost energii", YAxisKey = growthAxis.Key, Color = OxyColors.DarkOrange };
            maxHourlyFlowSeries = new RectangleBarSeries { Title = "Przepływ godzinowy max", YAxisKey = flowAxis.Key, FillColor = OxyColor.FromAColor(120, OxyColors.Green), StrokeColor = OxyColors.Green };
            maxTempFlowSeries = new LineSeries { Title = "Przepływ chwilowy max", YAxisKey = flowAxis.Key, LineStyle = LineStyle.None, MarkerType = MarkerType.Diamond, MarkerSize = 4 };
            interuptionFlagSeries = new LineSeries { Title = "Przerwa w danych", YAxisKey = discontinuityAxis.Key, LineStyle = LineStyle.None, MarkerType = MarkerType.Triangle, MarkerSize = 5, Color = OxyColors.Red };
            seriesList.AddRange(new Series[] { growthVolumeSeries, growthEnergySeries, maxHourlyFlowSeries, maxTempFlowSeries, interuptionFlagSeries });
        }

        protected void clearPlotPoints()
        {
            lock (model.SyncRoot)
                foreach (var series in seriesList)
                {
                    if (series is LineSeries)
                        ((LineSeries)series).Points.Clear();
                    else if (series is RectangleBarSeries)
                        ((RectangleBarSeries)series).Items.Clear();
                }
        }

        /// <summary>
        /// Shows the span from min to max; with resetZoom a zoom or pan of any axis is dropped.
        /// </summary>
        protected void setDateTimeAxis(DateTime min, DateTime max, bool resetZoom)
        {
            if (resetZoom)
                model.ResetAllAxes();
            dateAxis.Minimum = DateTimeAxis.ToDouble(min);
            dateAxis.Maximum = DateTimeAxis.ToDouble(max);
        }

        static bool hasPoints(Series series)
        {
            return series is LineSeries ? ((LineSeries)series).Points.Count > 0 : series is RectangleBarSeries && ((RectangleBarSeries)series).Items.Count > 0;
        }

        /// <summary>
        /// Plots the series that hold points. With modifyLegendContainer their tick boxes are
        /// made anew in the legend container; otherwise the boxes stay as they are. A series
        /// whose axis starts hidden starts unticked, until its box is ticked.
        /// </summary>
        protected void setupLegend(bool modifyLegendContainer)
        {
            Invoke((MethodInvoker)delegate
            {
                lock (model.SyncRoot)
                {
                    model.Series.Clear();
                    foreach (var series in seriesList.Where(hasPoints))
                        model.Series.Add(series);
                    if (!legendMade)
                        foreach (var series in seriesList.OfType<XYAxisSeries>())
                            series.IsVisible = model.Axes.Any(a => a.Key == series.YAxisKey && (a.IsAxisVisible || a == discontinuityAxis));
                    legendMade = true;
                }
                if (modifyLegendContainer && _legendContainer != null)
                {
                    _legendContainer.Controls.Clear();
                    foreach (var series in model.Series.ToArray())
                    {
                        var item = (XYAxisSeries)series;
                        var cb = new CheckBox { Text = item.Title, AutoSize = true, Checked = item.IsVisible, Tag = item };
                        cb.CheckedChanged += (s, e) =>
                        {
                            item.IsVisible = cb.Checked;
                            showAxes();
                            // With the data updated the axes are ranged again on the series now shown.
                            model.InvalidatePlot(true);
                        };
                        _legendContainer.Controls.Add(cb);
                    }
                }
                showAxes();
                model.InvalidatePlot(true);
            });
        }

        /// <summary>
        /// A value axis shows while a plotted series on it is visible.
        /// </summary>
        void showAxes()
        {
            foreach (var axis in model.Axes.Where(a => a != dateAxis && a != discontinuityAxis))
                axis.IsAxisVisible = model.Series.OfType<XYAxisSeries>().Any(s => s.IsVisible && s.YAxisKey == axis.Key);
        }

        /// <summary>
        /// The chart as it is shown, for reports.
        /// </summary>
        public System.Drawing.Image GetImage()
        {
            var bmp = new System.Drawing.Bitmap(Math.Max(plotView.Width, 10), Math.Max(plotView.Height, 10));
            plotView.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }
    }
}
