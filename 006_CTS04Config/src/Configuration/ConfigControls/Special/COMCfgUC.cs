/*
 * A WinForms control that edits the serial port settings held in a
 * BytesValueConfigItem<COMCfgModel>: baud rate, data bits, parity and stop bits. Each combo box is
 * filled with a list of enum entries and bound through SelectedValue to one property of the item's
 * Value, so every selection is written back at once. If the item's Value is replaced, all four
 * bindings are rebuilt against the new object. If a property inside Value changes, the control
 * assigns Value back to the item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.UI;
using CTS04Config.Model;
using CTS04Config.Model.v14;
using Resources = CTS04Config.Properties.Resources;

namespace CTS04Config.Configuration.ConfigControls.Special
{
    ///<summary>
    /// COM port Config view control
    ///</summary>
    public class COMCfgUC : UserControl, IConfigItemView
    {
        private IContainer components;
        private Label lblStopBits;
        private BindableComboBox cmbStopBits;
        private Label lblDataBits;
        private BindableComboBox cmbDataLength;
        private Label lblParity;
        private BindableComboBox cmbParity;
        private Label lblBaud;
        private BindableComboBox cmbBaud;

        /// <summary>
        /// Casts Config. The result is null if Config is null or of another type.
        /// </summary>
        private BytesValueConfigItem<COMCfgModel> modelCfg
        {
            get { return Config as BytesValueConfigItem<COMCfgModel>; }
        }

        /// <summary>
        /// Ctor.
        /// </summary>
        public COMCfgUC(BytesValueConfigItem<COMCfgModel> model)
        {
            this.InitializeComponent();

			lblStopBits.Text = Resources.BityStopu;
			lblDataBits.Text = Resources.DługośćDanych;
			lblParity.Text = Resources.Parzystość;
			lblBaud.Text = Resources.Prędkość; 
        
            lblStopBits.Text = Resources.BityStopu;
            lblDataBits.Text = Resources.DługośćDanych;
            lblParity.Text = Resources.Parzystość;
            lblBaud.Text = Resources.Prędkość;

            this.Config = model;
			
            // The data source is set before the SelectedValue binding is added. Each combo shows
            // an entry's Value and stores its Key, which is the same member-name pair the
            // KeyValuePair entries from ToList expose.
            cmbBaud.DataSource = EnumHelpers.ToList(typeof(BaudRates2));
            cmbBaud.DisplayMember = "Value";
            cmbBaud.ValueMember = "Key";

            // baud
            cmbBaud.DataBindings.Add("SelectedValue", model.Value, "Baud", false, DataSourceUpdateMode.OnPropertyChanged);
            cmbDataLength.DataSource = EnumHelpers.ToList(typeof(DataBits2));
            cmbDataLength.DisplayMember = "Value";
            cmbDataLength.ValueMember = "Key";

            // data bits
            cmbDataLength.DataBindings.Add("SelectedValue", model.Value, "DataBits", false, DataSourceUpdateMode.OnPropertyChanged);
            cmbParity.DataSource = ToList(typeof(Parities2), Resources.ResourceManager);
            cmbParity.DisplayMember = "Value";
            cmbParity.ValueMember = "Key";

            // parity
            cmbParity.DataBindings.Add("SelectedValue", model.Value, "Parity", false, DataSourceUpdateMode.OnPropertyChanged);
            cmbStopBits.DataSource = EnumHelpers.ToList(typeof(StopBits2));
            cmbStopBits.DisplayMember = "Value";
            cmbStopBits.ValueMember = "Key";

            // stopbits
            cmbStopBits.DataBindings.Add("SelectedValue", model.Value, "StopBits", false, DataSourceUpdateMode.OnPropertyChanged);

            model.Value.PropertyChanged += new PropertyChangedEventHandler(Value_PropertyChanged);
            model.PropertyChanged += new PropertyChangedEventHandler(model_PropertyChanged);
        }

        /// <summary>
        /// Builds KeyValuePair&lt;Enum, string&gt; entries for each value of the enum type. The
        /// text for each value comes from a resource whose key is that value's description, looked
        /// up for the current UI culture. A null type throws ArgumentNullException. If the resource
        /// manager has no string for a description, GetString returns null, and that entry's text
        /// is null.
        /// </summary>
        public IList ToList(Type type, System.Resources.ResourceManager rm)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            var list = new ArrayList();
            foreach (Enum value in Enum.GetValues(type))
            {
                var descr = EnumHelpers.GetDescription(value);
                var text = rm.GetString(descr, System.Threading.Thread.CurrentThread.CurrentUICulture); 
                list.Add(new KeyValuePair<Enum, string>(value, text));
            }

            return list;
        }

        /// <summary>
        /// Runs only when the item reports that its Value property changed. All four bindings are
        /// cleared and added again, so the combos follow the object now held in Value. Removing the
        /// handler before adding it means the current object ends up with a single subscription.
        /// </summary>
        void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                modelCfg.Value.PropertyChanged -= new PropertyChangedEventHandler(Value_PropertyChanged);

                cmbBaud.DataBindings.Clear();
                cmbDataLength.DataBindings.Clear();
                cmbParity.DataBindings.Clear();
                cmbStopBits.DataBindings.Clear();

                cmbBaud.DataBindings.Add("SelectedValue", modelCfg.Value, "Baud", false, DataSourceUpdateMode.OnPropertyChanged);
                cmbDataLength.DataBindings.Add("SelectedValue", modelCfg.Value, "DataBits", false, DataSourceUpdateMode.OnPropertyChanged);
                cmbParity.DataBindings.Add("SelectedValue", modelCfg.Value, "Parity", false, DataSourceUpdateMode.OnPropertyChanged);
                cmbStopBits.DataBindings.Add("SelectedValue", modelCfg.Value, "StopBits", false, DataSourceUpdateMode.OnPropertyChanged);

                modelCfg.Value.PropertyChanged += new PropertyChangedEventHandler(Value_PropertyChanged);
            }
        }

        /// <summary>
        /// Assigns the item's Value to itself, so the item's setter runs with the same object.
        /// </summary>
        void Value_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            (Config as BytesValueConfigItem<COMCfgModel>).Value = (Config as BytesValueConfigItem<COMCfgModel>).Value;
        }

        /// <summary>
        /// The private setter means only the constructor assigns this.
        /// </summary>
        public IConfigItem Config
        {
            get;
            private set;
        }

        /// <summary>
        /// The base Dispose always runs, whether or not there are components to release.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out baud and parity in the left column and data bits and stop bits in the right.
        /// DropDownList keeps each combo limited to its listed entries. Layout stays suspended
        /// until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStopBits = new Label();
            this.cmbStopBits = new BindableComboBox();
            this.lblDataBits = new Label();
            this.cmbDataLength = new BindableComboBox();
            this.lblParity = new Label();
            this.cmbParity = new BindableComboBox();
            this.lblBaud = new Label();
            this.cmbBaud = new BindableComboBox();
            this.SuspendLayout();
            // 
            // lblStopBits
            // 
            this.lblStopBits.AutoSize = true;
            this.lblStopBits.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblStopBits.Location = new Point(119, 40);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Size = new Size(63, 13);
            this.lblStopBits.TabIndex = 15;
            this.lblStopBits.Text = Resources.BityStopu;
            // 
            // cmbStopBits
            // 
            this.cmbStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStopBits.FormattingEnabled = true;
            this.cmbStopBits.Location = new Point(122, 56);
            this.cmbStopBits.Name = "cmbStopBits";
            this.cmbStopBits.Size = new Size(82, 21);
            this.cmbStopBits.TabIndex = 14;
            // 
            // lblDataBits
            // 
            this.lblDataBits.AutoSize = true;
            this.lblDataBits.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblDataBits.Location = new Point(119, 0);
            this.lblDataBits.Name = "lblDataBits";
            this.lblDataBits.Size = new Size(100, 13);
            this.lblDataBits.TabIndex = 13;
            this.lblDataBits.Text = Resources.DługośćDanych;
            // 
            // cmbDataLength
            // 
            this.cmbDataLength.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDataLength.FormattingEnabled = true;
            this.cmbDataLength.Location = new Point(122, 16);
            this.cmbDataLength.Name = "cmbDataLength";
            this.cmbDataLength.Size = new Size(82, 21);
            this.cmbDataLength.TabIndex = 12;
            // 
            // lblParity
            // 
            this.lblParity.AutoSize = true;
            this.lblParity.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblParity.Location = new Point(3, 40);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new Size(68, 13);
            this.lblParity.TabIndex = 11;
            this.lblParity.Text = Resources.Parzystość;
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Location = new Point(6, 56);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new Size(96, 21);
            this.cmbParity.TabIndex = 10;
            // 
            // lblBaud
            // 
            this.lblBaud.AutoSize = true;
            this.lblBaud.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.lblBaud.Location = new Point(3, 0);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Size = new Size(60, 13);
            this.lblBaud.TabIndex = 9;
            this.lblBaud.Text = Resources.Prędkość;
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Location = new Point(6, 16);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new Size(96, 21);
            this.cmbBaud.TabIndex = 8;
            // 
            // COMCfgUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblStopBits);
            this.Controls.Add(this.cmbStopBits);
            this.Controls.Add(this.lblDataBits);
            this.Controls.Add(this.cmbDataLength);
            this.Controls.Add(this.lblParity);
            this.Controls.Add(this.cmbParity);
            this.Controls.Add(this.lblBaud);
            this.Controls.Add(this.cmbBaud);
            this.Name = "COMCfgUC";
            this.Size = new Size(221, 83);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
