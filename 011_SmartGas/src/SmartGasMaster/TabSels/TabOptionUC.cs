using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SmartGas;

namespace SmartGasMaster
{
    /// <summary>
    /// Base of the table option editors: one input per named property of the option (UInt16, UInt32,
    /// DateTime, TimeSpan in seconds), kept in step with the option both ways.
    /// </summary>
    public class TabOptionUC : UserControl
    {
        private readonly Dictionary<string, Control> inputs = new Dictionary<string, Control>();
        private bool refreshing;

        protected TableLayoutPanel table;

        public TableOption Option { get; private set; }

        protected TabOptionUC(TableOption option, params string[] propertyAndLabel)
        {
            Option = option;
            table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Controls.Add(table);
            for (int i = 0; i + 1 < propertyAndLabel.Length; i += 2)
                AddInput(propertyAndLabel[i], propertyAndLabel[i + 1]);
            Option.PropertyChanged += Option_PropertyChanged;
            RefreshInputs();
        }

        private void AddInput(string property, string label)
        {
            Type t = Option.GetType().GetProperty(property).PropertyType;
            Control input;
            if (t == typeof(DateTime))
            {
                var dtp = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Width = 160 };
                dtp.ValueChanged += (s, e) => Push(property, dtp.Value);
                input = dtp;
            }
            else
            {
                var nud = new NumericUpDown { Minimum = 0, Width = 120, Maximum = t == typeof(UInt16) ? UInt16.MaxValue : UInt32.MaxValue };
                nud.ValueChanged += (s, e) => Push(property, t == typeof(TimeSpan) ? (object)TimeSpan.FromSeconds((double)nud.Value) : Convert.ChangeType(nud.Value, t));
                input = nud;
            }
            input.Name = property;
            inputs[property] = input;
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(input);
        }

        private void Push(string property, object value)
        {
            if (refreshing)
                return;
            Option.GetType().GetProperty(property).SetValue(Option, value, null);
        }

