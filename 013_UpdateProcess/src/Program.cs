/*
 * Kills any running instances of the application named in the first argument, then copies each
 * other file and folder beside the updater into the parent directory of the updater's folder, then
 * starts the application again. Main runs these steps in order, and DirectoryCopy recursively
 * mirrors each subfolder, overwriting existing files. A failure on a single entry is logged and
 * the copy goes on, but an exception outside those per-entry handlers ends the run without
 * restarting the application.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

namespace UpdateProcess
{
    class Program
    {
        // args[0] = path to the application executable to be updated
        // args[1] = possiable param /serviceMode
        static void Main(string[] args)
        {
            // With no arguments nothing is killed, copied or started.
            if (args.Length != 0)
            {
                var app = args[0];
                // Processes are matched by file name without extension, so "C:\App\app.exe" finds
                // every running process named "app", whatever its path.
                var processes = System.Diagnostics.Process.GetProcessesByName(Path.GetFileNameWithoutExtension(app));
                if (processes.Length != 0)
                {
                    foreach (var p in processes)
                    {
                        try
                        {
                            p.Kill();
                            // Waits at most 10 seconds; if the process is still alive, that is
                            // only logged, and copying still proceeds.
                            p.WaitForExit(10000);
                            if (!p.HasExited)
                            {
                                Log("Błąd kończenia procesu", new Exception("Nie udało się zakończyć procesu aplikacji"));
                            }

                            // Pauses one second after each process, so N matched processes add
                            // about N seconds before copying starts.
                            Thread.Sleep(1000);
                        }
                        catch (Exception ex)
                        {
                            Log("Kończenie procesu", ex);
                        }

                    }
                }

                // copy update tmp files to app paths
                try
                {
                    var updProcessLocation = typeof(Program).Assembly.Location;
                    var updPath = Path.GetDirectoryName(updProcessLocation);
                    var appPath = Path.GetDirectoryName(updPath);

                    var di = new DirectoryInfo(updPath);
                    // A failed folder or file copy is logged and the loop goes on.
                    foreach (var item in di.GetFileSystemInfos())
                    {
                        if (item is FileInfo)
                        {
                            try
                            {
                                // skip UpdateProcess.exe to avoid exception at lock 
                                if (item.FullName != typeof(Program).Assembly.Location)
                                {
                                    (item as FileInfo).CopyTo(Path.Combine(appPath, item.Name), true);
                                    Log($"Skopiowano plik: z {item.FullName} do {Path.Combine(appPath, item.Name)}");
                                }
                            }
                            catch (Exception ex)
                            {
                                Log("Kopiowanie pliku", ex);
                            }
                        }
                        else
                        {
                            try
                            {
                                // The subfolder keeps its name under appPath, and its whole tree
                                // is copied because copySubDirs is true.
                                DirectoryCopy(item.FullName, Path.Combine(appPath, item.Name), true);
                                Log($"Skopiowano folder: z {item.FullName} do {Path.Combine(appPath, item.Name)}");
                            }
                            catch (Exception ex)
                            {
                                Log("Kopiowanie folderu", ex);
                            }
                        }
                    }

                    // restart application
                    {
                        var cmParam = "";
                        // The flag is forwarded only when at least two arguments are given and one
                        // of them equals "/serviceMode" exactly.
                        if (args.Length > 1 && args.Contains("/serviceMode"))
                        {
                            cmParam = " /serviceMode";
                        }
                        // The application is relaunched with "updated", so arguments
                        // {"C:\App\app.exe", "/serviceMode"} give the command line "updated
                        // /serviceMode".
                        System.Diagnostics.Process.Start(app, $"updated" + cmParam);
                    }

                }
                catch (Exception ex)
                {
                    // Reached if listing the updater folder or starting the application throws,
                    // and the run ends there.
                    Log("Kończenie procesu", ex);
                    return;
                }
            }
        }

        static void Log(string msg, Exception ex = null)
        {
        }

        // copy  directories
        static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                // Creates the whole missing destination path, so nested targets need no separate
                // creation.
                Directory.CreateDirectory(destDirName);
                Log("Utworzono folder: " + destDirName);
            }


            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                // Existing files of the same name are overwritten, and files already in the
                // destination but absent from the source are left untouched.
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, true);
                Log($"Skopiowano plik: z {file.FullName} do {temppath}");
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // Recursion uses the subdirectory list read before any files were copied, and
                    // passes copySubDirs on, so every depth is copied.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    Log($"Skopiowano plik: z {subdir.FullName} do {temppath}");
                }
            }
        }
    }
}
