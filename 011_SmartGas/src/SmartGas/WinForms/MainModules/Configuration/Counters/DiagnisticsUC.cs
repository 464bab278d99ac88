/*
 * Shows a meter's diagnostic readings and location, and opens map searches for them. The
 * constructor only sets localized captions. Init binds the controls to the objects of a
 * SmartGasBase object set: read-only flow, usage, temperature and lifetime boxes, three tamper
 * panels, a status flags selector, and labels tied to the same objects. Init expects ObjSet to be
 * a CRS04ObjSet, because any other type makes the `as` cast yield null and the member access
 * throw. Init should run only once, since adding a second binding for the same control property
 * throws. Both map buttons end in ShowOnMap, which opens a Google Maps search URL.
 */
using EvmeLix;
using NLog;
using SmartGas.Objects;
using System;
using System.Windows.Forms;
using EvmeLix.UI;
using SmartGas.WinForms.MainModules.RequestGenerator;
using SmartGas.WinForms.Properties;
using SmartGas.Helpers;
using System.Globalization;

namespace SmartGas.WinForms.MainModules.Configuration.Counters
{
    public partial class DiagnisticsUC : UserControl
    {
        /// <summary>
        /// Shared by both click handlers, which log only the exception message before showing the
        /// error to the user.
        /// </summary>
        static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// InitializeComponent must run first, because it creates the controls that the captions
        /// below are written to. Those captions replace the designer texts with resource strings.
        /// </summary>
        public DiagnisticsUC()
        {
            InitializeComponent();

            lblLon.Text = Resources.DłGeograficzna;
            lblLat.Text = Resources.SzerGeograficzna;
            
            lblGSM_BTS_CELL_ID.Text = "GSM_BTS_CELL_ID";
            lblGSM_BTS_LAC.Text = "GSM_BTS_LAC";
            lblMCCMNC.Text = "MCCMNC";
            lblTempFlow.Text = Resources.PrzepływBieżący;
            lblHourUsage.Text = Resources.ZużycieGodzinowe;
            lblTemperature.Text = Resources.Temperatura;
            lblStatus.Text = Resources.Status;

            label5.Text = "°C";
            label7.Text = "m3/h";
            label9.Text = "m3";

            groupBox1.Text = Resources.Ingerencje;
            groupBox2.Text = "GPS";

            // These values are only placeholders, since the bindings in Init replace them with the
            // device values.
            txtLon.Text = "0";
            txtLat.Text = "0";
            btnShowGPSOnMap.Text = Resources.PokażNaMapie;

            groupBox3.Text = Resources.BTSLokalizator;
            btnShowOnMap.Text = Resources.PokażNaMapie;

            groupBox4.Text = Resources.Lokalizacja;

            tamperUC1.Text = Resources.OtwarcieObudowy;
            tamperUC3.Text = Resources.IngerencjaPolemMagnetycznym;
            tamperUC2.Text = Resources.ZdjęcieZGazomierza;

            lblTotalTime.Text = Resources.CzasPracyUrządzenia;
        }

