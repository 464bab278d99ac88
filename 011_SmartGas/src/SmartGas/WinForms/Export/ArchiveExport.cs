using System;
using System.IO;
using System.Windows.Forms;

namespace SmartGas.WinForms.Export
{
    /// <summary>
    /// Writes an archive export to a file.
    /// </summary>
    public static class ArchiveExport
    {
        /// <summary>
        /// The file the user picks to save into, or null when the dialog is cancelled.
        /// </summary>
        public static string AskPath(IWin32Window owner, string filter, string fileName)
        {
            using (var dlg = new SaveFileDialog { Filter = filter, FileName = fileName })
                return dlg.ShowDialog(owner) == DialogResult.OK ? dlg.FileName : null;
        }

        public static void Save(string path, Action<Stream> write)
        {
            using (var fs = File.Create(path))
                write(fs);
        }
    }
}
