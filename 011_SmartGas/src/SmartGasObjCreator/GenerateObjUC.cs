/*
 * Lets the user build a list of raw GET and PUT request objects and shows their combined binary
 * encoding as space-separated hex. Each button handler builds an IObjBase from the hex Id in
 * numericUpDown1 (and, for PUT, bytes parsed from txtRawPut), appends it to the shared objects
 * list, then calls refreshHex to redraw the whole list. The GET and PUT radio buttons each enable
 * their own panel through data bindings and reset the table parameter selector. PUT handlers catch
 * and log exceptions, so an input that fails before the Add leaves the list as it was.
 */
using NLog;
using SmartGas;
using SmartGasMaster;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvmeLix;
using SmartGas.WinForms.Helpers;

namespace SmartGasObjCreator
{
    [SmartGasHelperModule(typeof(SmartGas.WinForms.Properties.Resources), "GenerateObjUC_KreatorZleceńSurowych", "", 20)]
    public partial class GenerateObjUC : UserControl, ISGHelperModule
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Objects in the order they were added; every Add handler appends here, refreshHex encodes
        /// them in this order, and only button3 empties it.
        /// </summary>
        List<IObjBase> objects = new List<IObjBase>();

        public GenerateObjUC()
        {
            InitializeComponent();

            // Captions are set again after InitializeComponent, so the "Dodaj" and "Czyść" words
            // come from the localized resources rather than the designer text.
            rbPUT.Text = "PUT";
            rbGET.Text = "GET";

            button1.Text = $"{SmartGas.WinForms.Properties.Resources.Dodaj} GET";
            button2.Text = $"{SmartGas.WinForms.Properties.Resources.Dodaj} GET TAB";

            btnAddPut1B.Text = $"{SmartGas.WinForms.Properties.Resources.Dodaj} PUT 1B";
            btnAddPut2B.Text = $"{SmartGas.WinForms.Properties.Resources.Dodaj} PUT 2B";
            btnAddPutTab.Text = $"{SmartGas.WinForms.Properties.Resources.Dodaj} PUT TAB";
            btnAddPut3B.Text = $"{SmartGas.WinForms.Properties.Resources.Dodaj} PUT 3B";

            label3.Text = "HEX data";
            btnAddPut4B.Text = $"{SmartGas.WinForms.Properties.Resources.Dodaj} PUT 4B";
            btnAddVar2B.Text = $"{SmartGas.WinForms.Properties.Resources.Dodaj} PUT var 2B";
            txtRawPut.Text = "01 02 03 04 05 06";
            btnAddPutVar1B.Text = $"{SmartGas.WinForms.Properties.Resources.Dodaj} PUT var 1B";

            button3.Text = SmartGas.WinForms.Properties.Resources.Czyść;
            lblID.Text = "Id";
            label1.Text = "Result HEX";

            // Binds each panel's Enabled to its radio button's Checked and updates on every
            // change, so only the panel of the selected mode accepts clicks.
            pnlGET.DataBindings.Add("Enabled", rbGET, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);
            pnlPUT.DataBindings.Add("Enabled", rbPUT, "Checked", false, DataSourceUpdateMode.OnPropertyChanged);

            // Runs last so the bindings already exist. GET starts unchecked, so this change raises
            // rbGET_CheckedChanged, which gives the table selector its first state.
            rbGET.Checked = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // numericUpDown1 is hexadecimal with a maximum of 4095 (FFF), so the ushort cast
            // cannot overflow; entering FFF gives Id 4095.
            objects.Add(new ObjMainNoData(true, (ushort)numericUpDown1.Value));

            refreshHex();
        }

        private void refreshHex()
        {
            // Re-encodes the full list on every call instead of appending, so the text always
            // matches objects. An empty list gives an empty string, and bytes 0x01, 0xAB give
            // "01-AB", shown as "01 AB".
            List<byte> b = new List<byte>();
            foreach (var item in objects)
                b.AddRange(item.GetBinary());
            textBox1.Text = BitConverter.ToString(b.ToArray()).Replace("-", " ");
        }