        public void Init(SmartGasBase sG)
        {
            // This flag stays false and is passed unchanged to every tamper panel and label Init
            // call below.
            bool isgsm = false;
       
            // Fills the flags selector with the FlagStatus values carried by the STATUS object.
            flagsSelectorUC1.Init<FlagStatus>(sG.ObjSet.StatusObjGroup.STATUS, true, Resources.AktywneFlagi, null);
            // The read-only readings bind with OnPropertyChanged, so the text boxes follow each
            // change of the object's Value.
            txtTemperature.DataBindings.Add("Text", sG.ObjSet.DiagnosticsObjGroup.TEMPERATURE, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            txtHourlyUsage.DataBindings.Add("Text", sG.ObjSet.FlowObjGroup.HOURLY_USAGE_CURRENT, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            txtTemporaryFlow.DataBindings.Add("Text", sG.ObjSet.FlowObjGroup.TEMPORARY_FLOW, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // Each tamper panel receives one event kind's count, duration, energy, time and volume
            // objects, plus the matching time zone offset from the CRS04 group.
            tamperUC1.Init(sG.ObjSet.IngerentionObjGroup.TAMPER_OPEN_COUNT,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_OPEN_DURATION,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_OPEN_ENERGY,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_OPEN_TIME,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_OPEN_VOLUME,
                            (sG.ObjSet as CRS04ObjSet).CRS04TempGroup.TAMPER_OPEN_TIME_TimeZoneOffset,
                            sG,
                            isgsm
                );
            tamperUC2.Init(sG.ObjSet.IngerentionObjGroup.TAMPER_REMOVE_COUNT,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_REMOVE_DURATION,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_REMOVE_ENERGY,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_REMOVE_TIME,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_REMOVE_VOLUME,
                            (sG.ObjSet as CRS04ObjSet).CRS04TempGroup.TAMPER_REMOVE_TIME_TimeZoneOffset,
                            sG,
                            isgsm
                );
            tamperUC3.Init(sG.ObjSet.IngerentionObjGroup.TAMPER_MAGNETIC_COUNT,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_MAGNETIC_DURATION,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_MAGNETIC_ENERGY,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_MAGNETIC_TIME,
                            sG.ObjSet.IngerentionObjGroup.TAMPER_MAGNETIC_VOLUME,
                            (sG.ObjSet as CRS04ObjSet).CRS04TempGroup.TAMPER_MAGNETIC_TIME_TimeZoneOffset,
                            sG,
                            isgsm
                );

            //gps
            txtLat.DataBindings.Add("Text", sG.ObjSet.InfoObjGroup.LATITUDE, "Value", false, DataSourceUpdateMode.OnValidation);
            // The coordinate boxes are editable, and OnValidation writes typed values back to the
            // objects only when the box validates, usually on leaving it.
            txtLon.DataBindings.Add("Text", sG.ObjSet.InfoObjGroup.LONGITUDE, "Value", false, DataSourceUpdateMode.OnValidation);

            //gsmmodem
            txtLAC.DataBindings.Add("Text", sG.ObjSet.ModemObjGroup.GSM_BTS_LAC, "Value", false, DataSourceUpdateMode.OnValidation);
            txtCID.DataBindings.Add("Text", sG.ObjSet.ModemObjGroup.GSM_BTS_CELL_ID, "Value", false, DataSourceUpdateMode.OnValidation);
            txtGsmMNC.DataBindings.Add("Text", sG.ObjSet.ModemObjGroup.GSM_NETWORK_CODE, "Value", false, DataSourceUpdateMode.OnValidation);

            // Never makes this a one-way display of the formatted ValueStr, so text typed into the
            // box is never written back.
            txtTotalTime.DataBindings.Add("Text", (sG.ObjSet as CRS04ObjSet).CRS04TempGroup.TOTAL_TIME_LIFE, "ValueStr", false, DataSourceUpdateMode.Never);

            // labels
            lblTotalTime.Init((sG.ObjSet as CRS04ObjSet).CRS04TempGroup.TOTAL_TIME_LIFE, sG, isgsm, false);
            // Each label is initialized with the same object its text box is bound to.
            lblHourUsage.Init(sG.ObjSet.FlowObjGroup.HOURLY_USAGE_CURRENT, sG, isgsm, false);
            lblTemperature.Init(sG.ObjSet.DiagnosticsObjGroup.TEMPERATURE, sG, isgsm, false);
            lblTempFlow.Init(sG.ObjSet.FlowObjGroup.TEMPORARY_FLOW, sG, isgsm, false);

            lblStatus.Init(sG.ObjSet.StatusObjGroup.STATUS, sG, isgsm, false);

            lblGSM_BTS_CELL_ID.Init(sG.ObjSet.ModemObjGroup.GSM_BTS_CELL_ID, sG, isgsm, false);
            lblGSM_BTS_LAC.Init(sG.ObjSet.ModemObjGroup.GSM_BTS_LAC, sG, isgsm, false);
            lblLat.Init(sG.ObjSet.InfoObjGroup.LATITUDE, sG, isgsm, false);
            lblLon.Init(sG.ObjSet.InfoObjGroup.LONGITUDE, sG, isgsm, false);
            lblMCCMNC.Init(sG.ObjSet.ModemObjGroup.GSM_NETWORK_CODE, sG, isgsm, false);
        }

        /// <summary>
        /// int.Parse throws FormatException on empty or non-numeric LAC or CID text, and the catch
        /// below logs and shows that error. For example, LAC "1234" and CID "5678" parse and are
        /// sent with the MCCMNC text. A null result from the lookup opens nothing.
        /// </summary>
        private void btnShowOnMap_Click(object sender, EventArgs e)
        {
            BTSFindServie service = new BTSFindServie();
            try
            {
                var tmp = service.GetLAT_LNG(txtGsmMNC.Text, int.Parse(txtLAC.Text), int.Parse(txtCID.Text));
                if (tmp != null)
                {
                    ShowOnMap(tmp.Item1, tmp.Item2);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                EvmeLix.Helpers.ShowExceptionMessage(this, ex);
            }

        }

        private void ShowOnMap(double lat, double lng)
        {
            // InvariantCulture keeps a dot as the decimal separator. Under a comma culture, 52.5
            // would become "52,5" and break the comma-separated lat,lng pair. The @lat,lng,15z
            // part centres the map at zoom 15.
            System.Diagnostics.Process.Start(
                $"https://www.google.com/maps/search/{lat.ToString(CultureInfo.InvariantCulture)},{lng.ToString(CultureInfo.InvariantCulture)}/@{lat.ToString(CultureInfo.InvariantCulture)},{lng.ToString(CultureInfo.InvariantCulture)},15z"
                );
        }

        private void btnShowGPSOnMap_Click(object sender, EventArgs e)
        {
            try
            {
                double lat, lon;
                // Empty text in either box skips the map silently, before any parsing.
                if (!string.IsNullOrEmpty(txtLat.Text) && !string.IsNullOrEmpty(txtLon.Text))
                {
                    // TryParse uses the current culture, so text that does not parse as a number
                    // in that culture is ignored without any message.
                    bool isLat = double.TryParse(txtLat.Text, out lat);
                    bool isLon = double.TryParse(txtLon.Text, out lon);
                    if (isLat && isLon)
                    {
                        ShowOnMap(lat, lon);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                EvmeLix.Helpers.ShowExceptionMessage(this, ex);
            }
        }
    }
}
