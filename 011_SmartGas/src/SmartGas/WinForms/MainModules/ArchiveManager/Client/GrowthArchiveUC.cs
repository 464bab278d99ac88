using System.Windows.Forms;
using SmartGas.Archive;
using SmartGas.WinForms.HelpersUC.Base;
using SmartGas.WinForms.MainModules.ArchiveManager.Charts;

namespace SmartGas.WinForms.MainModules.ArchiveManager.Client
{
    /// <summary>
    /// The chart of archive records with its legend above it, without reading: the records come
    /// from the caller (an archive row read by other means).
    /// </summary>
    public class GrowthArchiveUC : UserControl
    {
        private readonly IChart chart;

        public GrowthArchiveUC()
        {
            InitializeComponent();
            chart = chartCtrlUC1;
            chart.Init(flpLegend);
        }

        public void FillWithData(ArchiveData[] data, bool isDailyDataArchive, bool modifyLegendContainer)
        {
            chart.SetupChart(data, isDailyDataArchive, modifyLegendContainer);
        }

        public System.Drawing.Image GetImage()
        {
            return chart.GetImage();
        }

        private void InitializeComponent()
        {
            this.chartCtrlUC1 = new SmartGas.WinForms.HelpersUC.Base.ChartCtrlUC();
            this.flpLegend = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // chartCtrlUC1
            // 
            this.chartCtrlUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartCtrlUC1.Name = "chartCtrlUC1";
            this.chartCtrlUC1.TabIndex = 1;
            // 
            // flpLegend
            // 
            this.flpLegend.AutoSize = true;
            this.flpLegend.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpLegend.Name = "flpLegend";
            this.flpLegend.TabIndex = 0;
            // 
            // GrowthArchiveUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartCtrlUC1);
            this.Controls.Add(this.flpLegend);
            this.Name = "GrowthArchiveUC";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ChartCtrlUC chartCtrlUC1;
        private FlowLayoutPanel flpLegend;
    }
}
