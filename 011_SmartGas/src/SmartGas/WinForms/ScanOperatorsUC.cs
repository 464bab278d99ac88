/*
 * Groups four ScanOperatorUC panels and fills them in order from an operator array. The all-on-map
 * button gathers each panel's GetInfo result and shows them together on one map.
 */
using System;
using System.Windows.Forms;

namespace SmartGas.WinForms
{
    public partial class ScanOperatorsUC : UserControl
    {
        public ScanOperatorsUC()
        {
            InitializeComponent();

            btnShowAllOnMap.Text = Properties.Resources.PokażNaMapie;
        }

        /// <summary>
        /// Panel i gets gsmOperators[i], panels past the array's end are cleared with Init(null),
        /// and operators beyond the fourth are not shown. For example, two operators fill panels 1
        /// and 2 and leave panels 3 and 4 empty.
        /// </summary>
        public void Init(Objects.ScanOperator[] gsmOperators)
        {
            model = gsmOperators;

            ScanOperatorUC[] operators = new ScanOperatorUC[]
            {
                this.scanOperatorUC1,this.scanOperatorUC2,this.scanOperatorUC3,this.scanOperatorUC4
            };

            for (int i = 0; i < operators.Length; i++)
            {
                if (gsmOperators.Length > i)
                {
                    operators[i].Init(gsmOperators[i]);
                }
                else
                {
                    operators[i].Init(null);
                }
            }
        }

        private SmartGas.Objects.ScanOperator[] model;

        /// <summary>
        /// Each panel's lookup runs first, and any of them may show error messages. The map gets
        /// one array per panel in panel order, empty ones included, and opens only if at least one
        /// panel found a location.
        /// </summary>
        private void btnShowAllOnMap_Click(object sender, EventArgs e)
        {
            Tuple<string, double, double>[] scan1Info = scanOperatorUC1.GetInfo();
            Tuple<string, double, double>[] scan2Info = scanOperatorUC2.GetInfo();
            Tuple<string, double, double>[] scan3Info = scanOperatorUC3.GetInfo();
            Tuple<string, double, double>[] scan4Info = scanOperatorUC4.GetInfo();

            Form wnd = new Form();
            wnd.Width = 1360;
            wnd.Height = 768;
            wnd.Text = Properties.Resources.StacjeBazowe;

            if (scan1Info.Length != 0 ||
                scan2Info.Length != 0 ||
                scan3Info.Length != 0 ||
                scan4Info.Length != 0)
            {
                MainModules.Instalation.Map.MapBTSUC map;
                map = new MainModules.Instalation.Map.MapBTSUC
                      (new Tuple<string, double, double>[][]{scan1Info,scan2Info,scan3Info,scan4Info});
                map.Dock = DockStyle.Fill;
                wnd.Controls.Add(map);

                wnd.StartPosition = FormStartPosition.CenterParent;
                wnd.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.BrakElementówDoPokazania);
            }
        }
    }
}