        private void Option_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke((MethodInvoker)RefreshInputs);
            else
                RefreshInputs();
        }

        protected virtual void RefreshInputs()
        {
            refreshing = true;
            foreach (var item in inputs)
            {
                object val = Option.GetType().GetProperty(item.Key).GetValue(Option, null);
                if (item.Value is DateTimePicker)
                {
                    var dtp = (DateTimePicker)item.Value;
                    var dt = (DateTime)val;
                    dtp.Value = dt < dtp.MinDate ? dtp.MinDate : dt > dtp.MaxDate ? dtp.MaxDate : dt;
                }
                else
                {
                    ((NumericUpDown)item.Value).Value = val is TimeSpan ? (decimal)((TimeSpan)val).TotalSeconds : Convert.ToDecimal(val);
                }
            }
            refreshing = false;
        }
    }

    public class TabIdxUC : TabOptionUC
    {
        public TabIdxUC(TBL_ACC_IDX option) : base(option, "StartIdx", "Indeks początkowy", "StopIdx", "Indeks końcowy") { }
    }

    public class TabTimeUC : TabOptionUC
    {
        public TabTimeUC(TBL_ACC_TIME option) : base(option, "StartTime", "Czas początkowy", "StopTime", "Czas końcowy") { }
    }

    public class TabTimeBackUC : TabOptionUC
    {
        public TabTimeBackUC(TBL_ACC_TIME_BACK option) : base(option, "StopTime", "Czas końcowy", "RowCount", "Liczba wierszy") { }
    }

    public class TabTotalIdxUC : TabOptionUC
    {
        public TabTotalIdxUC(TBL_ACC_TOTAL_IDX option) : base(option, "StartIdx", "Indeks unikalny", "RowCount", "Liczba wierszy") { }
    }

    public class TabTimeBackRelUC : TabOptionUC
    {
        public TabTimeBackRelUC(TBL_ACC_TIME_BACK_REL_Response option) : base(option, "StartTime", "Czas początkowy", "StopTime", "Czas końcowy") { }
    }

    public class TabTimeBackRelRqstUC : TabOptionUC
    {
        public TabTimeBackRelRqstUC(TBL_ACC_TIME_BACK_REL_Request option) : base(option, "StartTime", "Początek wstecz [s]", "StopTime", "Koniec wstecz [s]") { }
    }

    /// <summary>
    /// Request for the column list: the option has no parameters.
    /// </summary>
    public class TabColsRqst : TabOptionUC
    {
        public TabColsRqst(TBL_ACC_COLS_INFO_REQEST option) : base(option)
        {
            table.Controls.Add(new Label { Text = "Zapytanie o listę kolumn (bez parametrów)", AutoSize = true });
        }
    }

    /// <summary>
    /// Columns typed as hexadecimal ids separated by spaces.
    /// </summary>
    public class TabColsSimple : TabOptionUC
    {
        private readonly TextBox txtCols = new TextBox { Width = 300 };

        public TabColsSimple(TBL_COLS option) : base(option)
        {
            table.Controls.Add(new Label { Text = "Kolumny (hex)", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(txtCols);
            txtCols.TextChanged += (s, e) =>
            {
                ushort v;
                var ids = txtCols.Text.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (ids.All(w => ushort.TryParse(w, System.Globalization.NumberStyles.HexNumber, null, out v)))
                    ((TBL_COLS)Option).Columns = ids.Select(w => ushort.Parse(w, System.Globalization.NumberStyles.HexNumber)).ToArray();
            };
            RefreshInputs();
        }

        protected override void RefreshInputs()
        {
            base.RefreshInputs();
            if (txtCols == null)
                return;
            string text = string.Join(" ", ((TBL_COLS)Option).Columns.Select(w => w.ToString("x3")));
            ushort v;
            var cur = txtCols.Text.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (!cur.All(w => ushort.TryParse(w, System.Globalization.NumberStyles.HexNumber, null, out v)) || string.Join(" ", cur.Select(w => ushort.Parse(w, System.Globalization.NumberStyles.HexNumber).ToString("x3"))) != text)
                txtCols.Text = text;
        }
    }

    /// <summary>
    /// Columns picked from the table's row definition (ColumnsAvailable).
    /// </summary>
    public class TabCols : TabOptionUC
    {
        private readonly CheckedListBox lstCols = new CheckedListBox { CheckOnClick = true, Height = 120, Width = 360 };
        private SmartGas.Objects.Obj[] columnsAvailable = new SmartGas.Objects.Obj[0];
        private bool filling;

        public TabCols(TBL_COLS option) : base(option)
        {
            table.Controls.Add(lstCols);
            lstCols.ItemCheck += (s, e) => { if (!filling) BeginInvoke((MethodInvoker)Push); };
        }

        public SmartGas.Objects.Obj[] ColumnsAvailable
        {
            get { return columnsAvailable; }
            set { columnsAvailable = value ?? new SmartGas.Objects.Obj[0]; RefreshInputs(); }
        }

        private void Push()
        {
            if (filling)
                return;
            ((TBL_COLS)Option).Columns = lstCols.CheckedItems.Cast<ColItem>().Select(w => w.Id).ToArray();
        }

        protected override void RefreshInputs()
        {
            base.RefreshInputs();
            if (lstCols == null)
                return;
            filling = true;
            var cols = ((TBL_COLS)Option).Columns;
            lstCols.Items.Clear();
            foreach (var col in columnsAvailable)
                lstCols.Items.Add(new ColItem(col.Id, col.Id.ToString("x3") + " " + col.Name), cols.Contains(col.Id));
            // Columns given that the definition does not hold are still listed.
            foreach (var id in cols.Where(w => !columnsAvailable.Any(c => c.Id == w)))
                lstCols.Items.Add(new ColItem(id, id.ToString("x3")), true);
            filling = false;
        }

        private class ColItem
        {
            public ColItem(ushort id, string text) { Id = id; Text = text; }
            public ushort Id { get; private set; }
            public string Text { get; private set; }
            public override string ToString() { return Text; }
        }
    }
}
