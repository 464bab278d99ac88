using System;
using System.Diagnostics;
using System.IO;

namespace EvmeLix.WinForms.WinApi
{
    /// <summary>
    /// Pokazanie pliku w Eksploratorze.
    /// </summary>
    public static class ProcessHelpers
    {
        /// <summary>
        /// Otwiera folder pliku path z zaznaczonym plikiem. Bez shell32 (Mono) otwiera sam folder
        /// domyślnym programem systemu; gdy i tego nie ma, nic nie robi.
        /// </summary>
        public static void ShowInExplorer(string path)
        {
            var full = Path.GetFullPath(path);
            try
            {
                IntPtr pidl = NativeMethods.ILCreateFromPathW(full);
                if (pidl == IntPtr.Zero)
                    return;
                try
                {
                    NativeMethods.SHOpenFolderAndSelectItems(pidl, 0, IntPtr.Zero, 0);
                }
                finally
                {
                    NativeMethods.ILFree(pidl);
                }
            }
            catch (DllNotFoundException)
            {
                try
                {
                    Process.Start(new ProcessStartInfo(Path.GetDirectoryName(full)) { UseShellExecute = true });
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
