using System;
using System.Drawing;
using System.Windows.Forms;
using SmartGas.Objects;

namespace SmartGas.WinForms.HelpersUC.Others
{
    /// <summary>
    /// Wyniki wykonania: jedna etykieta na obiekt odpowiedzi. Kliknięcie odnośnika zaznacza wiersz
    /// obiektu w podanej tabeli (kolumna 0 zawiera Id szesnastkowo, jak "x3").
    /// </summary>
    public class StatusWithLink : FlowLayoutPanel
    {
        private DataGridView dataGridView;

        public StatusWithLink()
        {
            AutoScroll = true;
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
        }

        public void SetDataGridView(DataGridView dtg)
        {
            dataGridView = dtg;
        }

        public void Clear()
        {
            foreach (Control c in Controls)
                c.Dispose();
            Controls.Clear();
        }

        public void AddLabel(string text)
        {
            Controls.Add(new Label { Text = text, AutoSize = true, ForeColor = Color.Red });
        }

        public void AddActionLabel(IObjBase obj)
        {
            if (obj == null)
                return;
            var error = obj as IObjError;
            string state = error != null ? error.Error.ToString() : ObjErrorCode.OBJD_OK.ToString();
            var link = new LinkLabel
            {
                AutoSize = true,
                Text = string.Format("{0} {1}: {2}", obj.Header.IsGet ? "GET" : "PUT", obj.Header.Id.ToString("x3"), state),
                Tag = obj.Header.Id,
                LinkColor = error != null ? Color.Red : Color.Green
            };
            link.LinkClicked += Link_LinkClicked;
            Controls.Add(link);
        }

        private void Link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (dataGridView == null)
                return;
            string id = ((ushort)((Control)sender).Tag).ToString("x3");
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (id.Equals(row.Cells[0].Value as string))
                {
                    row.Selected = true;
                    dataGridView.FirstDisplayedScrollingRowIndex = row.Index;
                    return;
                }
            }
        }
    }
}
