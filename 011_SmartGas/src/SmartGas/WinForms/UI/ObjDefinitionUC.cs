using System.Linq;
using System.Windows.Forms;
using SmartGas.Objects;

namespace SmartGas.WinForms.UI
{
    /// <summary>
    /// A definition object (a list of object ids, e.g. an archive row definition): one row per id
    /// with the name found in the object list.
    /// </summary>
    public class ObjDefinitionUC : UserControl
    {
        private readonly DataGridView dtg;

        public ObjDefinitionUC()
        {
            dtg = new DataGridView
            {
                Name = "dtg",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            dtg.Columns.Add("colId", "Id");
            dtg.Columns.Add("colName", "Nazwa");
            dtg.Columns.Add("colDesc", "Opis");
            Controls.Add(dtg);
        }

        public void Init(ObjDefinition definition, IStdObjList objSet, bool readOnly)
        {
            dtg.Rows.Clear();
            dtg.ReadOnly = readOnly;
            var all = objSet == null ? new Obj[0] : objSet.GetAllObj();
            foreach (var id in definition.Value ?? new ushort[0])
            {
                var obj = all.FirstOrDefault(o => o.Id == id);
                dtg.Rows.Add(id.ToString("x3"), obj == null ? "" : obj.Name, obj == null ? "" : obj.Description);
            }
        }
    }
}
