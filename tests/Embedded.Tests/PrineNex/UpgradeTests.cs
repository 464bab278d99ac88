using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CmbEmulator;
using GalmeBex;
using Xunit;

namespace Embedded.Tests.PrineNex
{
    public class UpgradeTests
    {
        [Fact]
        public void UpgradeFirmware_DeviceReportsNewVersion_WrongMd5Refused()
        {
            string file = Path.GetTempFileName();
            try
            {
                using (var f = new PrineNexFixture())
                {
                    f.Connect("rbTCP");
                    byte[] fvc = CmbDevice.MakeFirmware("0.13.1");
                    fvc[fvc.Length - 1] ^= 1;
                    File.WriteAllBytes(file, fvc);
                    var ex = Assert.Throws<Exception>(() => f.Form.UpgradeFirmware(file));
                    Assert.Equal(lng.MessageBoxText.Errors.IncorrectUpdateFile, ex.Message);

                    File.WriteAllBytes(file, CmbDevice.MakeFirmware("0.13.1"));
                    Assert.Equal("0.13.1", f.Form.UpgradeFirmware(file));
                    Assert.True(f.C<Button>("btnConnect").Enabled);
                    f.Connect("rbTCP");
                    Assert.Equal("0.13.1", f.C<Label>("lblFirmwareV").Text);
                }
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void CheckUpdate_DownloadsNewerFirmware_NothingWhenEqual()
        {
            var files = new Dictionary<string, byte[]>();
            var http = new HttpListener();
            int port = new Random().Next(20000, 30000);
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var c = http.GetContext();
                        byte[] b;
                        c.Response.StatusCode = files.TryGetValue(c.Request.Url.AbsolutePath, out b) ? 200 : 404;
                        if (b != null) c.Response.OutputStream.Write(b, 0, b.Length);
                        c.Response.Close();
                    }
                }
                catch { }
            }) { IsBackground = true }.Start();
            try
            {
                using (var f = new PrineNexFixture())
                {
                    f.Connect("rbTCP");
                    f.C<TextBox>("tbUpdateURL").Text = "http://127.0.0.1:" + port + "/FTP_elektro/";
                    files["/FTP_elektro/upgrade/firmwareRelase.txt"] = Encoding.ASCII.GetBytes("0.13.1\r\n" + Program.version + "\r\n");
                    files["/FTP_elektro/upgrade/upgrade.fvc"] = CmbDevice.MakeFirmware("0.13.1");
                    var got = f.Form.CheckUpdate();
                    Assert.Single(got);
                    Assert.Equal(files["/FTP_elektro/upgrade/upgrade.fvc"], File.ReadAllBytes(got[0]));

                    files["/FTP_elektro/upgrade/firmwareRelase.txt"] = Encoding.ASCII.GetBytes("0.12.2\n" + Program.version + "\n");
                    Assert.Empty(f.Form.CheckUpdate());
                }
            }
            finally { http.Stop(); }
        }

        [Fact]
        public void AddressBook_KeepsNumberBetweenStarts()
        {
            string book = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AddressBook.txt");
            File.Delete(book);
            try
            {
                using (var f = new PrineNexFixture())
                {
                    f.C<DataGridView>("gridAdrBook").Rows.Add("Office", "601234567", "", "", "");
                    f.Form.SaveAddressBook();
                }
                using (var f = new PrineNexFixture())
                {
                    var grid = f.C<DataGridView>("gridAdrBook");
                    Assert.Equal("601234567", grid.Rows[0].Cells[1].Value);
                    f.Form.UseAddress(0);
                    Assert.Equal("601234567", f.C<TextBox>("tbTel").Text);
                    Assert.True(f.C<RadioButton>("rbModem").Checked);
                }
            }
            finally { File.Delete(book); }
        }
    }
}
