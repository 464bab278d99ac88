using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;
using CTS04Config.Model;
using CTS04Config.Model.v14;

namespace CTS04Config.Configuration.ConfigControls.Base
{
    /// <summary>
    /// Kontrolka elementu konfiguracji: kontrolki edycji w jednym wierszu
    /// </summary>
    public class ConfigItemViewBase : UserControl, IConfigItemView
    {
        protected readonly FlowLayoutPanel Row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true, AutoSize = true };

        protected ConfigItemViewBase(IConfigItem config)
        {
            Config = config;
            AutoSize = true;
            Controls.Add(Row);
        }

        public IConfigItem Config { get; private set; }

        protected static Label Unit(string text) { return new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 0) }; }
    }

    /// <summary>
    /// Wybór wartości z listy (ValueName); opis wybranej wartości w podpowiedzi
    /// </summary>
    public class CmbConfigItemView<T> : ConfigItemViewBase
    {
        public CmbConfigItemView(BytesValueConfigItem<T> model, ValueName<T>[] values, string unit = "", int width = 196)
            : base(model)
        {
            var cmb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = width };
            var tip = new ToolTip();
            cmb.Items.AddRange(values);
            Action show = () =>
            {
                cmb.SelectedItem = values.FirstOrDefault(v => EqualityComparer<T>.Default.Equals(v.Value, model.Value));
                tip.SetToolTip(cmb, cmb.SelectedItem != null ? ((ValueName<T>)cmb.SelectedItem).Description : null);
            };
            show();
            cmb.SelectionChangeCommitted += (s, e) => model.Value = ((ValueName<T>)cmb.SelectedItem).Value;
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") show(); };
            Row.Controls.Add(cmb);
            if (!string.IsNullOrEmpty(unit)) Row.Controls.Add(Unit(unit));
        }
    }

    /// <summary>
    /// Wybór APN: nazwa pozycji pokazuje bieżącą wartość elementu APN
    /// </summary>
    public class ValueNameAPNCfg : ValueName<APNSelection>
    {
        readonly BytesValueConfigItem<string> apn;

        public ValueNameAPNCfg(BytesValueConfigItem<string> apn, APNSelection value, string name)
            : base(name, value, "")
        {
            this.apn = apn;
        }

        public override string ToString() { return Name + " (" + apn.Value + ")"; }
    }

    /// <summary>
    /// Wartość liczbowa w zakresie [min, max]
    /// </summary>
    public class ValueNumConfigItemV<T> : ConfigItemViewBase
    {
        public ValueNumConfigItemV(BytesValueConfigItem<T> model, string unit, decimal min, decimal max, string description = "")
            : base(model)
        {
            var num = new NumericUpDown { Minimum = min, Maximum = max, Width = 100 };
            bool busy = false;
            Action show = () =>
            {
                busy = true;
                num.Value = Math.Min(max, Math.Max(min, Convert.ToDecimal(model.Value)));
                busy = false;
            };
            show();
            num.ValueChanged += (s, e) => { if (!busy) model.Value = (T)Convert.ChangeType(num.Value, typeof(T)); };
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") show(); };
            new ToolTip().SetToolTip(num, description);
            Row.Controls.Add(num);
            if (!string.IsNullOrEmpty(unit)) Row.Controls.Add(Unit(unit));
        }
    }

    /// <summary>
    /// Wartość tak/nie
    /// </summary>
    public class BoolConfigItemV : ConfigItemViewBase
    {
        public BoolConfigItemV(BytesValueConfigItem<bool> model, string text)
            : base(model)
        {
            var chck = new CheckBox { Text = text, AutoSize = true, Checked = model.Value };
            chck.CheckedChanged += (s, e) => model.Value = chck.Checked;
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") chck.Checked = model.Value; };
            Row.Controls.Add(chck);
        }
    }

    /// <summary>
    /// Zapis definicji danych bieżących profilu do tablicy KWDB podłączonego urządzenia przed odczytem (wersja 13)
    /// </summary>
    public class KWDBConfigItemV : BoolConfigItemV
    {
        public KWDBConfigItemV(BytesValueConfigItem<bool> model) : base(model, "Zapisuj definicję danych bieżących do tablicy KWDB") { }
    }

    /// <summary>
    /// Wartość tylko do odczytu
    /// </summary>
    public class ConfigItemROV<T> : ConfigItemViewBase
    {
        public ConfigItemROV(BytesValueConfigItem<T> model, int width)
            : base(model)
        {
            var txt = new TextBox { ReadOnly = true, Width = width, Text = model.ValueDesc };
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") txt.Text = model.ValueDesc; };
            Row.Controls.Add(txt);
        }
    }

    /// <summary>
    /// Kod PIN: tylko cyfry, najwyżej <c>length</c> znaków, ukryty
    /// </summary>
    public class PinConfigItemV : ConfigItemViewBase
    {
        public PinConfigItemV(BytesValueConfigItem<string> model, int length = 4)
            : base(model)
        {
            var txt = new TextBox { MaxLength = length, Width = 80, UseSystemPasswordChar = true, Text = model.Value };
            txt.KeyPress += (s, e) => e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            txt.TextChanged += (s, e) => { if (model.Value != txt.Text) model.Value = txt.Text; };
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "Value" && txt.Text != model.Value) txt.Text = model.Value; };
            Row.Controls.Add(txt);
        }
    }

    /// <summary>
    /// Flagi: jedno pole wyboru na każdą wartość; wartość elementu to suma zaznaczonych
    /// </summary>
    public class Flags2UC<T> : ConfigItemViewBase
    {
        protected readonly List<CheckBox> Boxes = new List<CheckBox>();

        public Flags2UC(BytesValueConfigItem<T> model, ValueName<T>[] values)
            : base(model)
        {
            var tip = new ToolTip();
            bool busy = false;
            foreach (var v in values)
            {
                var chck = new CheckBox { Text = v.Name, AutoSize = true, Tag = Convert.ToUInt64(v.Value) };
                tip.SetToolTip(chck, v.Description);
                chck.CheckedChanged += (s, e) =>
                {
                    if (busy) return;
                    ulong sum = Boxes.Where(b => b.Checked).Aggregate(0UL, (a, b) => a | (ulong)b.Tag);
                    model.Value = (T)Enum.ToObject(typeof(T), sum);
                };
                Boxes.Add(chck);
                Row.Controls.Add(chck);
            }
            Action show = () =>
            {
                busy = true;
                ulong val = Convert.ToUInt64(model.Value);
                foreach (var b in Boxes) b.Checked = (val & (ulong)b.Tag) == (ulong)b.Tag && (ulong)b.Tag != 0;
                busy = false;
            };
            show();
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") show(); };
        }
    }

    /// <summary>
    /// Flagi (widok wersji 14, jak Flags2UC)
    /// </summary>
    public class FlagsUC<T> : Flags2UC<T>
    {
        public FlagsUC(BytesValueConfigItem<T> model, ValueName<T>[] values) : base(model, values) { }
    }

    /// <summary>
    /// Flagi numerów SMS: przy każdej fladze bieżący numer z konfiguracji urządzenia
    /// </summary>
    public class SMSNumFlagsUC<T> : Flags2UC<T>
    {
        public SMSNumFlagsUC(BytesValueConfigItem<T> model, ValueName<T>[] values, BytesValueConfigItem<string>[] numbers)
            : base(model, values)
        {
            for (int i = 0; i < Boxes.Count && i < numbers.Length; i++)
            {
                var chck = Boxes[i];
                var num = numbers[i];
                string name = values[i].Name;
                Action show = () => chck.Text = name + " (" + num.Value + ")";
                show();
                num.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") show(); };
            }
        }
    }

    /// <summary>
    /// Czas GazModem (data i godzina) w podanym formacie
    /// </summary>
    public class GMTimeConfigItemV : ConfigItemViewBase
    {
        public GMTimeConfigItemV(BytesValueConfigItem<DateTime> model, string format)
            : base(model)
        {
            var dtp = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = format, Width = 160 };
            bool busy = false;
            Action show = () => { busy = true; if (model.Value >= dtp.MinDate && model.Value <= dtp.MaxDate) dtp.Value = model.Value; busy = false; };
            show();
            dtp.ValueChanged += (s, e) => { if (!busy) model.Value = dtp.Value; };
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") show(); };
            Row.Controls.Add(dtp);
        }
    }

    /// <summary>
    /// Adres GazModem podłączonego urządzenia
    /// </summary>
    public class GMAddressConfigItemV : ValueNumConfigItemV<ushort>
    {
        public GMAddressConfigItemV(BytesValueConfigItem<ushort> model)
            : base(model, "", 0, ushort.MaxValue, "")
        {
        }
    }
}

