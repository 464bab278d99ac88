/*
 * Shows one scanned GSM operator, with its number, its status and a read-only grid of its BTS
 * entries, and can plot those cells on a map. Init stores the operator in gsmOperator and fills
 * the controls, or clears them when given null. GetInfo and the map button both read that stored
 * operator. GetInfo turns each BTS entry with a nonzero lac into a labelled coordinate pair by
 * lookup, and btnShowOnMap_Click shows the result in a modal window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SmartGas.WinForms
{
    public partial class ScanOperatorUC : UserControl
    {
        public ScanOperatorUC()
        {
            InitializeComponent();

            label1.Text = "Status";
            label2.Text = Properties.Resources.OperatorGSM;
            btnShowOnMap.Text = Properties.Resources.PokażNaMapie;
        }

        public void Init(Objects.ScanOperator oper)
        {
            // Passing null resets the control to its empty state and clears the stored operator,
            // so GetInfo then returns nothing.
            if (oper == null)
            {
                gsmOperator = oper;
                label2.Text = Properties.Resources.OperatorGSM;
                txtGsmOperator.Text = "";
                txtStatus.Text = "";
                dtgCells.DataSource = new Objects.BTSInfo[0];
                return;
            }

            gsmOperator = oper;

            // Without a name the label keeps its current text.
            if (!string.IsNullOrEmpty(oper.OperatorName))
            {
                label2.Text = oper.OperatorName;
            }

            txtGsmOperator.Text = oper.OperatorNbr.ToString();
            txtStatus.Text = oper.Status.ToString();

            // These grid settings are applied on each non-null Init, and the columns are generated
            // from the type of the bound BTS entries.
            dtgCells.AutoGenerateColumns = true;
            dtgCells.AllowUserToAddRows = false;
            dtgCells.AllowUserToDeleteRows = false;
            dtgCells.AllowUserToResizeRows = false;
            dtgCells.RowHeadersVisible = false;
            dtgCells.ReadOnly = true;
            dtgCells.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dtgCells.DataSource = oper.BTSInfo;
        }

        private SmartGas.Objects.ScanOperator gsmOperator;

        /// <summary>
        /// Returns one (label, first coordinate, second coordinate) tuple per BTS entry whose
        /// location lookup succeeds. It returns an empty array when there is no operator or no BTS
        /// list.
        /// </summary>
        public Tuple<string, double, double>[] GetInfo()
        {
            List<Tuple<string, double, double>> list = new List<Tuple<string, double, double>>();

            if (gsmOperator == null || gsmOperator.BTSInfo == null)
            {
                return new Tuple<string, double, double>[0];
            }

            SmartGas.Helpers.BTSFindServie findServ = new SmartGas.Helpers.BTSFindServie();
            for (int i = 0; i < gsmOperator.BTSInfo.Length; i++)
            {
                // Entries with lac 0 are skipped without a lookup.
                if (gsmOperator.BTSInfo[i].lac != 0)//tylko dane ktore sluz√°
                {
                    try
                    {
                        // lac and ci are cast to int for the lookup, which is keyed together with
                        // the operator number as text.
                        var cord = findServ.GetLAT_LNG(gsmOperator.OperatorNbr.ToString(), (int)gsmOperator.BTSInfo[i].lac, (int)gsmOperator.BTSInfo[i].ci);

                        // A null result means no location was found, and that entry is left out
                        // without a message.
                        if (cord != null)
                        {
                            // The label is the operator number, the entry's nr in brackets, a
                            // newline, then the entry's own text. For example, operator 26001 with
                            // nr 2 gives "26001 (2)\n" followed by that text.
                            Tuple<string, double, double> obj = new Tuple<string, double, double>
                                ( gsmOperator.OperatorNbr + " (" + gsmOperator.BTSInfo[i].nr + ")\n" +
                                  gsmOperator.BTSInfo[i].ToString() ,

                                 cord.Item1, cord.Item2);

                            list.Add(obj);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing lookup shows a message and the loop goes on with the next
                        // entry, so one bad cell does not stop the others.
                        EvmeLix.Helpers.ShowExceptionMessage(this, ex);
                    }
                }
            }

            if (list.Count > 0)
            {
                return list.ToArray();
            }
            else
            {
                return new Tuple<string, double, double>[0];
            }
        }

        /// <summary>
        /// Builds a 1360 by 768 window titled with the operator number. It is shown only when
        /// GetInfo found at least one located tower; otherwise the same no-items message as for a
        /// missing operator appears.
        /// </summary>
        private void btnShowOnMap_Click(object sender, EventArgs e)
        {
            if (gsmOperator == null)
            {
                MessageBox.Show(this, Properties.Resources.BrakElementówDoPokazania);
                return;
            }

            Form wnd = new Form();
            wnd.Width = 1360;
            wnd.Height = 768;
            wnd.Text = gsmOperator.OperatorNbr.ToString();

            var towers = GetInfo();

            if (towers.Length != 0)
            {
                MainModules.Instalation.Map.MapBTSUC map;
                map = new MainModules.Instalation.Map.MapBTSUC(towers.ToArray());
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
