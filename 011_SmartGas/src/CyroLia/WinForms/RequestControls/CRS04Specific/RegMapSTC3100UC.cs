/*
 * Shows a read-only snapshot of a register map model. The constructor builds the designer layout
 * and sets the captions. Init then copies each model field into a checkbox or text box: raw values
 * go in the middle column, and scaled values with units go in the right column. Init must run
 * before anything is shown.
 */
using System;
using System.Windows.Forms;
using SmartGas.Objects;
using EvmeLix;

namespace CyroLia.WinForms.RequestControls.CRS04Specific
{
    public partial class RegMapSTC3100UC : UserControl
    {
        /// <summary>
        /// Holds the model last passed to Init.
        /// </summary>
        RegMapSTC3100 regMap;

        public RegMapSTC3100UC()
        {
            InitializeComponent();

            // These run after InitializeComponent, so where the two differ, these captions win.
            groupBox1.Text = "REG_MODE";
            label1.Text = "GG_RES";
            chckGG_RUN.Text = "GG_RUN";
            chckGG_CAL.Text = "GG_CAL";
            chckSET_EXT_CLK.Text = "SET_EXT_CLK";

            groupBox2.Text = "REG_CTRL";
            chckPORDET.Text = "PORDET";
            chckVTM_EOC.Text = "VTM_EOC";
            chckGG_EOC.Text = "GG_EOC";
            chckGG_RST.Text = "GG_RST";
            chckIO0DATA.Text = "IO0DATA";

            label2.Text = "REG_RAM";
            label3.Text = "REG_ID";
            label9.Text = "REG_TEMPERATURE";
            label5.Text = "REG_CHARGE ";
            label8.Text = "REG_VOLTAGE";
            label6.Text = "REG_COUNTER";
            label7.Text = "REG_CURRENT";
            label4.Text = "dumbREG";
        }

        public void Init(RegMapSTC3100 model)
        {
            this.regMap = model;

            // Drawing and table layout are suspended for the many field updates and resumed in
            // reverse order at the end, so the pairs must stay balanced.
            Helpers.SuspendDrawing(this);
            tableLayoutPanel1.SuspendLayout();

            chckGG_CAL.Checked = model.REG_MODE.GG_CAL;
            chckGG_RUN.Checked = model.REG_MODE.GG_RUN;
            chckSET_EXT_CLK.Checked = model.REG_MODE.SET_EXT_CLK;
            txtGG_RES.Text = model.REG_MODE.GG_RES.ToString();

            chckIO0DATA.Checked = model.REG_CTRL.IO0DATA;
            chckGG_RST.Checked = model.REG_CTRL.GG_RST;
            chckGG_EOC.Checked = model.REG_CTRL.GG_EOC;
            chckVTM_EOC.Checked = model.REG_CTRL.VTM_EOC;
            chckPORDET.Checked = model.REG_CTRL.PORDET;

            txtREG_CHARGE_RAW.Text = model.REG_CHARGE.ToString();
            // The "F0" format rounds to a whole number, so 12.6 shows as "13 mAh"; the current
            // below keeps one decimal.
            txtREG_CHARGE.Text = model.REG_CHARGE_mA.ToString("F0") + " mAh"; ;
            txtREG_CURRENT_RAW.Text = model.REG_CURRENT.ToString();
            txtREG_CURRENT.Text = model.REG_CURRENT_mA.ToString("F1") + " mA";
            txtREG_COUNTER_RAW.Text = model.REG_COUNTER.ToString();
            txtREG_VOLTAGE_RAW.Text = model.REG_VOLTAGE.ToString();
            txtREG_VOLTAGE.Text = model.REG_VOLTAGE_V.ToString("F2") + " V"; ;
            txtREG_TEMPERATURE_RAW.Text = model.REG_TEMPERATURE.ToString();
            txtREG_TEMPERATURE.Text = model.REG_TEMPERATURE_C.ToString("F1") + " 'C"; ;
            // BitConverter.ToString gives "0A-1B"; removing the dashes shows "0A1B". A null array
            // throws here.
            txtdumbreg.Text = BitConverter.ToString(model.dumbreg).Replace("-", "");

            txtREG_ID.Text = model.REG_ID.ToString();
            txtREG_RAM.Text = BitConverter.ToString(model.REG_RAM).Replace("-", "");

            tableLayoutPanel1.ResumeLayout();
            Helpers.ResumeDrawing(this);
        }
    }
}
