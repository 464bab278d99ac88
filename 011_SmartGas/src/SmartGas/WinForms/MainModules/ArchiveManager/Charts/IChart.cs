using System.Windows.Forms;
using SmartGas.Archive;

namespace SmartGas.WinForms.MainModules.ArchiveManager.Charts
{
    /// <summary>
    /// An archive chart: Init once with the panel that takes its legend, then SetupChart with the
    /// records to plot (each call replaces the points).
    /// </summary>
    public interface IChart
    {
        void Init(Panel container);

        void SetupChart(ArchiveData[] archiveData, bool isDailyDataArchive, bool modifyLegendContainer);

        System.Drawing.Image GetImage();
    }
}
