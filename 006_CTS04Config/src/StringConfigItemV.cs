/*
 * Shows one string setting in a text box bound both ways to the model's Value, with an optional
 * check box that masks the text as a password field. The constructor wires the binding plus a
 * manual PropertyChanged sync and sets width and masking; Config hands back the same model.
 */
using System;
using System.Windows.Forms;
using CTS04Config.Model;
using CTS04Config.Properties;

namespace CTS04Config
{
    public partial class StringConfigItemV : UserControl, IConfigItemView
    {
        public StringConfigItemV(BytesValueConfigItem<string> model, int width = 180, bool maskField = false)
        {
            this.tempModel = model;
            this.InitializeComponent();
            this.chckMask.Text = Resources.Ukryj;
            this.chckMask.Text = Resources.Ukryj;
            this.txtStringValue.Text = model.Value;
            // A null Value shows as an empty string; OnPropertyChanged pushes each keystroke to
            // Value at once rather than when the box loses focus.
            this.txtStringValue.DataBindings.Add("Text", this.tempModel, "Value", false, DataSourceUpdateMode.OnPropertyChanged, string.Empty);
            // Under Mono the binding does not follow the model's PropertyChanged: a value read from the device or a file reaches the box here.
            this.tempModel.PropertyChanged += (s, e) => { if (e.PropertyName == "Value" && this.txtStringValue.Text != this.tempModel.Value) this.txtStringValue.Text = this.tempModel.Value; };
            this.Width = width;
            this.chckMask.Visible = maskField;
            // With maskField true this raises CheckedChanged, so the text starts hidden; with
            // false the box stays unchecked and invisible and the text plain.
            this.chckMask.Checked = maskField;
        }

        private BytesValueConfigItem<string> tempModel;
        public IConfigItem Config
        {
            get
            {
                return this.tempModel;
            }
        }

        private void chckMask_CheckedChanged(object sender, EventArgs e)
        {
            if (chckMask.Checked == true)
            {
                txtStringValue.UseSystemPasswordChar = true;
            }
            else
            {
                txtStringValue.UseSystemPasswordChar = false;
            }
        }
    }
}
