using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using CTS04Config;
using CTS04Config.Firmware;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using Emulator = CTS04Emulator.CTS04Emulator;

namespace Embedded.Tests.CTS04Tests
{
    /// <summary>
    /// Firmware packages: upgrade of the emulator, refusals, the folder update check, and the
    /// FTP package for several devices.
    /// </summary>
    public class CTS04FirmwareTests : IDisposable
    {
        const string Password = "FIRMWARE_PACKAGE_PASSWORD";
        readonly string dir = Path.Combine(Path.GetTempPath(), "cts04fw-" + Guid.NewGuid().ToString("N"));

        public CTS04FirmwareTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// A firmware package: a flash image from address 0 with the version at 0x8000, zipped
        /// with the program's package password.
        /// </summary>
        string Package(string name, string version, int appBytes = 3000)
        {
            var image = new byte[CTS04DeviceHelper.VersionOffset + appBytes];
            new Random(1).NextBytes(image);
            Array.Clear(image, CTS04DeviceHelper.VersionOffset, 16);
            Encoding.ASCII.GetBytes(version).CopyTo(image, CTS04DeviceHelper.VersionOffset);
            var path = Path.Combine(dir, name);
            using (var zip = new ZipOutputStream(File.Create(path)) { Password = Password })
            {
                zip.PutNextEntry(new ZipEntry("cts04.bin"));
                zip.Write(image, 0, image.Length);
            }
            return path;
        }

        static Stream Entry(string path, out ZipFile zip)
        {
            zip = new ZipFile(path) { Password = Password };
            return zip.GetInputStream(0);
        }

        [Fact]
        public void Upgrade_SendsThePagesAndTheDeviceRestartsWithTheNewVersion_ABadImageIsRefused()
        {
            var emu = new Emulator(0);
            emu.Start();
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            try
            {
                var dev = Form1.CreateDevice(comm, 0, "", 1000);
                Assert.True(comm.Open());
                Assert.True(dev.Login(CTS04AuthMode.Owner, "2222"));
                var download = new FirmwareDownload(dev, new MemoryPageCreator(), 980, 0x8000, 0x26E00, 0xA1);
                string asked = null; Exception error = null; bool sent = false; int last = 0;
                ZipFile zip;
                using (var s = Entry(Package("fw.bin", "2.3.4"), out zip))
                    download.SendFirmware(s, v => { asked = v; return true; }, (ex, ok) => { error = ex; sent = ok; }, (t, p) => last = p, null, true);
                zip.Close();
                Assert.Null(error);
                Assert.True(sent);
                Assert.Equal("2.3.4", asked);
                Assert.Equal(100, last);
                Assert.Equal("2.3.4", dev.GetInfoTab().FirmwareVer);

                // An image without a version is refused before anything is sent.
                var count = emu.Commands.Count;
                download.SendFirmware(new MemoryStream(new byte[0x9000]), v => true, (ex, ok) => { error = ex; sent = ok; }, null, null, true);
                Assert.NotNull(error);
                Assert.False(sent);
                Assert.Equal(count, emu.Commands.Count);
            }
            finally
            {
                comm.Close();
                emu.Stop();
            }
        }

        [Fact]
        public void PackageFrames_RunOnTheDevice_ADamagedPageIsRefusedAtTheEnd()
        {
            var emu = new Emulator(0);
            emu.Start();
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            try
            {
                var dev = Form1.CreateDevice(comm, 0, "", 1000);
                Assert.True(comm.Open());
                Assert.True(dev.Login(CTS04AuthMode.Owner, "2222"));
                var package = new CTS04Ftp().PreapareFirmwareFile(Package("fw.bin", "3.0.0"), Password);
                var frames = GazModemHelpers.GetFramesWrapped(package, new GazModemProtocolSettings(), uint.MaxValue).Select(w => w.Frame).ToArray();
                Assert.Equal((byte)CTS04SubCodes.ClearFlashForNewFirmware, frames.First().Data[0]);
                Assert.Equal((byte)CTS04SubCodes.ExecuteFirmwareUpgrade, frames.Last().Data[0]);
                Assert.Equal(package, CTS04DeviceHelper.GetAllFirmware(package));
                Assert.Null(CTS04DeviceHelper.GetAllCfg(package));

                // One byte of a page changed on the way: the CRC does not match and the device
                // keeps its firmware.
                var page = frames[1].Data.Skip(1).ToArray();
                page[10] ^= 0xFF;
                frames[1] = CTS04FrameFactory.CreateFrame(0, 108, (byte)CTS04SubCodes.FlashUpgrade, page);
                var answers = frames.Select(f => dev.DataProtocol.Send(f, true)).ToArray();
                Assert.All(answers.Take(answers.Length - 1), a => Assert.Equal(236, a.Code));
                Assert.Equal(127, answers.Last().Code);
                Assert.Equal("1.16.0", dev.GetInfoTab().FirmwareVer);

                foreach (var f in GazModemHelpers.GetFramesWrapped(package, new GazModemProtocolSettings(), uint.MaxValue))
                    Assert.Equal(236, dev.DataProtocol.Send(f.Frame, true).Code);
                Assert.Equal("3.0.0", dev.GetInfoTab().FirmwareVer);
            }
            finally
            {
                comm.Close();
                emu.Stop();
            }
        }

