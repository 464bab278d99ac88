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
            btnGet.Enabled = btnConfig.Enabled = btnCsvFull.Enabled = btnCsvSimple.Enabled = false;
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
                        btnCsvFull.Enabled = btnCsvSimple.Enabled = vm.ArchiveData != null;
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

        private void btnCsv_Click(object sender, EventArgs e)
        {
            var mode = sender == btnCsvFull ? ArchivesRaportMode.Full : ArchivesRaportMode.Simple;
            string name = string.Format("{0}_{1}_{2:yyyyMMdd}.csv", sg.ObjSet.InfoObjGroup.SERIAL_NBR.Value, vm.IsDaily ? "dobowe" : "miesieczne", DateTime.Now);
            string path = ArchiveExport.AskPath(this, Resources.PlikiCSV + "|*.csv", name);
            if (path != null)
                ExportCsv(mode, path);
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
