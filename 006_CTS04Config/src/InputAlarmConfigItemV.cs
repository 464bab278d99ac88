/*
 * Shows an input-alarm setting as radio buttons and check boxes: an activation group (off, rising
 * edge, falling edge), one execution target (three profiles or the server), an SMS box and two
 * SMS-content boxes. InitializeViewWithModel sets the controls from an InputAlarmMode, and each
 * CheckedChanged handler recomputes the mode with GetFilledModelWithViewData and stores it in
 * tempModel.Value. The handler for the off radio also clears and disables the target and SMS
 * controls when off is chosen. A "Value" change on the model reloads the controls.
 */
using EvmeLix;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CTS04Config.Model;
using EvmeLix.UI;

namespace CTS04Config
{
    public partial class InputAlarmConfigItemV : UserControl, IConfigItemView
    {
        BytesValueConfigItem<Model.InputAlarmMode> tempModel;
        public InputAlarmConfigItemV(BytesValueConfigItem<Model.InputAlarmMode> model)
        {
            tempModel = model;
            InitializeComponent();
            rbProf1.Text = Properties.Resources.Profil1;
            rbProf2.Text = Properties.Resources.Profil2;
            rbProf3.Text = Properties.Resources.Profil3;
            rbServer.Text = Properties.Resources.TrybOnline;
            chckSMS.Text = Properties.Resources.WyślijSMS;
            groupBox1.Text = Properties.Resources.Aktywacja;
            rbOpad.Text = Properties.Resources.ZboczemOpadającym;
            rbNarast.Text = Properties.Resources.ZboczemNarastającym;
            rbOff.Text = Properties.Resources.Wyłączone;
            grExecute.Text = Properties.Resources.Wykonaj;
            groupBox2.Text = Properties.Resources.TreśćSMS;
            chckOwnText.Text = Properties.Resources.WłasnaTreść;
            chckDevInfo.Text = Properties.Resources.InformacjeOUrządzeniu;
            // Loading runs before the model's PropertyChanged is subscribed; the handlers fired by
            // the load still write tempModel.Value, but that does not re-enter
            // InitializeViewWithModel.
            InitializeViewWithModel(tempModel.Value);
            tempModel.PropertyChanged += tempModel_PropertyChanged;
        }
        
        void bnd_Format(object sender, ConvertEventArgs e)
        {
            // Negates a boolean during binding formatting; a non-bool e.Value makes the cast
            // throw.
            e.Value = !(bool)e.Value;
        }

