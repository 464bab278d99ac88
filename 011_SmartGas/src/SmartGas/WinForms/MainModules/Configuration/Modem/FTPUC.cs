/*
 * Edits a gas meter's settings: the volume and energy counters with their offsets, the maximum
 * volume counter value, the Q min and Q max flow limits, the calorific value, the impulse weight,
 * the meter serial number and the gas meter type. The constructor only sets label texts. Init must
 * then be called once with a SmartGasBase whose ObjSet is a CRS04ObjSet; it binds each control to
 * an object in that set, initialises each SmartElementLabel with the same object, and subscribes
 * to two PropertyChanged events. When UNITS changes, the numeric boxes get new format strings,
 * precisions and ranges from their objects' encoders. The no-limit checkbox and VOLUME_MAX_VALUE
 * are kept in step through an all-ones four-byte raw value.
 */
using SmartGas;
using SmartGas.Helpers;
using SmartGas.Objects;
using SmartGas.WinForms.Properties;
using System;
using System.Linq;
using System.Windows.Forms;
using CustomControls;

namespace SmartGas.WinForms.MainModules.Configuration.Modem
{
    public partial class FTPUC : UserControl
    {

        /// <summary>
        /// Calorific-value binding built in Init with Bnd_Format and Bnd_Parse attached, so the
        /// spinner shows the stored UInt16 as thousandths.
        /// </summary>
        Binding bnd;

        /// <summary>
        /// Replaces the designer texts with localized Resources strings and fixed unit texts. It
        /// binds nothing, so the value controls stay unbound until Init runs.
        /// </summary>
        public FTPUC()
        {
            InitializeComponent();
            lblQmax.Text = "Q max";
            lblGasMeterSerial.Text = Resources.NrSeryjnyGazomierza;
            lblUnits.Text = Resources.WagaImpulsu;
            lblV.Text = Resources.LicznikObjętości;
            lblMaxV.Text = Resources.MaksWartLiczydłaObjętości;
            lblOffsetV.Text = "Offset";
            lblE.Text = Resources.LicznikEnergii;
            lblCV.Text = "CV";
            lblOffsetE.Text = "Offset";
            label2.Text = "m3";
            label3.Text = "kWh";
            label6.Text = "kWh/m3";
            label7.Text = "m3";
            label9.Text = "m3/h";
            label20.Text = "m3";
            label21.Text = "kWh";

            groupBox3.Text = Resources.Gazomierz;
            groupBox4.Text = Resources.ObjętośćVM3;
            // Both offset boxes read 0 until Init binds them to the command offset objects.
            txtVOffset.Text = "0";
            chckMaxVal.Text = Resources.BezLimitu;
            groupBox5.Text = Resources.EnergiaEKWh;
            txtEOffset.Text = "0";
            lblQmin.Text = "Q min";

            gasMeterChoiceLabel1.Text = Resources.WybórGazomierza;
            lblCurrentlyGasMeterType.Text = Resources.AktualnyTypGazomierza;
        }

        /// <summary>
        /// Builds a new array on each call, so the two gas meter combo boxes in Init get separate
        /// list objects. WinForms gives controls bound to the same list a shared current position,
        /// which would tie their selections together. Each entry pairs a display name with an
        /// eMagneticSensor_ChoiceGasmeter value.
        /// </summary>
        EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>[] GasMeterDataSource()
        {
            return new EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>[]{
                                         new EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>(Resources.WejścieKontaktronowe, SmartGas.Objects.eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_ReedSwitch),
                                         new EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>("Metrix", SmartGas.Objects.eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_Metrix),
                                         new EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>("Intergaz / Elster", SmartGas.Objects.eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_Intergaz),
                                         new EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>("Elektrometal", SmartGas.Objects.eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_Elektrometal),
                                         new EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>("Itron", SmartGas.Objects.eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_Itron),
                                         new EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>(Resources.InnyUstawieniaWłasne, SmartGas.Objects.eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_Other),
                                         new EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>(Resources.Wyłączony, SmartGas.Objects.eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_Off),
                                         new EvmeLix.ValueName<SmartGas.Objects.eMagneticSensor_ChoiceGasmeter>(Resources.Automatyczny, SmartGas.Objects.eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_ParseFromGasmeterSerial)
                                     };
        }

        /// <summary>
        /// Set by Init, and every handler reads the object set through it. It is null before Init,
        /// including for the checkbox handler that the designer wires at construction.
        /// </summary>
        SmartGasBase _sg;