        [Fact]
        public void FolderCheck_FindsTheNewestPackageAndFetchesNewerOnes()
        {
            Package("a.BIN", "1.9.0");
            var path = Package("b.BIN", "1.10.2");
            File.WriteAllText(Path.Combine(dir, "c.BIN"), "not a package");
            var updates = Path.Combine(dir, "upd");
            Directory.CreateDirectory(updates);
            File.Move(Package("d.BIN", "2.0.0"), Path.Combine(updates, "d.BIN"));
            File.Move(Package("e.BIN", "1.0.0"), Path.Combine(updates, "e.BIN"));

            var checker = new FolderCTS04FirmwareChecker(dir, updates, Password);
            Assert.Equal("1.10.2", checker.FindMostRecentVersion());
            Assert.Equal(path, checker.GetFirmwarePath("1.10.2"));
            Assert.True(checker.CompareVersions("1.16.0", "1.10.2") > 0);
            bool? copied = null;
            checker.CheckUpdates((ex, ok) => copied = ok);
            Assert.True(copied);
            Assert.Equal("2.0.0", checker.FindMostRecentVersion());
            Assert.False(File.Exists(Path.Combine(dir, "e.BIN")));
        }

        /// <summary>
        /// The FTP stand-in on 127.0.0.1 serving the folder "ftp" of the test folder to cts/cts04
        /// </summary>
        Process StartFtp(out int port)
        {
            var root = Path.Combine(dir, "ftp");
            Directory.CreateDirectory(root);
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0); l.Start(); port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/ftp-server/ftp_server.py");
            var ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{script}\" {port} {root} cts cts04") { UseShellExecute = false, RedirectStandardError = true });
            Thread.Sleep(1500);
            return ftp;
        }

        [Fact]
        public void UpdateCheck_AnswersAfterTheAutomaticOfferWasCancelled()
        {
            var package = Path.Combine(AppConstants.Configuration.FirmwareDownloadDir, "cts04-test.BIN");
            Directory.CreateDirectory(AppConstants.Configuration.FirmwareDownloadDir);
            File.Copy(Package("new.BIN", "9.0.0"), package, true);
            var emu = new Emulator(0);
            emu.Start();
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            try
            {
                using (var form = CTS04ConfigTests.ShowForm(comm))
                {
                    var offer = CTS04Config.Properties.Resources.WersjaFirmware2;
                    // The automatic check offers the newer package at connect, the Firmware page not
                    // shown yet; the offer is cancelled, then the page is opened and the check pressed.
                    Assert.Equal(offer, CTS04ConfigTests.ReadBox(() => Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.Owner, "2222"))));
                    var page = form.Controls.Find("firmwareV1", true).Single();
                    ((System.Windows.Forms.TabControl)page.Parent.Parent).SelectedTab = (System.Windows.Forms.TabPage)page.Parent;
                    var check = (System.Windows.Forms.Button)page.Controls.Find("btnCheckFirmwareUpdates", true).Single();
                    Assert.Equal(offer, CTS04ConfigTests.ClickAndReadBox(check));
                    form.CloseSession(false);
                    for (var until = DateTime.Now.AddSeconds(1); DateTime.Now < until; Thread.Sleep(20))
                        System.Windows.Forms.Application.DoEvents();
                }
            }
            finally
            {
                File.Delete(package);
                CTS04ConfigTests.EndSession();
                comm.Close();
                emu.Stop();
            }
        }

        [Fact]
        public void FtpUpdateCheck_FetchesTheNewerPackageFromTheFirmwareFTPDir()
        {
            Package("a.BIN", "1.9.0");
            int port;
            var ftp = StartFtp(out port);
            var cfg = AppConstants.Configuration;
            string oldDir = cfg.FirmwareFTPDir, oldUser = cfg.FTPUser, oldPass = cfg.FTPPass;
            try
            {
                Directory.CreateDirectory(Path.Combine(dir, "ftp", "firmware"));
                File.Move(Package("new.BIN", "2.1.0"), Path.Combine(dir, "ftp", "firmware", "new.BIN"));
                cfg.FirmwareFTPDir = $"ftp://127.0.0.1:{port}/firmware";
                cfg.FTPUser = "cts";
                cfg.FTPPass = "cts04";
                var done = new ManualResetEvent(false);
                Exception error = null;
                bool fetched = false;
                CTS04DeviceHelper.CheckUpdatesFTP(null, dir, AppConstants.LicCfg.UpdateFirmwarePath, Password, true, (ex, ok) => { error = ex; fetched = ok; done.Set(); });
                Assert.True(done.WaitOne(20000));
                Assert.Null(error);
                Assert.True(fetched);
                Assert.Equal("2.1.0", new FolderCTS04FirmwareChecker(dir, null, Password).FindMostRecentVersion());
            }
            finally
            {
                cfg.FirmwareFTPDir = oldDir;
                cfg.FTPUser = oldUser;
                cfg.FTPPass = oldPass;
                ftp.Kill();
            }
        }

        [Fact]
        public void ConfigFTP_ListsOpensAndDeletesADevicesPackage()
        {
            int port;
            var ftp = StartFtp(out port);
            var cfg = AppConstants.Configuration;
            string oldAddress = cfg.FTPAddress, oldUser = cfg.FTPUser, oldPass = cfg.FTPPass;
            var oldDevices = cfg.DeviceListStr;
            try
            {
                cfg.FTPAddress = "127.0.0.1:" + port;
                cfg.FTPUser = "cts";
                cfg.FTPPass = "cts04";
                cfg.DeviceListStr = new[] { "12345678", "87654321" };
                var sent = Form1.CreateConfiguration("16");
                var apn = sent.Model.ConfigurationParts[0].GetAll().OfType<CTS04Config.Model.BytesValueConfigItem<string>>().First();
                apn.Value = "ftpapn";
                var file = Path.Combine(dir, "ftp", "12345678", "config.cts04");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (var fs = File.Create(file))
                    new CTS04Config.Model.FileConfigurationService(fs, "16").Put(Form1.PreapareConfigurationData(sent, true));

                var page = new ConfigurationV(Form1.CreateConfiguration("16"));
                using (var frm = new ConfigFTPUC(page))
                {
                    frm.Show();
                    var tree = frm.Controls.OfType<System.Windows.Forms.TreeView>().Single();
                    Assert.Equal(new[] { "12345678", "87654321" }, tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
                    Assert.Empty(tree.Nodes[1].Nodes);
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Single();

                    AnswerBoxes(() => ((System.Windows.Forms.Button)frm.Controls.Find("btnRead", false).Single()).PerformClick());
                    Assert.Equal("ftpapn", page.Configuration.Model.ConfigurationParts[0].GetAll().OfType<CTS04Config.Model.BytesValueConfigItem<string>>().First().Value);

                    AnswerBoxes(() => ((System.Windows.Forms.Button)frm.Controls.Find("btnRemove", false).Single()).PerformClick());
                    Assert.False(File.Exists(file));
                    Assert.Empty(tree.Nodes[0].Nodes);
                }
            }
            finally
            {
                cfg.FTPAddress = oldAddress;
                cfg.FTPUser = oldUser;
                cfg.FTPPass = oldPass;
                cfg.DeviceListStr = oldDevices;
                ftp.Kill();
            }
        }

        /// <summary>
        /// Runs the action while a timer answers "No" to each question box and closes the others.
        /// </summary>
        static void AnswerBoxes(Action action)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                    {
                        var no = f.Controls.OfType<System.Windows.Forms.Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "No");
                        if (no != null) no.PerformClick(); else f.Close();
                    }
                };
                timer.Start();
                action();
            }
        }

        [Fact]
        public void FtpPackage_IsUploadedForEachDevice()
        {
            int port;
            var ftp = StartFtp(out port);
            try
            {
                var auth = new NetworkCredential("cts", "cts04");
                var package = new CTS04Ftp().PreapareFirmwareFile(Package("fw.bin", "4.0.0"), Password);
                foreach (var device in new[] { "12345678", "87654321" })
                    using (var ms = new MemoryStream(package))
                        FTPHelpers.UploadFTPFile("ftp://127.0.0.1:" + port, "/" + device, "/config.cts04", ms, auth);
                foreach (var device in new[] { "12345678", "87654321" })
                {
                    var back = FTPHelpers.DownloadFTPFile($"ftp://127.0.0.1:{port}/{device}/config.cts04", auth);
                    Assert.Equal(package, CTS04DeviceHelper.GetAllFirmware(back));
                }
            }
            finally
            {
                ftp.Kill();
            }
        }
    }
}