        void tempModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "Value")
            {
                InitializeViewWithModel(tempModel.Value);
            }
        }

        /// <summary>
        /// Setting a radio button clears its siblings in the same container, so only set calls are
        /// needed for the edge choice; the targets and SMS boxes are set or cleared by their flags.
        /// Each change fires the CheckedChanged handlers, which write the view state back into
        /// tempModel.Value.
        /// </summary>
        public void InitializeViewWithModel(InputAlarmMode model)
        {
            // A zero value selects off; bit 1 selects rising and bit 2 falling, with falling
            // winning when both are set because the later radio assignment clears its sibling. A
            // nonzero value with neither bit leaves the edge radio as it was. Example: a value
            // with bit 1 and the Profile1 flag checks rbNarast and rbProf1.
            if(model == (InputAlarmMode)0)
                rbOff.Checked = true;
            if (((int)model & 1) == 1)
                rbNarast.Checked = true;
            if (((int)model & 2) == 2)
                rbOpad.Checked = true;
            // Targets and SMS boxes are assigned true or false, so flags absent from the value
            // clear controls left from an earlier load.
            rbProf1.Checked = (model & InputAlarmMode.Profile1) == InputAlarmMode.Profile1;
            rbProf2.Checked = (model & Model.InputAlarmMode.Profile2) == Model.InputAlarmMode.Profile2;
            rbProf3.Checked = (model & Model.InputAlarmMode.Profile3) == Model.InputAlarmMode.Profile3;
            rbServer.Checked = (model & Model.InputAlarmMode.Server) == Model.InputAlarmMode.Server;
            chckSMS.Checked = (model & Model.InputAlarmMode.SMS) == Model.InputAlarmMode.SMS;
            chckDevInfo.Checked = (model & InputAlarmMode.SMSDevInfo) == InputAlarmMode.SMSDevInfo;
            chckOwnText.Checked = (model & Model.InputAlarmMode.SMSOwnInfo) == Model.InputAlarmMode.SMSOwnInfo;
        }

        public InputAlarmMode GetFilledModelWithViewData()
        {
            try
            {
                // Off gives 0. Otherwise the edge flag is chosen, then only the first checked
                // target in the order Profile1, Profile2, Profile3, Server is added, then each SMS
                // flag. If neither edge radio is checked the edge part stays 0 while targets and
                // SMS flags are still added.
                InputAlarmMode res = (InputAlarmMode)0; 
                if (rbOff.Checked)
                    res = (InputAlarmMode)0;
                else
                {
                    if (rbNarast.Checked)
                        res = Model.InputAlarmMode.RisingEdge;
                    else if (rbOpad.Checked)
                        res = Model.InputAlarmMode.FallingEdge;
                    if (rbProf1.Checked)
                        res |= Model.InputAlarmMode.Profile1;
                    else if (rbProf2.Checked)
                        res |= Model.InputAlarmMode.Profile2;
                    else if (rbProf3.Checked)
                        res |= Model.InputAlarmMode.Profile3;
                    else if (rbServer.Checked)
                        res |= Model.InputAlarmMode.Server;
                    if (chckSMS.Checked)
                        res |= Model.InputAlarmMode.SMS;
                    if (chckDevInfo.Checked)
                        res |= Model.InputAlarmMode.SMSDevInfo;
                    if (chckOwnText.Checked)
                        res |= Model.InputAlarmMode.SMSOwnInfo;
                }
                return res;
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box and 0 is returned instead.
                MessageBox.Show(ex.Message);
            }
            return (InputAlarmMode)0;
        }

        private void rbOff_CheckedChanged(object sender, EventArgs e)
        {
            var m = GetFilledModelWithViewData();
            // The SMS-content group is enabled from bit 0x80 of the recomputed value, then
            // disabled and emptied whenever the SMS box is unchecked; clearing a box that was
            // checked fires this handler again for that box.
            groupBox2.Enabled = ((int)m & 0x80) == 0x80;
            if (!chckSMS.Checked)
            {
                groupBox2.Enabled = chckSMS.Checked;
                chckDevInfo.Checked = false;
                chckOwnText.Checked = false;
            }
            // The value is recomputed after the clears so cleared content boxes are not stored.
            tempModel.Value = GetFilledModelWithViewData();
        }

        #region IConfigItemView Members

        public IConfigItem Config
        {
            get { return tempModel; }
        }

        #endregion

        private void rbOff_CheckedChanged_1(object sender, EventArgs e)
        {
            // Choosing off clears every target and SMS box; each box that actually changes fires
            // rbOff_CheckedChanged, which also writes the model.
            if (rbOff.Checked)
            {
                rbProf1.Checked = false;
                rbProf2.Checked = false;
                rbProf3.Checked = false;
                rbServer.Checked = false;
                chckSMS.Checked = false;
                chckDevInfo.Checked = false;
                chckOwnText.Checked = false;
            }
            // Targets and the SMS box are usable only while off is not chosen.
            rbProf1.Enabled = !rbOff.Checked;
            rbProf2.Enabled = !rbOff.Checked;
            rbProf3.Enabled = !rbOff.Checked;
            rbServer.Enabled = !rbOff.Checked;
            chckSMS.Enabled = !rbOff.Checked;
            if (!chckSMS.Checked)
            {
                groupBox2.Enabled = chckSMS.Checked;
                chckDevInfo.Checked = false;
                chckOwnText.Checked = false;
            }
            // This final assignment overrides the one above, so the content group follows whether
            // the SMS box is enabled, not whether it is checked.
            groupBox2.Enabled = chckSMS.Enabled;
            // Stored last so the model receives the state after every clear above.
            tempModel.Value = GetFilledModelWithViewData();

        }
    }
}
