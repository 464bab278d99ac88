using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Embedded.Tests.UpdateProcessTests
{
    public class UpdateProcessTests
    {
        [Fact]
        public void Update_CopiesFilesAndFoldersAndRestartsApplication()
        {
            var app = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
            var upd = Path.Combine(app, "update");
            Directory.CreateDirectory(Path.Combine(upd, "lang"));
            File.WriteAllText(Path.Combine(app, "data.txt"), "old");
            File.WriteAllText(Path.Combine(app, "keep.txt"), "keep");
            File.WriteAllText(Path.Combine(upd, "data.txt"), "new");
            File.WriteAllText(Path.Combine(upd, "lang", "pl.txt"), "pl");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateProcess.exe"), Path.Combine(upd, "UpdateProcess.exe"));
            // The application to restart: a script that records the arguments it was started with.
            var appExe = Path.Combine(app, "App.exe");
            File.WriteAllText(appExe, "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/args.txt\"\n");
            Process.Start("chmod", "+x " + appExe).WaitForExit();

            var psi = new ProcessStartInfo("mono", $"\"{Path.Combine(upd, "UpdateProcess.exe")}\" \"{appExe}\" /serviceMode") { UseShellExecute = false };
            using (var p = Process.Start(psi)) Assert.True(p.WaitForExit(30000));

            var args = Path.Combine(app, "args.txt");
            for (int i = 0; i < 50 && !File.Exists(args); i++) Thread.Sleep(100);
            Assert.Equal("new", File.ReadAllText(Path.Combine(app, "data.txt")));
            Assert.Equal("keep", File.ReadAllText(Path.Combine(app, "keep.txt")));
            Assert.Equal("pl", File.ReadAllText(Path.Combine(app, "lang", "pl.txt")));
            Assert.False(File.Exists(Path.Combine(app, "UpdateProcess.exe")));
            Assert.Equal("updated /serviceMode", File.ReadAllText(args).Trim());
            Directory.Delete(app, true);
        }
    }
}
