using System;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.SerialPort.Gm.DataDefinition;
using CTS04Config.Model;
using CTS04Config.NewConfiguration.ConfigControls;

namespace CTS04Config.Configuration.ConfigControls.Base
{
    /// <summary>
    /// Sześć zakresów danych (indeks/rejestr początkowy i ilość, najwyżej <c>maxCount</c>). Z definicją danych urządzenia
    /// przycisk "Wybór" otwiera listę pozycji do zaznaczenia (DataDefinitionBaseUC2). Gdy element trybu ma wartość 0
    /// (wyłączone), zakresy są nieaktywne.
    /// </summary>
    public class DataDefinitionConfigItemV2 : ConfigItemViewBase
    {
        public DataDefinitionConfigItemV2(BytesValueConfigItem<DataDefinition> model, IConfigItem mode, IDeviceDetector detector, byte profileNum,
            string startText, string countText, int maxCount, Func<DPHelper[]> definition = null)
            : base(model)
        {
            var grid = new TableLayoutPanel { ColumnCount = 2, RowCount = 7, AutoSize = true };
            grid.Controls.Add(new Label { Text = startText, AutoSize = true }, 0, 0);
            grid.Controls.Add(new Label { Text = countText, AutoSize = true }, 1, 0);
            var starts = new NumericUpDown[6];
            var counts = new NumericUpDown[6];
            bool busy = false;
            EventHandler changed = (s, e) =>
            {
                if (!busy)
                    model.Value = new DataDefinition(counts.Select(c => (byte)c.Value).ToArray(), starts.Select(c => (ushort)c.Value).ToArray());
            };
            for (int i = 0; i < 6; i++)
            {
                starts[i] = new NumericUpDown { Maximum = ushort.MaxValue, Width = 80 };
                counts[i] = new NumericUpDown { Maximum = maxCount, Width = 60 };
                starts[i].ValueChanged += changed;
                counts[i].ValueChanged += changed;
                grid.Controls.Add(starts[i], 0, i + 1);
                grid.Controls.Add(counts[i], 1, i + 1);
            }
            Action show = () =>
            {
                busy = true;
                for (int i = 0; i < 6; i++)
                {
                    starts[i].Value = model.Value.RangeIndex[i];
                    counts[i].Value = Math.Min(maxCount, (int)model.Value.RangeSize[i]);
                }
                busy = false;
            };
            show();
            model.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") show(); };
            Row.Controls.Add(grid);
            if (definition != null)
            {
                var btn = new Button { Text = Properties.Resources.Wybór, AutoSize = true };
                btn.Click += (s, e) =>
                {
                    var uc = new DataDefinitionBaseUC2(model, profileNum, definition, detector) { Dock = DockStyle.Fill };
                    using (var frm = new Form { Text = model.Name, Width = 640, Height = 480, StartPosition = FormStartPosition.CenterParent })
                    {
                        frm.Controls.Add(uc);
                        frm.ShowDialog(this);
                        uc.Destroy();
                    }
                };
                grid.Controls.Add(btn, 0, 7);
            }
            if (mode != null)
            {
                Action enable = () => grid.Enabled = mode.GetRawData().Any(b => b != 0);
                enable();
                mode.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") enable(); };
            }
        }
    }

    /// <summary>
    /// Tablica indeksów danych rozliczeniowych okresowych (DRO) do odczytu
    /// </summary>
    public class DROTableConfigItem2V : DataDefinitionConfigItemV2
    {
        public DROTableConfigItem2V(BytesValueConfigItem<DataDefinition> model, byte profileNum, IDeviceDetector detector, IConfigItem mode)
            : base(model, mode, detector, profileNum, Properties.Resources.IndeksPoczątkowy, Properties.Resources.Ilość, 10, null)
        {
        }
    }
}
