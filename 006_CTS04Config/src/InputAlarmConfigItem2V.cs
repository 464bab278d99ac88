/*
 * Editor for one input alarm's InputAlarmMode flags, kept in sync with a BytesValueConfigItem in
 * both directions. A Value change on the model redraws the controls through
 * InitializeViewWithModel. Any click on a control runs a CheckedChanged handler that rebuilds the
 * flags with GetFilledModelWithViewData and stores them back into the model. The Off radio has its
 * own handler, which clears and disables the action boxes. The shared handler enables the own-text
 * box only while SMS is part of the result.
 */
using System;
using System.Windows.Forms;
using EvmeLix;
using CTS04Config.Model;
using CTS04Config.Properties;

namespace CTS04Config
{
    public partial class InputAlarmConfigItem2V : UserControl, IConfigItemView
    {
        /// <summary>
        /// The model this view edits and listens to; Config returns it, and every handler writes
        /// its Value.
        /// </summary>
        private BytesValueConfigItem<InputAlarmMode> tempModel = null;

        public InputAlarmConfigItem2V(BytesValueConfigItem<InputAlarmMode> model)
        {
            tempModel = model;
            InitializeComponent();
            chckSMS.Text = Resources.WyślijSMS;
            groupBox1.Text = Resources.Aktywacja;
            rbOpad.Text = Resources.ZboczemOpadającym;
            rbNarast.Text = Resources.ZboczemNarastającym;
            rbOff.Text = Resources.Wyłączone;
            grExecute.Text = Resources.Wykonaj;
            chckOwnText.Text = Resources.WłasnaTreść;
            rbServer.Text = Resources.TrybOnline;
            rbProf3.Text = Resources.Profil3;
            rbProf1.Text = Resources.Profil1;
            rbProf2.Text = Resources.Profil2;
            chckSMS.Text = Resources.WyślijSMS;
            groupBox1.Text = Resources.Aktywacja;
            rbOpad.Text = Resources.ZboczemOpadającym;
            rbNarast.Text = Resources.ZboczemNarastającym;
            rbOff.Text = Resources.Wyłączone;
            grExecute.Text = Resources.Wykonaj;
            chckOwnText.Text = Resources.WłasnaTreść;
            rbServer.Text = Resources.TrybOnline;
            rbProf3.Text = Resources.Profil3;
            rbProf1.Text = Resources.Profil1;
            rbProf2.Text = Resources.Profil2;
            // tempModel is set earlier because the Checked changes made here already run the
            // handlers, which write tempModel.Value. The PropertyChanged subscription comes only
            // after this first pass.
            InitializeViewWithModel(tempModel.Value);
            tempModel.PropertyChanged += tempModel_PropertyChanged;
        }

        private void bnd_Format(object sender, ConvertEventArgs e)
        {
            e.Value = !(bool) e.Value;
        }

