using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using NLog;

namespace EvmeLix
{
    public static class ZipHelpers
    {
        /// <summary>
        /// Decompress zip file
        /// </summary>
        /// <param name="InputPathOfZipFile">Path of the file to decompress ex. c:/downloads/good.zip</param>
        /// <param name="baseDirectory">Base directory to decompress files</param>
        public static bool DecompressZipFile(string InputPathOfZipFile, string baseDirectory = null)
        {
            bool returnStatus = true;

            try
            {
                if (File.Exists(InputPathOfZipFile))
                {
                    if (String.IsNullOrEmpty(baseDirectory))
                    {
                        baseDirectory = Path.GetDirectoryName(InputPathOfZipFile);
                    }

                    using (var strmInStream = new ZipInputStream(File.OpenRead(InputPathOfZipFile)))
                    {
                        ZipEntry theEntry;

                        while ((theEntry = strmInStream.GetNextEntry()) != null)
                        {
                            // Entries whose full path resolves outside baseDirectory, such as
                            // "..\x", are skipped and logged.
                            if (!IsInsideDirectory(baseDirectory, Path.Combine(baseDirectory, theEntry.Name)))
                            {
                                logger.Warn(@"Skipped zip entry outside base directory: " + theEntry.Name);
                                continue;
                            }

                            if (theEntry.IsFile)
                            {
                                if (theEntry.Name != String.Empty)
                                {
                                    string fileName = Path.Combine(baseDirectory, theEntry.Name);

                                    // Existing files are never overwritten, and the entry's data
                                    // is simply skipped.
                                    if (!File.Exists(fileName))
                                    {

                                        // This assumes that the entry's parent directory already
                                        // exists, either because a directory entry created it
                                        // earlier or because the file lives at the root.
                                        using (var strmOutStream = File.Create(fileName))
                                        {
                                            int size = 2048;
                                            var data = new byte[2048];

                                            while (true)
                                            {
                                                size = strmInStream.Read(data, 0, data.Length);
                                                if (size > 0)
                                                {
                                                    strmOutStream.Write(data, 0, size);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }

                                            strmOutStream.Close();
                                        }
                                    }
                                }
                            }
                            else if (theEntry.IsDirectory)
                            {

                                string directoryName = Path.Combine(baseDirectory, theEntry.Name);

                                if (!Directory.Exists(directoryName))
                                {
                                    Directory.CreateDirectory(directoryName);
                                }
                            }
                        }
                        strmInStream.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                returnStatus = false;
            }

            return returnStatus;
        }

        /// <summary>
        /// Decompress zip file
        /// </summary>
        /// <param name="InputPathOfZipFile">Path of the file to decompress ex. c:/program files x86/app/good.zip</param>
        public static bool DecompressApp(string InputPathOfZipFile)
        {
            bool returnStatus = true;

            try
            {
                if (File.Exists(InputPathOfZipFile))
                {
                    string baseDirectory = Path.GetDirectoryName(InputPathOfZipFile);

                    using (var strmInStream = new ZipInputStream(File.OpenRead(InputPathOfZipFile)))
                    {
                        ZipEntry theEntry;

                        while ((theEntry = strmInStream.GetNextEntry()) != null)
                        {
                            if (!IsInsideDirectory(baseDirectory, Path.Combine(baseDirectory, theEntry.Name)))
                            {
                                logger.Warn(@"Skipped zip entry outside base directory: " + theEntry.Name);
                                continue;
                            }

                            if (theEntry.IsFile)
                            {
                                if (theEntry.Name != String.Empty)
                                {
                                    string fileName = Path.Combine(baseDirectory, theEntry.Name);

                                    if (!File.Exists(fileName))
                                    {

                                        using (var strmOutStream = File.Create(fileName))
                                        {
                                            int size = 2048;
                                            var data = new byte[2048];

                                            while (true)
                                            {
                                                size = strmInStream.Read(data, 0, data.Length);
                                                if (size > 0)
                                                {
                                                    strmOutStream.Write(data, 0, size);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }

                                            strmOutStream.Close();
                                        }
                                    }
                                }
                            }
                            else if (theEntry.IsDirectory)
                            {

                                string directoryName = Path.Combine(baseDirectory, theEntry.Name);

                                if (!Directory.Exists(directoryName))
                                {
                                    Directory.CreateDirectory(directoryName);
                                }
                            }
                        }
                        strmInStream.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                returnStatus = false;
            }

            return returnStatus;
        }

        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            // The separator is appended so that a sibling such as "C:\app2" does not match the
            // base "C:\app". The comparison ignores case, as Windows paths do.
            string basePath = Path.GetFullPath(baseDirectory + Path.DirectorySeparatorChar);
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