        public void Init(SmartGasBase sg)
        {
            // Passed unchanged to every SmartElementLabel.Init call below, and it is never set to
            // true here.
            bool isSmartGas32 = false;
            _sg = sg;

            // The four impulse weights, from 10 m3 down to 0,01 m3 per pulse. Name is shown in the
            // list and Value is written to UNITS through SelectedValue.
            EvmeLix.ValueName<SmartGasUnits>[] UnitsDataSource =
                                     new EvmeLix.ValueName<SmartGasUnits>[]{
                                         new EvmeLix.ValueName<SmartGasUnits>("10 m3", SmartGasUnits.imp10m3, $"1 impuls = 10 m3"),
                                         new EvmeLix.ValueName<SmartGasUnits>("1 m3", SmartGasUnits.imp1m3, $"1 impuls = 1 m3"),
                                         new EvmeLix.ValueName<SmartGasUnits>("0,1 m3", SmartGasUnits.imp0_1m3, $"1 impuls = 0,1 m3"),
                                         new EvmeLix.ValueName<SmartGasUnits>("0,01 m3", SmartGasUnits.imp0_01m3, $"1 impuls = 0,01 m3")
                                     };

            // formattingEnabled is true so the Format and Parse handlers run, and each property
            // change writes straight back to CALORIFIC_VALUE.
            bnd = new Binding("Text", sg.ObjSet.CountersUsageObjGroup.CALORIFIC_VALUE, "Value", true, DataSourceUpdateMode.OnPropertyChanged, "", "F2");
            bnd.Format += Bnd_Format;
            bnd.Parse += Bnd_Parse;

            // Keeps chckMaxVal in step whenever the maximum volume changes, whatever the source of
            // the change.
            _sg.ObjSet.CountersUsageObjGroup.VOLUME_MAX_VALUE.PropertyChanged += VOLUME_MAX_VALUE_PropertyChanged;

            // The F3 format strings here only apply at first; UNITS_PropertyChanged replaces them
            // with each encoder's own format.
            txtVolume.DataBindings.Add("Text", sg.ObjSet.CountersUsageObjGroup.VOLUME, "Value", true, DataSourceUpdateMode.OnPropertyChanged, "", "F3");
            // Shows the value as it was before any edit. Formatting is off and the update mode is
            // Never, so nothing flows back to the object.
            lblOrgVolume.DataBindings.Add("Text", sg.ObjSet.CountersUsageObjGroup.VOLUME, "OrginalValue", false, DataSourceUpdateMode.Never);
            txtMaxV.DataBindings.Add("Text", sg.ObjSet.CountersUsageObjGroup.VOLUME_MAX_VALUE, "Value", true, DataSourceUpdateMode.OnPropertyChanged, "", "F3");
            txtEnergy.DataBindings.Add("Text", sg.ObjSet.CountersUsageObjGroup.ENERGY, "Value", true, DataSourceUpdateMode.OnPropertyChanged, "", "F3");
            nmCalorificValue.DataBindings.Add(bnd);
            txtGasMeterSerial.DataBindings.Add("Text", sg.ObjSet.InfoObjGroup.GAS_METER_SERIAL_NBR, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            txtQmax.DataBindings.Add("Text", sg.ObjSet.FlowObjGroup.GAS_METER_Q_MAX, "Value", true, DataSourceUpdateMode.OnPropertyChanged, "", "F3");
            // The as-cast needs ObjSet to be a CRS04ObjSet. Any other type gives null, and then
            // this line throws NullReferenceException, as do the later CRS04TempGroup uses.
            txtQmin.DataBindings.Add("Text", (sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.GAS_METER_Q_MIN, "Value", true, DataSourceUpdateMode.OnPropertyChanged, "", "F3");

            // DisplayMember and ValueMember are set before DataSource, so the list binds once with
            // both already known.
            cmbImpulseWeight.DisplayMember = "Name";
            cmbImpulseWeight.ValueMember = "Value";
            cmbImpulseWeight.DataSource = UnitsDataSource;
            cmbImpulseWeight.DataBindings.Add("SelectedValue", sg.ObjSet.CountersUsageObjGroup.UNITS, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // Each label is initialised with the same object as its edit control.
            // forceChangeVisible false matches the designer's ForceChangedVisible setting.
            lblCV.Init(sg.ObjSet.CountersUsageObjGroup.CALORIFIC_VALUE, sg, isSmartGas32, forceChangeVisible: false);
            lblE.Init(sg.ObjSet.CountersUsageObjGroup.ENERGY, sg, isSmartGas32, forceChangeVisible: false);
            lblGasMeterSerial.Init(sg.ObjSet.InfoObjGroup.GAS_METER_SERIAL_NBR, sg, isSmartGas32, forceChangeVisible: false);
            lblMaxV.Init(sg.ObjSet.CountersUsageObjGroup.VOLUME_MAX_VALUE, sg, isSmartGas32, forceChangeVisible: false);
            lblOffsetE.Init(sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET, sg, isSmartGas32, forceChangeVisible: false);
            lblOffsetV.Init(sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET, sg, isSmartGas32, forceChangeVisible: false);
            lblQmax.Init(sg.ObjSet.FlowObjGroup.GAS_METER_Q_MAX, sg, isSmartGas32, forceChangeVisible: false);
            lblUnits.Init(sg.ObjSet.CountersUsageObjGroup.UNITS, sg, isSmartGas32, forceChangeVisible: false);
            lblV.Init(sg.ObjSet.CountersUsageObjGroup.VOLUME, sg, isSmartGas32, forceChangeVisible: false);


            // These offset bindings must exist before the UNITS_PropertyChanged call below, which
            // reads DataBindings[0] of each box.
            txtVOffset.DataBindings.Add("Text", sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET, "Value", true, DataSourceUpdateMode.OnPropertyChanged, "", "F3");
            txtEOffset.DataBindings.Add("Text", sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET, "Value", true, DataSourceUpdateMode.OnPropertyChanged, "", "F3");
            lblQmin.Init((sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.GAS_METER_Q_MIN, sg, isSmartGas32, forceChangeVisible: false);
            gasMeterChoiceLabel1.Init((sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.GasmeterChoice, sg, isSmartGas32, forceChangeVisible: false);
            lblCurrentlyGasMeterType.Init((sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.MAGNETICSENSOR_CURRENTLYWORKGASMETER, sg, isSmartGas32, forceChangeVisible: false);

            // cmbGasMeterType shows the meter type the device reports as currently working, and
            // the designer disables it. Only cmbGasMeter writes a choice, into GasmeterChoice.
            cmbGasMeterType.DisplayMember = "Name";
            cmbGasMeterType.ValueMember = "Value";
            cmbGasMeterType.DataSource = GasMeterDataSource();
            cmbGasMeterType.DataBindings.Add("SelectedValue", (sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.MAGNETICSENSOR_CURRENTLYWORKGASMETER, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            cmbGasMeter.DisplayMember = "Name";
            cmbGasMeter.ValueMember = "Value";
            cmbGasMeter.DataSource = GasMeterDataSource();
            cmbGasMeter.DataBindings.Add("SelectedValue", (sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.GasmeterChoice, "Value", false, DataSourceUpdateMode.OnPropertyChanged);



            // The handler is subscribed first and then called once by hand with PropertyName
            // Value. This makes formats and ranges match the units already loaded, and they then
            // follow later changes.
            sg.ObjSet.CountersUsageObjGroup.UNITS.PropertyChanged += UNITS_PropertyChanged;
            UNITS_PropertyChanged(null, new System.ComponentModel.PropertyChangedEventArgs("Value"));


        }

        /// <summary>
        /// Maps the stored maximum to the checkbox. Raw bytes equal to
        /// BitConverter.GetBytes(UInt32.MaxValue), four 0xFF bytes in either byte order, mean no
        /// limit; any other value unchecks the box.
        /// </summary>
        private void VOLUME_MAX_VALUE_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Value")
            {
                if ((_sg.ObjSet.CountersUsageObjGroup.VOLUME_MAX_VALUE.RawValue.SequenceEqual(BitConverter.GetBytes(UInt32.MaxValue))))
                {
                    // Checked is set only when it is false, so CheckedChanged fires and rewrites
                    // the sentinel only on a real change from unchecked to checked.
                    if (chckMaxVal.Checked == false)
                        chckMaxVal.Checked = true;
                }
                else
                {
                    chckMaxVal.Checked = false;
                }
            }
        }

        /// <summary>
        /// Checking writes the all-ones sentinel into VOLUME_MAX_VALUE. Unchecking writes nothing,
        /// so the sentinel stays until a new maximum is typed into txtMaxV.
        /// </summary>
        private void chckMaxVal_CheckedChanged(object sender, EventArgs e)
        {
            if (chckMaxVal.Checked)
            {
                _sg.ObjSet.CountersUsageObjGroup.VOLUME_MAX_VALUE.RawValue = BitConverter.GetBytes(UInt32.MaxValue);
            }
        }


        /// <summary>
        /// Reapplies format, precision and limits to each numeric box from the encoders of the
        /// objects it is bound to, because these depend on the selected units. When the event comes
        /// off the UI thread the work is marshalled with Invoke; the else branch runs the same
        /// steps directly.
        /// </summary>
        private void UNITS_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // Format is a string such as F3, and Substring(1) drops the F, giving a
                        // precision of 3. A format not made of one letter followed by digits makes
                        // int.Parse throw. DataBindings[0] is the single binding Init added to the
                        // box.
                        txtQmax.DataBindings[0].FormatString = (_sg.ObjSet.FlowObjGroup.GAS_METER_Q_MAX.EncodeDecode as IUnitable).Format;
                        txtQmax.Precision = int.Parse((_sg.ObjSet.FlowObjGroup.GAS_METER_Q_MAX.EncodeDecode as IUnitable).Format.Substring(1));

                        txtQmin.DataBindings[0].FormatString = ((_sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.GAS_METER_Q_MIN.EncodeDecode as IUnitable).Format;
                        txtQmin.Precision = int.Parse(((_sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.GAS_METER_Q_MIN.EncodeDecode as IUnitable).Format.Substring(1));

                        txtEnergy.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.ENERGY.EncodeDecode as IUnitable).Format;
                        txtEnergy.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.ENERGY.EncodeDecode as IUnitable).Format.Substring(1));

                        txtVolume.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as IUnitable).Format;
                        txtVolume.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as IUnitable).Format.Substring(1));


                        // Limits come from the encoders. The unsigned counters give only maxima,
                        // the signed offsets give both bounds, and Q uses a FloatUInt16DataBinary
                        // maximum. Each as-cast needs the encoder to be of that type.
                        var maxV = (_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as DoubleUInt32DataBinary).GetMax();
                        var maxV_MaxValue = (_sg.ObjSet.CountersUsageObjGroup.VOLUME_MAX_VALUE.EncodeDecode as DoubleUInt32DataBinary).GetMax();
                        var maxE = (_sg.ObjSet.CountersUsageObjGroup.ENERGY.EncodeDecode as DoubleUInt32DataBinary).GetMax();

                        var minOffsetV = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.EncodeDecode as DoubleInt32DataBinary).GetMin();
                        var maxOffsetV = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.EncodeDecode as DoubleInt32DataBinary).GetMax();

                        var minOffsetE = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.EncodeDecode as DoubleInt32DataBinary).GetMin();
                        var maxOffsetE = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.EncodeDecode as DoubleInt32DataBinary).GetMax();

