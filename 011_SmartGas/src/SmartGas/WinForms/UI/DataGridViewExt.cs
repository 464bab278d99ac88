/*
 * Adds an "Export to CSV" item to a grid's context menu and turns the grid's headers and cell
 * values into CSV text. Clicking the item asks for a path, builds the text with ExportToCSV,
 * writes it and opens the file's location via ProcessHelpers.ShowInExplorer.
 */
using EvmeLix.WinForms.WinApi;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SmartGas.WinForms.UI
{
    public static class DatagridViewExt
    {
        public static void AddExportCSVToContextMenu(this DataGridView dgv)
        {
            if (dgv.ContextMenuStrip == null)
            {
                // Creates a menu when the grid has none, so the item has a menu to join.
                dgv.ContextMenuStrip = new ContextMenuStrip();
            }

            var items = dgv.ContextMenuStrip.Items.Find("Export to CSV", true);

            if ((items == null) || (items.Length == 0))
            {
                dgv.ContextMenuStrip.Items.Add("Export to CSV", null, (s, e) =>
                {
                    var sfd = new SaveFileDialog();
                    sfd.Title = "Wskaż miejsce zapisu pliku";
                    sfd.FileName = "Export_" + DateTime.Now.ToString("yyMMdd_hhmmss") + ".csv";
                    sfd.Filter = "Pliki csv|*.csv";

                    // Cancelling the dialog exports and writes nothing.
                    if (sfd.ShowDialog(dgv) == DialogResult.OK)
                    {
                        var csv = ExportToCSV(dgv);
                        File.WriteAllText(sfd.FileName, csv, Encoding.Default);
                        ProcessHelpers.ShowInExplorer(sfd.FileName);
                    }
                });
            }
        }

        public static string ExportToCSV(this DataGridView dgv, string delimiter = ";")
        {
            var sb = new StringBuilder();

            var headers = dgv.Columns.Cast<DataGridViewColumn>();
            // The first line holds every column's header text, in collection order.
            sb.AppendLine(string.Join(delimiter, headers.Select(column => Quote(column.HeaderText)).ToArray()));

            foreach (DataGridViewRow row in dgv.Rows)
            {
                var cells = row.Cells.Cast<DataGridViewCell>();
                // Each row gives one line; Quote turns a null cell value into an empty quoted
                // field.
                sb.AppendLine(string.Join(delimiter, cells.Select(cell => Quote(cell.Value)).ToArray()));
            }

            return sb.ToString();
        }

        private static string Quote(object value)
        {
            // Wraps the value in double quotes and doubles inner ones, so He said "hi" becomes "He
            // said ""hi""", keeping delimiters inside a value.
            return "\"" + Convert.ToString(value).Replace("\"", "\"\"") + "\"";
        }
    }
}
