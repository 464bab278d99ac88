using System;
using System.Runtime.InteropServices;

namespace EvmeLix.WinForms.WinApi
{
    /// <summary>
    /// Shell32 imports for opening a folder in Explorer with items selected. Build PIDLs with
    /// ILCreateFromPathW, pass them to SHOpenFolderAndSelectItems, then free every non-zero PIDL
    /// with ILFree, even when the call fails, or the memory leaks. A zero PIDL means the path could
    /// not be resolved. The W name with ExactSpelling binds the Unicode export directly.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        ///  Frees an allocated ITEMIDLIST structure from the provided pidlList.
        /// </summary>
        /// <param name="pidlList">A pointer to an ITEMIDLIST structure from which the memory is free.</param>
        [DllImport

            (

            "shell32.dll",
            ExactSpelling = true
            )]
        public static extern void ILFree(IntPtr pidlList);

        /// <summary>
        ///  Creates an ITEMIDLIST structure from the provided path, using
        ///  Unicode. Use ILFree to free this object.
        /// </summary>
        /// <param name="pszPath">Unicode path to make into a PIDL.</param>
        /// <returns>IntPtr to a valid ITEMIDLIST object or IntPtr.Zero on failure.</returns>
        [DllImport

            ("shell32.dll",
            ExactSpelling = true,
            CharSet = CharSet.Unicode
            )]
        public static extern IntPtr ILCreateFromPathW(string pszPath);

        /// <summary>
        ///  Opens a top level folder and possibly selects the items
        ///  contained within it.
        /// </summary>
        /// <param name="pidlList">IntPtr to a valid ITEMIDLIST.</param>
        /// <param name="cild">The number of children PIDLS in the children parameter.</param>
        /// <param name="children">IntPtr to an array of child PIDLs relative to the pidlList object.</param>
        /// <param name="dwFlags">Reserved.</param>
        /// <returns>0 = S_OK</returns>
        [DllImport

            (

            "shell32.dll",
            ExactSpelling = true
            )]
        public static extern int SHOpenFolderAndSelectItems(IntPtr pidlList,
            uint cild, IntPtr children, uint dwFlags);
    }
}
