using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CyroLia.WinForms.MainModules.ArchiveManager.NewControls;
using EvmeLix;
using SmartGas.Archive;
using SmartGas.WinForms.Export;
using SmartGas.WinForms.Extensions;
using SmartGas.WinForms.Properties;
using SmartGas.Tests.Raports;

namespace SmartGas.WinForms.Client
{
    /// <summary>
    /// One archive of the meter (daily or monthly, as its ArchiveVM reads): the span to read, the
    /// records as a table and a chart, and their export to CSV (full or simple).
    /// </summary>
    public partial class CArchiveUC : UserControl
    {
        private static readonly string configPath = AppDomain.CurrentDomain.BaseDirectory + "archiveConfig.bin";
        private SmartGasBase sg;
        private ArchiveVM vm;
        private ArchiveConfigUC config;

        public CArchiveUC()
        {
            InitializeComponent();
        }

        public void Init(SmartGasBase sgbase, ArchiveVM archive)
        {
            sg = sgbase;
            vm = archive;
            // The values last chosen in ArchiveConfigUC, which saves them when it closes.
            if (File.Exists(configPath))
                vm.Configuration = (ReadDataConfiguration)SerializerHelpers.Deserialize(configPath);
            dtpFrom.Value = vm.StartTime;
            dtpTo.Value = vm.StopTime;
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            vm.StartTime = dtpFrom.Value;
            vm.StopTime = dtpTo.Value;
            btnGet.Enabled = btnConfig.Enabled = btnCsvFull.Enabled = btnCsvSimple.Enabled = btnDoc.Enabled = false;
            lblInfo.Text = Resources.Trwa + "...";
            ThreadPool.QueueUserWorkItem(w =>
            {
                string info = "";
                DataTable table = null;
                try
                {
                    vm.Get();
                    table = vm.ToDataTable(ArchivesRaportMode.Full);
                    growthArchiveUC1.FillWithData(vm.ArchiveData, vm.IsDaily, true);
                }
                catch (Exception ex)
                {
                    info = ex.Message;
                }
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        if (table != null)
                            dataGridView1.DataSource = table;
                        lblInfo.Text = info;
                        btnGet.Enabled = btnConfig.Enabled = true;
                        btnCsvFull.Enabled = btnCsvSimple.Enabled = btnDoc.Enabled = vm.ArchiveData != null;
                    }));
            });
        }

        /// <summary>
        /// The choice of values to read shows beside the table until the button is pressed again;
        /// closing it saves it.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            if (config == null)
            {
                config = new ArchiveConfigUC(vm.Configuration) { Dock = DockStyle.Left };
                splitContainer1.SplitterDistance = Math.Max(splitContainer1.SplitterDistance, config.Height);
                splitContainer1.Panel1.Controls.Add(config);
            }
            else
            {
                config.Dispose();
                config = null;
            }
        }

        private string fileName(string extension)
        {
            return string.Format("{0}_{1}_{2:yyyyMMdd}.{3}", sg.ObjSet.InfoObjGroup.SERIAL_NBR.Value, vm.IsDaily ? "dobowe" : "miesieczne", DateTime.Now, extension);
        }

        private void btnCsv_Click(object sender, EventArgs e)
        {
            var mode = sender == btnCsvFull ? ArchivesRaportMode.Full : ArchivesRaportMode.Simple;
            string path = ArchiveExport.AskPath(this, Resources.PlikiCSV + "|*.csv", fileName("csv"));
            if (path != null)
                ExportCsv(mode, path);
        }

        private void btnDoc_Click(object sender, EventArgs e)
        {
            string path = ArchiveExport.AskPath(this, "Word (*.docx)|*.docx", fileName("docx"));
            if (path != null)
                ExportDoc(path);
        }

        /// <summary>
        /// The records read and the chart as shown, as a Word report with the company's sign.
        /// </summary>
        public void ExportDoc(string path)
        {
            using (var chart = growthArchiveUC1.GetImage())
                ArchiveExport.Save(path, fs => new DocArchiveRaport(Resources.ZNAK_C, chart).Generate(vm.ArchiveData, fs));
        }

        /// <summary>
        /// The records read, as a CSV report in the given mode.
        /// </summary>
        public void ExportCsv(ArchivesRaportMode mode, string path)
        {
            ArchiveExport.Save(path, fs => vm.GenerateRaport(fs, mode));
        }
    }
}
