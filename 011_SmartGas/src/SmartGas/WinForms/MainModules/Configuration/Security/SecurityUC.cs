/*
 * A user control that binds security settings from a SmartGasBase's protocol parameter group to
 * on-screen controls: access-password and allowed-phone tables, three on/off switches, the IV
 * number and the key. The constructor only fills in localized texts and images; nothing is bound
 * until Init runs. Init must be called once, since a second call would add a second binding to the
 * same property. Dispose undoes the key-display binding that Init created.
 */
using System;
using System.Windows.Forms;
using SmartGas;

namespace SmartGas.WinForms.MainModules.Configuration.Security
{
    public partial class SecurityUC : UserControl
    {
        private SmartGasBase sG;
        /// <summary>
        /// Read-only binding that shows the key's raw bytes in lblAESKey; it stays null until Init
        /// runs, which Dispose uses to tell whether there is anything to undo.
        /// </summary>
        private Binding bnd;

        public SecurityUC()
        {
            this.InitializeComponent();
            this.lblAccessLvlOn.Text = Properties.Resources.KontrolaPoziomówDostępu;
            this.lblAccessPass.Text = Properties.Resources.HasłaDoPoziomówDostępu;
            this.lblPhoneNbrFilter.Text = Properties.Resources.FiltrowanieNumerówTelefonów;
            this.lblAllowedPhones.Text = Properties.Resources.TablicaDozwolonychNumerów;
            this.lblEncrON.Text = Properties.Resources.SzyfrowanieTransmisjiAES128;
            this.lblIV.Text = Properties.Resources.WartośćIV;
            this.lblPrivateKey.Text = Properties.Resources.KluczPrywatny;

            this.chckAESAcive.Text = Properties.Resources.Włączone;
            this.chckPhoneFilterActive.Text = Properties.Resources.Włączone;
            this.chckAccessLvlActive.Text = Properties.Resources.Włączona;

            this.pictureBox1.Image = Properties.Resources.password_userpassword_9564;
            this.pictureBox2.Image = Properties.Resources.encryption;
            this.pictureBox3.Image = Properties.Resources.phones;
        }

        protected override void Dispose(bool disposing)
        {
            // Detach the Format handler and drop the label's binding so the key parameter object
            // keeps no reference back to this control.
            if (this.bnd != null)
            {
                this.bnd.Format -= new ConvertEventHandler(this.Bnd_Format);
                this.lblAESKey.DataBindings.Clear();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void Init(SmartGasBase sg)
        {
            // Passed to every SmartElementLabel below; it is always false here, so all of them are
            // set up as editable.
            bool readOnly = false;
            this.sG = sg;

            //Dostęp poprzez hasło
            getPutAllTabAccessPassUC1.Init(sg.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PASS_TABLE);

            //Blokada numerów telefonów
            getPutAllTabPhonesUC1.Init(sg.ObjSet.ProtocolParamsGroup.SMS_PHONE_NUMBERS_TABLE);

            // OnPropertyChanged writes each tick straight to the parameter's Value, without
            // waiting for the check box to lose focus.
            chckAccessLvlActive.DataBindings.Add("Checked", sg.ObjSet.ProtocolParamsGroup.WPP_ACCESS_CONTROL_OBLIGATORY, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            chckPhoneFilterActive.DataBindings.Add("Checked", sg.ObjSet.ProtocolParamsGroup.SMS_PHONE_NUMBERS_RESTRICTION, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            chckAESAcive.DataBindings.Add("Checked", sg.ObjSet.ProtocolParamsGroup.WPP_CRYPTOGRAPHY_OBLIGATORY, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            nmIV.DataBindings.Add("Text", sg.ObjSet.ProtocolParamsGroup.WPP_IV_IN, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // Formatting is enabled so that Format fires, and update mode Never keeps the label
            // from ever writing back to RawValue.
            this.bnd = new Binding("Text", sg.ObjSet.ProtocolParamsGroup.WPP_KEY, "RawValue", true, DataSourceUpdateMode.Never);
            // The handler is attached before the binding is added, so the first value the label
            // shows is already in hex.
            bnd.Format += new ConvertEventHandler(this.Bnd_Format);
            txtPrivateKey.DataBindings.Add("Text", sg.ObjSet.ProtocolParamsGroup.WPP_KEY, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            this.lblAESKey.DataBindings.Add(bnd);

            lblAllowedPhones.Init(sg.ObjSet.ProtocolParamsGroup.SMS_PHONE_NUMBERS_TABLE, sg, readOnly, false);
            lblPrivateKey.Init(sg.ObjSet.ProtocolParamsGroup.WPP_KEY, sg, readOnly, false);
            lblAccessPass.Init(sg.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PASS_TABLE, sg, readOnly, false);
            lblAccessLvlOn.Init(sg.ObjSet.ProtocolParamsGroup.WPP_ACCESS_CONTROL_OBLIGATORY, sg, readOnly, false);
            lblEncrON.Init(sg.ObjSet.ProtocolParamsGroup.WPP_CRYPTOGRAPHY_OBLIGATORY, sg, readOnly, false);
            lblIV.Init(sg.ObjSet.ProtocolParamsGroup.WPP_IV_IN, sg, readOnly, false);
            lblPhoneNbrFilter.Init(sg.ObjSet.ProtocolParamsGroup.SMS_PHONE_NUMBERS_RESTRICTION, sg, readOnly, false);
        }

        private void Bnd_Format(object sender, ConvertEventArgs e)
        {
            try
            {
                // BitConverter gives "0A-FF" for the bytes 0x0A and 0xFF; removing the dashes
                // shows "0AFF".
                e.Value = BitConverter.ToString((byte[])e.Value).Replace("-", "");
            }
            catch (Exception ex)
            {
                // A null or non-byte-array value makes this throw, and the label then shows the
                // exception text in place of the key.
                e.Value = ex.Message;
            }
        }

        private void txtPrivateKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The three listed control characters pass through, and any other character is blocked
            // unless it is 0-9, a-f or A-F.
            if (e.KeyChar != (char)8 && e.KeyChar != (char)3 && e.KeyChar != (char)22) //Backspace
            {
                e.Handled = !Uri.IsHexDigit(e.KeyChar);
            }
        }
    }
}