        void tempModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                InitializeViewWithModel(tempModel.Value);
            }
        }

        /// <summary>
        /// The edge radios are only set, a checked one clears its siblings; each action box is set
        /// or cleared by its flag. Each Checked change fires a CheckedChanged handler, which writes
        /// tempModel.Value back and can raise PropertyChanged again.
        /// </summary>
        public void InitializeViewWithModel(InputAlarmMode model)
        {
            // Off is matched only as the whole value; a value with action flags but no edge bit
            // leaves the edge radios as they were.
            if (model == InputAlarmMode.Off)
            {
                rbOff.Checked = true;
            }
            if ((model & InputAlarmMode.RisingEdge) == InputAlarmMode.RisingEdge)
            {
                rbNarast.Checked = true;
            }
            // If both edge bits are set, this runs last, so falling edge ends up selected.
            if ((model & InputAlarmMode.FallingEdge) == InputAlarmMode.FallingEdge)
            {
                rbOpad.Checked = true;
            }
            rbProf1.Checked = (model & InputAlarmMode.Profile1) == InputAlarmMode.Profile1;
            rbProf2.Checked = (model & InputAlarmMode.Profile2) == InputAlarmMode.Profile2;
            rbProf3.Checked = (model & InputAlarmMode.Profile3) == InputAlarmMode.Profile3;
            rbServer.Checked = (model & InputAlarmMode.Server) == InputAlarmMode.Server;
            chckSMS.Checked = (model & InputAlarmMode.SMS) == InputAlarmMode.SMS;
            chckOwnText.Checked = (model & InputAlarmMode.SMSOwnInfo) == InputAlarmMode.SMSOwnInfo;
        }

        public InputAlarmMode GetFilledModelWithViewData()
        {
            try
            {
                // Rising edge wins over falling when building. If neither edge radio is checked
                // and Off is not either, the result is only the OR of the action flags. Example:
                // rising edge with Profile2 and SMS checked gives RisingEdge | Profile2 | SMS.
                var model = InputAlarmMode.Off;
                if (rbOff.Checked)
                {
                    model = InputAlarmMode.Off;
                }
                else
                {
                    if (rbNarast.Checked)
                    {
                        model = InputAlarmMode.RisingEdge;
                    }
                    else if (rbOpad.Checked)
                    {
                        model = InputAlarmMode.FallingEdge;
                    }
                    if (rbProf1.Checked)
                    {
                        model |= InputAlarmMode.Profile1;
                    }
                    if (rbProf2.Checked)
                    {
                        model |= InputAlarmMode.Profile2;
                    }
                    if (rbProf3.Checked)
                    {
                        model |= InputAlarmMode.Profile3;
                    }
                    if (rbServer.Checked)
                    {
                        model |= InputAlarmMode.Server;
                    }
                    if (chckSMS.Checked)
                    {
                        model |= InputAlarmMode.SMS;
                    }
                    if (chckOwnText.Checked)
                    {
                        model |= InputAlarmMode.SMSOwnInfo;
                    }
                }
                return model;
            }
            catch (Exception e)
            {
                // Any exception is shown in a message box, and the caller gets Off.
                MessageBox.Show(e.Message);
            }
            return InputAlarmMode.Off;
        }

        /// <summary>
        /// Shared by the edge radios and all action boxes. Own text is enabled only when the built
        /// value holds SMS, which needs SMS checked and Off unchecked. Own text is unchecked when
        /// SMS is; if it was checked, that change re-enters this handler.
        /// </summary>
        private void rbOff_CheckedChanged(object sender, EventArgs e)
        {
            var model = GetFilledModelWithViewData();
            chckOwnText.Enabled = (model & InputAlarmMode.SMS) == InputAlarmMode.SMS;
            if (!chckSMS.Checked)
                chckOwnText.Checked = false;
            // Built again so the stored value reflects own text having just been cleared.
            tempModel.Value = GetFilledModelWithViewData();
        }

        public IConfigItem Config
        {
            get { return tempModel; }
        }

        /// <summary>
        /// Wired to the Off radio only. Each box that was checked and is cleared here fires the
        /// shared handler, so the model is written once per such box and once more at the end.
        /// </summary>
        private void rbOff_CheckedChanged_1(object sender, EventArgs e)
        {
            if (rbOff.Checked)
            {
                rbProf1.Checked = false;
                rbProf2.Checked = false;
                rbProf3.Checked = false;
                rbServer.Checked = false;
                chckSMS.Checked = false;
                chckOwnText.Checked = false;
            }
            // The action boxes stay disabled as long as Off is selected; own text is enabled
            // separately by the shared handler.
            rbProf1.Enabled =
                rbProf2.Enabled =
                    rbProf3.Enabled = rbServer.Enabled = chckSMS.Enabled = !rbOff.Checked;
            if (!chckSMS.Checked)
                chckOwnText.Checked = false;
            tempModel.Value = GetFilledModelWithViewData();
        }
    }
}