namespace CTS04Config.Configuration.ConfigControls.Base
{
    /// <summary>
    /// Flagi aktywnych kanałów profilu: trzy numery CSD (SMS), trzy adresy TCP i trzy UDP z konfiguracji urządzenia.
    /// Flaga jest aktywna, gdy jej rodzaj kanału (CSD/TCP/UDP) jest włączony w kanałach komunikacji profilu.
    /// </summary>
    public class ChannelsAddressesFlagsUC<T> : Flags2UC<T>
    {
        public ChannelsAddressesFlagsUC(BytesValueConfigItem<T> model, ValueName<T>[] values, BytesValueConfigItem<Model.v14.CommChannel> channel,
            BytesValueConfigItem<string>[] smsNumbers, BytesValueConfigItem<string>[] ipAddresses, BytesValueConfigItem<ushort>[] ports)
            : base(model, values)
        {
            var kinds = new[] { Model.v14.CommChannel.CSD, Model.v14.CommChannel.TCP, Model.v14.CommChannel.UDP };
            Action show = () =>
            {
                for (int i = 0; i < Boxes.Count && i < 9; i++)
                {
                    int n = i % 3;
                    Boxes[i].Text = values[i].Name + " (" + (i < 3 ? smsNumbers[n].Value : ipAddresses[n].Value + ":" + ports[n].Value) + ")";
                    Boxes[i].Enabled = (channel.Value & kinds[i / 3]) != 0;
                }
            };
            show();
            foreach (var item in smsNumbers.Cast<IConfigItem>().Concat(ipAddresses).Concat(ports).Concat(new IConfigItem[] { channel }))
                item.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") show(); };
        }
    }
}
