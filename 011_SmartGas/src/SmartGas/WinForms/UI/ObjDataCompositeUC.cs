using System.Windows.Forms;
using SmartGas.Layers.Objects.StdList.Helpers;
using SmartGas.Objects;

namespace SmartGas.WinForms.UI
{
    /// <summary>
    /// A composite object (a structure of objects): one row per part with its value, unit and the
    /// description the description service gives for it.
    /// </summary>
    public class ObjDataCompositeUC : UserControl
    {
        private readonly DataGridView dtg;

        public ObjDataCompositeUC(IObjDataComposite composite, IObjDescriptionService descService)
        {
            dtg = new DataGridView
            {
                Name = "dtg",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                ReadOnly = true,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            dtg.Columns.Add("colId", "Id");
            dtg.Columns.Add("colName", "Nazwa");
            dtg.Columns.Add("colValue", "Wartość");
            dtg.Columns.Add("colUnit", "Jednostka");
            dtg.Columns.Add("colDesc", "Opis");
            Controls.Add(dtg);
            var parts = composite.Value ?? new Obj[0];
            foreach (var part in parts)
            {
                if (part == null)
                    continue;
                dtg.Rows.Add(part.Id.ToString("x3"), part.Name, part.ValueStr, part.Unit, descService == null ? null : descService.GetDescription(part, parts));
            }
        }
    }
}
