/*
 * Builds an OxyPlot chart of device archive records on top of the inherited growth chart. It adds
 * hidden axes for temperature, SMS count, GSM signal, battery and calorific value, plus line
 * series bound to these and to the inherited volume and energy axes. Init must run first: it
 * stores the legend panel, creates the axes, then the growth series, then these series, because
 * each series finds its axis by key. SetupChart then clears old points and fits the time axis on
 * the UI thread. It turns every ArchiveData record into points, bars or markers on the shared
 * series, and finally rebuilds the legend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using SmartGas.Archive;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot;
using System.Drawing;
using SmartGas.Helpers;
using SmartGas.WinForms.MainModules.ArchiveManager.Charts;
using SmartGas.WinForms.Export;
using SmartGas.WinForms.Extensions;
using SmartGas.WinForms.Properties;

namespace SmartGas.WinForms.HelpersUC.Base
{
    public class ChartCtrlUC : GrowthChartCtrlUC, IChart
    {
        #region Axis
        /// <summary>
        /// Extra value axes. Each is hidden on creation and keyed by its own title, which series
        /// reference through YAxisKey.
        /// </summary>
        protected LinearAxis temperatureAxis;
        protected LinearAxis signalAxis;
        protected LinearAxis batteryAxis;
        protected LinearAxis modemAxis;
        protected LinearAxis calorificValueAxis;
        #endregion
        
        #region Series
        /// <summary>
        /// Line series filled by SetupChart. Each Tag holds the localized label that also becomes
        /// the series title.
        /// </summary>
        protected LineSeries calorificSeries;
        protected LineSeries volumeSeries;
        protected LineSeries energySeries;
        protected LineSeries temperatureSeries;
        protected LineSeries batterySeries;
        protected LineSeries gsmSignalSeries;
        protected LineSeries smsSentSeries;
        protected LineSeries smsRecivedSeries;
        #endregion
        private const int maxCheckedSeries = 1;
        /// <summary>
        /// Status mask for bit 27. A record with this bit set gets a marker on the inherited
        /// interruption series.
        /// </summary>
        private const uint archiveDateIntervalMarkFlag = 0x08000000u;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the five extra axes after the inherited base axes.
        /// AbsoluteMinimum/AbsoluteMaximum limit how far the user can pan or zoom: temperature
        /// stays within -30..60 °C, signal within 0..31 and battery within 0..100. Distinct
        /// PositionTier values place visible axes side by side rather than on top of each other.
        /// </summary>
        private void prepareAxis()
        {
            prepareBaseAxis();

            temperatureAxis = new LinearAxis();
            modemAxis = new LinearAxis();
            signalAxis = new LinearAxis();
            batteryAxis = new LinearAxis();
            calorificValueAxis = new LinearAxis();

            calorificValueAxis.AbsoluteMinimum = 0;
            temperatureAxis.AbsoluteMinimum = -30;
            temperatureAxis.AbsoluteMaximum = 60;
            temperatureAxis.PositionTier = 1;
            temperatureAxis.Title = "[°C]";
            // The title doubles as the axis key and tag, so a series matches this axis only if its
            // YAxisKey equals this exact text.
            temperatureAxis.Key = temperatureAxis.Title;
            temperatureAxis.Tag = temperatureAxis.Key;
            modemAxis.AbsoluteMinimum = 0;
            modemAxis.PositionTier = 2;
            modemAxis.Title = "[SMS]";
            modemAxis.Key = modemAxis.Title;
            modemAxis.Tag = modemAxis.Key;
            signalAxis.AbsoluteMinimum = 0;
            signalAxis.AbsoluteMaximum = 31;
            signalAxis.PositionTier = 3;
            signalAxis.Title = SmartGas.WinForms.Properties.Resources.PozSyg;
            signalAxis.Key = signalAxis.Title;
            signalAxis.Tag = signalAxis.Key;
            batteryAxis.AbsoluteMinimum = 0;
            batteryAxis.AbsoluteMaximum = 100;
            batteryAxis.PositionTier = 4;
            batteryAxis.Title = SmartGas.WinForms.Properties.Resources.PoziomBateriiWykres;
            batteryAxis.Key = batteryAxis.Title;
            batteryAxis.Tag = batteryAxis.Key;
            batteryAxis.AbsoluteMinimum = 0;
            batteryAxis.AbsoluteMaximum = 100;
            batteryAxis.PositionTier = 5;

            calorificValueAxis.Title = SmartGas.WinForms.Properties.Resources.KalorycznośćGazuWhM3;
            calorificValueAxis.Key = calorificValueAxis.Title;
            calorificValueAxis.Tag = calorificValueAxis.Key;
            calorificValueAxis.AbsoluteMinimum = 0;
            // Axes are added to the model before any series refers to their keys, and all of them
            // start hidden.
            model.Axes.Add(temperatureAxis);
            model.Axes.Add(signalAxis);
            model.Axes.Add(batteryAxis);
            model.Axes.Add(modemAxis);
            model.Axes.Add(calorificValueAxis);
            temperatureAxis.IsAxisVisible = false;
            modemAxis.IsAxisVisible = false;
            signalAxis.IsAxisVisible = false;
            batteryAxis.IsAxisVisible = false;
            calorificValueAxis.IsAxisVisible = false;
        }


        /// <summary>
        /// Creates the eight data series, names them and appends them to the inherited seriesList.
        /// It must run after prepareAxis and the inherited axis setup, because it reads the Key of
        /// the calorific, volume, energy, battery, signal, modem and temperature axes.
        /// </summary>
        private void initSeries()
        {
            var tempSeriesList = new List<LineSeries>();
            calorificSeries = new LineSeries();
            volumeSeries = new LineSeries();
            energySeries = new LineSeries();
            batterySeries = new LineSeries();
            gsmSignalSeries = new LineSeries();
            smsRecivedSeries = new LineSeries();
            smsSentSeries = new LineSeries();
            temperatureSeries = new LineSeries();

            tempSeriesList.Add(volumeSeries);
            tempSeriesList.Add(energySeries);
            tempSeriesList.Add(gsmSignalSeries);
            tempSeriesList.Add(smsRecivedSeries);
            tempSeriesList.Add(smsSentSeries);
            tempSeriesList.Add(temperatureSeries);
            tempSeriesList.Add(batterySeries);
            tempSeriesList.Add(calorificSeries);

            calorificSeries.Tag = Properties.Resources.CalorificValue;
            calorificSeries.YAxisKey = calorificValueAxis.Key;
            volumeSeries.Tag = Properties.Resources.Volume;
            volumeSeries.YAxisKey = volumeAxis.Key;
            energySeries.Tag = Properties.Resources.Energy;
            energySeries.YAxisKey = energyAxis.Key;
            batterySeries.Tag = Properties.Resources.Battery;
            batterySeries.YAxisKey = batteryAxis.Key;
            gsmSignalSeries.Tag = Properties.Resources.GSMSignal;
            gsmSignalSeries.YAxisKey = signalAxis.Key;
            smsRecivedSeries.Tag = Properties.Resources.SMS_RECEIVED;
            // Received and sent SMS counts share the modem axis.
            smsRecivedSeries.YAxisKey = modemAxis.Key;
            smsSentSeries.Tag = Properties.Resources.SMS_SENT;
            smsSentSeries.YAxisKey = modemAxis.Key;
            temperatureSeries.Tag = Properties.Resources.Temperature;
            temperatureSeries.YAxisKey = temperatureAxis.Key;
            NameCreatedLineSeries(tempSeriesList);
            seriesList.AddRange(tempSeriesList);
        }

        /// <summary>
        /// Initialization order matters: axes first, then growth series, then these series, which
        /// read axis keys. If SetupChart is called before Init, the series fields are still null.
        /// </summary>
        public void Init(Panel container)
        {
            _legendContainer = container;
            prepareAxis();
            initGrowthSeries();
            initSeries();
        }
        /// <summary>
        /// Sets each series title from its Tag. It turns off tracker interpolation so the tracker
        /// shows only recorded points, and draws small square markers.
        /// </summary>
        private void NameCreatedLineSeries(List<LineSeries> tempSeriesList)
        {
            foreach (var item in tempSeriesList)
            {
                item.Title = item.Tag.ToString();
                item.CanTrackerInterpolatePoints = false;
                item.MarkerType = MarkerType.Square;
                item.MarkerSize = 2.7;
            }
        }
        /// <summary>
        /// Rebuilds all plotted data from archiveData. The array must be non-empty, because Max/Min
        /// and archiveData[0] throw on an empty array. isDailyDataArchive chooses one aggregated
        /// growth point per record instead of per-interval steps. modifyLegendContainer is passed
        /// on to the legend setup.
        /// </summary>
        public void SetupChart(ArchiveData[] archiveData, bool isDailyDataArchive, bool modifyLegendContainer)
        {
            clearPlotPoints();

            // The axis range is set on the UI thread via Invoke, which blocks until it finishes.
            // The method can therefore be called from a worker thread once the control's handle
            // exists, while points are added on the calling thread.
            this.Invoke((MethodInvoker)delegate
            {
                var max = archiveData.Where(w => w.RegistrationTime == archiveData.Max(m => m.RegistrationTime)).FirstOrDefault().RegistrationTime;
                var min = archiveData.Where(w => w.RegistrationTime == archiveData.Min(m => m.RegistrationTime)).FirstOrDefault().RegistrationTime;
                // With one record or identical timestamps the range would be zero, so it is
                // widened by one day on each side. For example, a single record at 12:00 gives an
                // axis from noon the day before to noon the day after.
                if (archiveData.Length < 2 || max.Equals(min))
                {
                    max = archiveData[0].RegistrationTime.AddDays(1);
                    min = archiveData[0].RegistrationTime.AddDays(-1);
                }
                setDateTimeAxis(min.LocalDateTime, max.LocalDateTime, true);
            });

            for (int i = 0; i < archiveData.Length; i++)
            {
                var data = archiveData[i];
                // Device-state values (battery, temperature, signal, SMS) are placed at the
                // record's Time. Calorific value, volume, energy and daily growth use its
                // RegistrationTime instead. Null fields are skipped, so a series can have fewer
                // points than there are records.
                var time = DateTimeAxis.ToDouble(data.Time.LocalDateTime);
                var registrationTime = DateTimeAxis.ToDouble(data.RegistrationTime.LocalDateTime);

                if (data.Battery != null)
                    batterySeries.Points.Add(new DataPoint(time, data.Battery.Value));

                if (data.Temperature != null)
                    temperatureSeries.Points.Add(new DataPoint(time, data.Temperature.Value));

                if (data.GSMSignal != null)
                    gsmSignalSeries.Points.Add(new DataPoint(time, data.GSMSignal.Value));

                if (data.SMS_RECEIVED != null)
                    smsRecivedSeries.Points.Add(new DataPoint(time, data.SMS_RECEIVED.Value));
                if (data.SMS_SENT != null)
                    smsSentSeries.Points.Add(new DataPoint(time, data.SMS_SENT.Value));

                if (data.CalorificValue != null)
                    calorificSeries.Points.Add(new DataPoint(registrationTime, data.CalorificValue.Value));
                if (data.Volume != null)
                    volumeSeries.Points.Add(new DataPoint(registrationTime, data.Volume.Value));
                if (data.Energy != null)
                    energySeries.Points.Add(new DataPoint(registrationTime, data.Energy.Value));

                if (data.MaxHourlyFlow != null)
                {
                    var hourlyFlowTime = DateTimeAxis.ToDouble(data.MaxHourlyFlow.Time.LocalDateTime);
                    // Draws the hourly maximum as a bar covering the hour that ends at its
                    // timestamp, from 0 up to the value rounded to three decimals. For example,
                    // 14:00 and 2.34567 give a bar from 13:00 to 14:00 with height 2.346.
                    maxHourlyFlowSeries.Items.Add(new RectangleBarItem(DateTimeAxis.ToDouble(data.MaxHourlyFlow.Time.LocalDateTime - TimeSpan.FromHours(1)), 0, hourlyFlowTime, Math.Round(data.MaxHourlyFlow.Value, 3)));
                }
                if (data.MaxTemporaryFlow != null)
                {
                    var temporaryFlowTime = DateTimeAxis.ToDouble(data.MaxTemporaryFlow.Time.LocalDateTime);
                    maxTempFlowSeries.Points.Add(new DataPoint(temporaryFlowTime, Math.Round(data.MaxTemporaryFlow.Value, 3)));
                }

                if (data.VolumeIncreases != null && data.VolumeIncreases.Length > 0)
                {
                    // Daily archives add a single growth point per record, computed by
                    // IncreaseHelper from all of that record's increases.
                    if (isDailyDataArchive)
                    {
                        var incHelper = new IncreaseHelper();
                        growthVolumeSeries.Points.Add(new DataPoint(registrationTime, incHelper.calculateIncrease(data.VolumeIncreases)));
                    }
                    else
                    {
                        // Monthly archives plot each increase shifted back by the gap between the
                        // first two increases, so each value starts at the beginning of its
                        // interval. The last increase is repeated at its own time to close the
                        // final step. For example, increases at 01:00, 02:00 and 03:00 become
                        // points at 00:00, 01:00, 02:00 and 03:00. With only one increase the
                        // shift is zero, and the point is added twice at the same time.
                        var firstIncreaseDuration = TimeSpan.FromSeconds(0);
                        if (data.VolumeIncreases.Length > 1)
                        {
                            firstIncreaseDuration = data.VolumeIncreases[1].Time - data.VolumeIncreases[0].Time;
                        }

                        foreach (var inc in data.VolumeIncreases)
                        {
                            var increaseTime = DateTimeAxis.ToDouble(inc.Time.LocalDateTime - firstIncreaseDuration);

                            growthVolumeSeries.Points.Add(new DataPoint(increaseTime, inc.Value));
                            if (inc == data.VolumeIncreases.Last())
                            {
                                growthVolumeSeries.Points.Add(new DataPoint(DateTimeAxis.ToDouble(inc.Time.LocalDateTime), inc.Value));
                            }
                        }
                    }
                }

                if (data.EnergyIncreases != null && data.EnergyIncreases.Length > 0)
                {
                    // Energy growth follows the same daily and monthly rules as volume growth
                    // above.
                    if (isDailyDataArchive)
                    {
                        var incHelper = new IncreaseHelper();
                        growthEnergySeries.Points.Add(new DataPoint(registrationTime, incHelper.calculateIncrease(data.EnergyIncreases)));
                    }
                    else
                    {
                        var firstIncreaseDuration = TimeSpan.FromSeconds(0);
                        if (data.EnergyIncreases.Length > 1)
                        {
                            firstIncreaseDuration = data.EnergyIncreases[1].Time - data.EnergyIncreases[0].Time;
                        }

                        foreach (var inc in data.EnergyIncreases)
                        {
                            var increaseTime = DateTimeAxis.ToDouble(inc.Time.LocalDateTime - firstIncreaseDuration);

                            growthEnergySeries.Points.Add(new DataPoint(increaseTime, inc.Value));
                            if (inc == data.EnergyIncreases.Last())
                            {
                                growthEnergySeries.Points.Add(new DataPoint(DateTimeAxis.ToDouble(inc.Time.LocalDateTime), inc.Value));
                            }
                        }
                    }
                }

                // Interruption marks sit at the top of the inherited discontinuity axis, using its
                // current Maximum.
                if ((data.Status & archiveDateIntervalMarkFlag) == archiveDateIntervalMarkFlag)
                    interuptionFlagSeries.Points.Add(new DataPoint(time, discontinuityAxis.Maximum));
            }
            // The legend is rebuilt only after all series hold their points.
            setupLegend(modifyLegendContainer);
        }

        /// <summary>
        /// Releases the designer container when disposing managed resources, then lets the base
        /// control clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChartCtrlUC";
            this.Size = new System.Drawing.Size(1436, 879);
            this.ResumeLayout(false);
        }
    }
}
