using System.Drawing;
using System.Windows.Forms;
using SmartGas.Objects;

namespace SmartGas.WinForms.UI
{
    /// <summary>
    /// Objects as rows of a virtual grid: id, name, value (editable where the object can be
    /// written), unit and the result of the last operation. The owner may add its own columns and
    /// serve them through the grid's events.
    /// </summary>
    public class ObjectTablePresentation : UserControl
    {
        private readonly DataGridView dtg;
        private readonly DataGridViewTextBoxColumn colId, colName, colValue, colUnit, colState;
        private Obj[] objs = new Obj[0];

        public ObjectTablePresentation()
        {
            dtg = new DataGridView
            {
                Name = "dtg",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                VirtualMode = true
            };
            dtg.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;
            colId = new DataGridViewTextBoxColumn { HeaderText = "Id", Width = 40, ReadOnly = true };
            colName = new DataGridViewTextBoxColumn { HeaderText = "Nazwa", Width = 300, ReadOnly = true };
            colValue = new DataGridViewTextBoxColumn { HeaderText = "Wartość", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            colUnit = new DataGridViewTextBoxColumn { HeaderText = "Jednostka", Width = 70, ReadOnly = true };
            colState = new DataGridViewTextBoxColumn { HeaderText = "Stan", Width = 150, ReadOnly = true };
            dtg.Columns.AddRange(new DataGridViewColumn[] { colId, colName, colValue, colUnit, colState });
            dtg.CellValueNeeded += Dtg_CellValueNeeded;
            dtg.CellValuePushed += Dtg_CellValuePushed;
            Controls.Add(dtg);
        }

        public DataGridView GetDataGridView()
        {
            return dtg;
        }

        public void AddSpecialColumn(DataGridViewColumn column, int index)
        {
            dtg.Columns.Insert(index, column);
        }

        public void Initialize(Obj[] objects, SmartGasBase sg)
        {
            objs = objects ?? new Obj[0];
            dtg.RowCount = objs.Length;
            for (int i = 0; i < objs.Length; i++)
                dtg.Rows[i].Cells[colValue.Index].ReadOnly = !objs[i].CanWrite;
            dtg.Invalidate();
        }

        private void Dtg_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= objs.Length)
                return;
            var obj = objs[e.RowIndex];
            if (e.ColumnIndex == colId.Index)
                e.Value = obj.Id.ToString("x3");
            else if (e.ColumnIndex == colName.Index)
                e.Value = obj.Name;
            else if (e.ColumnIndex == colValue.Index)
                e.Value = obj.ValueStr;
            else if (e.ColumnIndex == colUnit.Index)
                e.Value = obj.Unit;
            else if (e.ColumnIndex == colState.Index)
                e.Value = obj.LastOperation.ToString();
        }

        private void Dtg_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= objs.Length || e.ColumnIndex != colValue.Index)
                return;
            try
            {
                objs[e.RowIndex].ValueStr = e.Value == null ? "" : e.Value.ToString();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message, Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
