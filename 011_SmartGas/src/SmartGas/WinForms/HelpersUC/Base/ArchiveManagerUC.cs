/*
 * Hosts two archive views, daily and monthly, on separate tabs, and the attribute registers the
 * control as a main module. The constructor replaces the designer tab captions with localized
 * text, and Init then hands each view the shared SmartGas instance and its own data.
 */
using System.Windows.Forms;
using SmartGas.Archive;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using SmartGas.WinForms.Client;
using SmartGas.Helpers;
using SmartGas.WinForms.Export;

using SmartGas.WinForms.Helpers;

namespace SmartGas.WinForms.HelpersUC.Base
{
    [SmartGasMainModule(typeof(Properties.Resources), null, null, false, "DaneArchiwalne1", "ModułDoOdczytywaniaDanychArchiwalnychZUrządzenia", 80, false, "",ImageKey="ID_7")]
    public partial class ArchiveManagerUC : UserControl
    {

        public ArchiveManagerUC()
        {
            InitializeComponent();
            tabPageDaily.Text = Properties.Resources.Dobowe;
            tabPageMonthly.Text = Properties.Resources.Miesięczne;
        }

        public void Init(SmartGas.SmartGasBase sg, ArchiveVM dailyData, ArchiveVM monthlyData)
        {
            dailyArchive.Init(sg, dailyData);
            monthlyArchive.Init(sg, monthlyData);
        }
    }
}