        /// <summary>
        /// Current table selections, used by the GET TAB button.
        /// </summary>
        private TableOption[] GetOptions()
        {
            return tableParamsSelect1.Selections;
        }
        /// <summary>
        /// Current table selections, used by the PUT TAB button.
        /// </summary>
        private TableOption[] GetOptionsPut()
        {
            return tableParamsSelect1.Selections;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            objects.Add(new ObjTab((ushort)numericUpDown1.Value, true, GetOptions(), false, false));

            refreshHex();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            objects.Clear();
            refreshHex();
        }

        private void btnAddPut1B_Click(object sender, EventArgs e)
        {
            try
            {
                // GetRange(0, 1) keeps only the first parsed byte, so the default "01 02 03 04 05
                // 06" gives 01. With fewer bytes than requested, GetRange throws; the exception is
                // logged and nothing is added.
                var obj = new ObjMainData<ObjDataFixed>(new ObjHeader(false, (ushort)numericUpDown1.Value, false),
                    new ObjDataFixed(1, new List<byte>(HexHelpers.GetStringToBytes(txtRawPut.Text)).GetRange(0, 1).ToArray()));
                objects.Add(obj);
                refreshHex();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        private void btnAddPut2B_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps the first two bytes: 01 02 from the default text.
                var obj = new ObjMainData<ObjDataFixed>(new ObjHeader(false, (ushort)numericUpDown1.Value, false),
                    new ObjDataFixed(2, new List<byte>(HexHelpers.GetStringToBytes(txtRawPut.Text)).GetRange(0, 2).ToArray()));
                objects.Add(obj);
                refreshHex();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        private void btnAddPut3B_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps the first three bytes: 01 02 03 from the default text.
                var obj = new ObjMainData<ObjDataFixed>(new ObjHeader(false, (ushort)numericUpDown1.Value, false),
                    new ObjDataFixed(3, new List<byte>(HexHelpers.GetStringToBytes(txtRawPut.Text)).GetRange(0, 3).ToArray()));
                objects.Add(obj);
                refreshHex();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        private void btnAddPut4B_Click(object sender, EventArgs e)
        {
            try
            {
                // Keeps the first four bytes: 01 02 03 04 from the default text.
                var obj = new ObjMainData<ObjDataFixed>(new ObjHeader(false, (ushort)numericUpDown1.Value, false),
                    new ObjDataFixed(4, new List<byte>(HexHelpers.GetStringToBytes(txtRawPut.Text)).GetRange(0, 4).ToArray()));
                objects.Add(obj);
                refreshHex();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        private void btnAddPutVar1B_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the fixed-size handlers, the full parsed byte array is passed, whatever
                // its length.
                var ss = HexHelpers.GetStringToBytes(txtRawPut.Text);
                var obj = new ObjMainData<ObjDataVar1B>(new ObjHeader(false, (ushort)numericUpDown1.Value, false),
                    new ObjDataVar1B(ss));
                objects.Add(obj);
                refreshHex();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        private void btnAddVar2B_Click(object sender, EventArgs e)
        {
            try
            {
                var ss = HexHelpers.GetStringToBytes(txtRawPut.Text);
                // Passes an empty option array, so the table selector's choices are ignored here.
                var obj = new ObjTabData((ushort)numericUpDown1.Value, false, new TableOption[0], ss, false);
                objects.Add(obj);
                refreshHex();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        private void btnAddPutTab_Click(object sender, EventArgs e)
        {
            try
            {
                // Combines the current table selections with all parsed bytes.
                var obj = new ObjTabData((ushort)numericUpDown1.Value, false, GetOptionsPut(), HexHelpers.GetStringToBytes(txtRawPut.Text), false);
                objects.Add(obj);
                refreshHex();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
            }
        }

        private void rbGET_CheckedChanged(object sender, EventArgs e)
        {
            // Switching mode raises both radio handlers, one unchecking and one checking. Both
            // pass rbGET.Checked, so both calls get the same value.
            tableParamsSelect1.SetState(rbGET.Checked, true, null);
        }

        private void rbPUT_CheckedChanged(object sender, EventArgs e)
        {
            tableParamsSelect1.SetState(rbGET.Checked, true, null);
        }

        /// <summary>
        /// Empty body: this module uses none of the services passed in.
        /// </summary>
        public void InitWithServices(SmartGasBase ds)
        {
        }

        private void txtRawPut_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles Ctrl+A in the multiline hex box so the shortcut selects the whole input.
            if (e.Control && e.KeyCode == Keys.A)
            {
                txtRawPut.SelectAll();
            }
        }
    }
}
