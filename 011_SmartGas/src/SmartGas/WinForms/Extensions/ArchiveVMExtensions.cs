using System;
using System.Data;
using System.IO;
using System.Text;
using SmartGas.WinForms.Client;

namespace SmartGas.WinForms.Extensions
{
    public static class ArchiveVMExtensions
    {
        /// <summary>
        /// The records read as the rows of their CSV report in the given mode, so the table shows
        /// what the export writes.
        /// </summary>
        public static DataTable ToDataTable(this ArchiveVM vm, ArchivesRaportMode mode)
        {
            var table = new DataTable();
            var ms = new MemoryStream();
            vm.GenerateRaport(ms, mode);
            ms.Position = 0;
            using (var reader = new StreamReader(ms, Encoding.UTF8))
            {
                foreach (var column in reader.ReadLine().Split(';'))
                    table.Columns.Add(column);
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    table.Rows.Add(line.Split(';'));
            }
            return table;
        }
    }
}
