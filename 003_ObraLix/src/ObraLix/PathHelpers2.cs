/*
 * File-system helpers: one picks a file name that is not yet taken, and the other checks whether a
 * directory accepts new files.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace ObraLix
{
    public static class PathHelpers2
    {
        /// <summary>
        /// An existing path gets a numeric suffix tried from 1 upward. If report.csv and
        /// report_1.csv both exist, the result is report_2.csv. A path that is free comes back
        /// unchanged.
        /// </summary>
        public static string GetAvailableFilePath(string fPath)
        {
            // Jeżeli taki plik już istnieje to szukam nazwy dopóki nie znajdę nieistniejącego pliku
            if (File.Exists(fPath))
            {
                string folderName = Path.GetDirectoryName(fPath);
                string fileNameBase = Path.GetFileNameWithoutExtension(fPath);
                string fileExt = Path.GetExtension(fPath);
                int i = 1;
                string fileName;
                do 
                {
                    fileName = Path.Combine(folderName, String.Format("{0}_{1}{2}", fileNameBase, i, fileExt));
                    i++;
                } 
                while (File.Exists(fileName));

                return fileName;
            }
            return fPath;
        }


        public static bool IsDirectoryWritable(string dirPath, bool throwIfFails = false)
        {
            try
            {
                // Creates a randomly named file with a one-byte buffer and DeleteOnClose, so
                // disposing it removes the file. Any failure returns false, or rethrows with its
                // stack when throwIfFails is set.
                using (var fs = File.Create(
                    Path.Combine(dirPath, Path.GetRandomFileName()),
                    1,
                    FileOptions.DeleteOnClose))
                { }
                return true;
            }
            catch
            {
                if (throwIfFails)
                    throw;
                else
                    return false;
            }
        }
    }
}