                        var maxQ = (_sg.ObjSet.FlowObjGroup.GAS_METER_Q_MAX.EncodeDecode as FloatUInt16DataBinary).GetMax();

                        // txtMaxV takes VOLUME's format, not VOLUME_MAX_VALUE's, so the maximum
                        // shows with the same decimals as the counter.
                        txtMaxV.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as IUnitable).Format;
                        txtMaxV.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as IUnitable).Format.Substring(1));

                        txtVOffset.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.EncodeDecode as IUnitable).Format;
                        txtVOffset.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.EncodeDecode as IUnitable).Format.Substring(1));

                        txtEOffset.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.EncodeDecode as IUnitable).Format;
                        txtEOffset.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.EncodeDecode as IUnitable).Format.Substring(1));

                        // Both flow boxes share the range 0 to maxQ, which is read from
                        // GAS_METER_Q_MAX's encoder.
                        txtQmax.MinValue = 0;
                        txtQmax.MaxValue = maxQ;

                        txtQmin.MinValue = 0;
                        txtQmin.MaxValue = maxQ;

                        // Counter boxes get only a maximum. Their minimum stays null from the
                        // designer, where Signed is false.
                        txtVolume.MaxValue = maxV;

                        txtMaxV.MaxValue = maxV_MaxValue;

                        txtEnergy.MaxValue = maxE;

                        txtVOffset.MaxValue = maxOffsetV;
                        txtVOffset.MinValue = minOffsetV;

                        txtEOffset.MaxValue = maxOffsetE;
                        txtEOffset.MinValue = minOffsetE;

                    }));
                }
                else
                {
                    // Same steps as the invoked block, run directly because the event arrived on
                    // the UI thread.
                    txtQmax.DataBindings[0].FormatString = (_sg.ObjSet.FlowObjGroup.GAS_METER_Q_MAX.EncodeDecode as IUnitable).Format;
                    txtQmax.Precision = int.Parse((_sg.ObjSet.FlowObjGroup.GAS_METER_Q_MAX.EncodeDecode as IUnitable).Format.Substring(1));

                    txtQmin.DataBindings[0].FormatString = ((_sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.GAS_METER_Q_MIN.EncodeDecode as IUnitable).Format;
                    txtQmin.Precision = int.Parse(((_sg.ObjSet as SmartGas.Objects.CRS04ObjSet).CRS04TempGroup.GAS_METER_Q_MIN.EncodeDecode as IUnitable).Format.Substring(1));

                    txtEnergy.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.ENERGY.EncodeDecode as IUnitable).Format;
                    txtEnergy.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.ENERGY.EncodeDecode as IUnitable).Format.Substring(1));

                    txtVolume.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as IUnitable).Format;
                    txtVolume.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as IUnitable).Format.Substring(1));


                    var maxV = (_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as DoubleUInt32DataBinary).GetMax();
                    var maxV_MaxValue = (_sg.ObjSet.CountersUsageObjGroup.VOLUME_MAX_VALUE.EncodeDecode as DoubleUInt32DataBinary).GetMax();
                    var maxE = (_sg.ObjSet.CountersUsageObjGroup.ENERGY.EncodeDecode as DoubleUInt32DataBinary).GetMax();

                    var minOffsetV = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.EncodeDecode as DoubleInt32DataBinary).GetMin();
                    var maxOffsetV = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.EncodeDecode as DoubleInt32DataBinary).GetMax();

                    var minOffsetE = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.EncodeDecode as DoubleInt32DataBinary).GetMin();
                    var maxOffsetE = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.EncodeDecode as DoubleInt32DataBinary).GetMax();

                    var maxQ = (_sg.ObjSet.FlowObjGroup.GAS_METER_Q_MAX.EncodeDecode as FloatUInt16DataBinary).GetMax();

                    txtMaxV.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as IUnitable).Format;
                    txtMaxV.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.VOLUME.EncodeDecode as IUnitable).Format.Substring(1));

                    txtVOffset.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.EncodeDecode as IUnitable).Format;
                    txtVOffset.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET.EncodeDecode as IUnitable).Format.Substring(1));

                    txtEOffset.DataBindings[0].FormatString = (_sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.EncodeDecode as IUnitable).Format;
                    txtEOffset.Precision = int.Parse((_sg.ObjSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET.EncodeDecode as IUnitable).Format.Substring(1));

                    txtQmax.MinValue = 0;
                    txtQmax.MaxValue = maxQ;

                    txtQmin.MinValue = 0;
                    txtQmin.MaxValue = maxQ;

                    txtVolume.MaxValue = maxV;

                    txtMaxV.MaxValue = maxV_MaxValue;

                    txtEnergy.MaxValue = maxE;

                    txtVOffset.MaxValue = maxOffsetV;
                    txtVOffset.MinValue = minOffsetV;

                    txtEOffset.MaxValue = maxOffsetE;
                    txtEOffset.MinValue = minOffsetE;
                }
            }
        }

        /// <summary>
        /// Turns the spinner's decimal into the stored UInt16 in thousandths, so 11.5 becomes
        /// 11500. The designer's maximum of 65535 with scale 3, which is 65.535, maps to 65535, the
        /// UInt16 limit. Any conversion error is swallowed and e.Value is left as it was given.
        /// </summary>
        private void Bnd_Parse(object sender, ConvertEventArgs e)
        {
            try
            {
                e.Value = Convert.ToUInt16(Convert.ToSingle(e.Value) * 1000);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the stored UInt16 as thousandths with three decimals, so 11500 becomes 11.500,
        /// with the decimal separator taken from the current culture. The unboxing cast requires
        /// the bound Value to be a boxed UInt16, and dividing by 1000.0 keeps the fraction.
        /// </summary>
        private void Bnd_Format(object sender, ConvertEventArgs e)
        {
            e.Value = Convert.ToSingle((UInt16)e.Value / 1000.0).ToString("F3");
        }
    }
}
