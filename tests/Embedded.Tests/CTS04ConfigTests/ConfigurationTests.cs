using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CTS04Config;
using CTS04Config.Configuration.ConfigControls;
using CTS04Config.Model;
using CTS04Config.Model.v14;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using Xunit;
using Emulator = CTS04Emulator.CTS04Emulator;

namespace Embedded.Tests.CTS04ConfigTests
{
    /// <summary>
    /// The configuration page (version 16) against the CTS04 emulator: read, edit, validate, copy a profile, send.
    /// </summary>
    public class ConfigurationTests : IDisposable
    {
        readonly Emulator emu = new Emulator(0);
        readonly ICommunication comm;

        public ConfigurationTests()
        {
            emu.Start();
            comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.Owner, "2222"));
        }

        public void Dispose()
        {
            AppConstants.DeviceNotification.ActiveDevice = null;
            comm.Close();
            emu.Stop();
        }

        static ICTS04Device Device { get { return AppConstants.DeviceNotification.ActiveDevice; } }

        ConfigurationV ReadPage()
        {
            var cfg = Form1.CreateConfiguration(Device.InfoTab.CfgVersion);
            var page = new ConfigurationV(cfg);
            var data = Device.ConfigurationReadAll(null, null);
            Assert.NotNull(data);
            page.FillAllConfigurationElements(data, InitializeMode.Device);
            return page;
        }

        static T Find<T>(Control c) where T : Control
        {
            return c as T ?? c.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(x => x != null);
        }

        static IConfigItemVM Wrapper(IConfigurationCTS04V cfg, IConfigItem item)
        {
            return cfg.Configuration.Single(w => w.ControlView.Config == item);
        }

        [Fact]
        public void ReadEditSend_ChangesReachTheDeviceAndReadBack()
        {
            var page = ReadPage();
            var model = (ConfigurationCTS04Modelv16)page.Configuration.Model;
            model.General.GSM.APN1.Value = "internet";
            model.Profile2.General.DeviceAddress.Value = 7;
            Assert.True(Wrapper(page.Configuration, model.General.GSM.APN1).IsChecked);
            Assert.True(Wrapper(page.Configuration, model.Profile2.General.DeviceAddress).IsChecked);

            var data = Form1.PreapareConfigurationData(page.Configuration, false);
            Assert.Equal(2, data.Length);
            bool? ok = null;
            Device.SendConfiguration(data, (res, ex) => ok = res && ex == null);
            Assert.True(ok);
            Assert.Equal(new byte[] { 0x1E, 0x1F, 0x20, 0x21 }.Where(s => emu.Commands.Contains(s)).ToArray(), new byte[] { 0x1E, 0x20 });
            Assert.Contains((byte)0x11, emu.Commands);

            var again = (ConfigurationCTS04Modelv16)ReadPage().Configuration.Model;
            Assert.Equal("internet", again.General.GSM.APN1.Value);
            Assert.Equal(7, again.Profile2.General.DeviceAddress.Value);
            Assert.Equal(0, again.Profile1.General.DeviceAddress.Value);
            Assert.False(again.General.GSM.APN1.HasChanged);
        }

        [Fact]
        public void InvalidValue_IsMarkedAndNotSent()
        {
            var page = ReadPage();
            var model = (ConfigurationCTS04Modelv16)page.Configuration.Model;
            var timeout = model.General.RSGAZ2.PortProtocol.Timeout;
            Assert.False(timeout.IsValid);                      // 0 s is below the 1-60 s range
            timeout.Value = 61;
            Assert.False(timeout.IsValid);
            Assert.NotNull(timeout["Value"]);
            var devUC = Find<DeviceUC>(page);
            bool allOK, hasItems;
            devUC.MasterDetail.DecorateValidation(out allOK, out hasItems);
            Assert.True(hasItems);
            Assert.False(allOK);
            Assert.Empty(Form1.PreapareConfigurationData(page.Configuration, false));

            timeout.Value = 30;
            model.General.GSM.APN2.Value = new string('x', 32);   // no room for the terminating zero
            Assert.False(model.General.GSM.APN2.IsValid);
            Assert.Single(Form1.PreapareConfigurationData(page.Configuration, false));
        }

        [Fact]
        public void ProfileCopy_CarriesEveryItemOntoTheOtherProfile()
        {
            var page = ReadPage();
            var model = (ConfigurationCTS04Modelv16)page.Configuration.Model;
            model.Profile1.General.DeviceAddress.Value = 12;
            model.Profile1.GazModem.DRODataGM2.MaxReadSamples.Value = 500;
            model.Profile1.General.ReadDataType.Value = CTS04Config.Model.v14.ReadDataMode.GazModem;
            var profiles = page.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).SelectMany(t => t.Controls.OfType<ProfileUC>()).ToArray();
            Assert.Equal(3, profiles.Length);

            profiles[2].LoadProfData(profiles[0].PreapareConfigurationData(true));

            Assert.Equal(12, model.Profile3.General.DeviceAddress.Value);
            Assert.Equal(500, model.Profile3.GazModem.DRODataGM2.MaxReadSamples.Value);
            Assert.Equal(CTS04Config.Model.v14.ReadDataMode.GazModem, model.Profile3.General.ReadDataType.Value);
            Assert.True(Wrapper(page.Configuration, model.Profile3.General.DeviceAddress).IsChecked);
            Assert.Equal(0, model.Profile2.General.DeviceAddress.Value);
        }

        [Fact]
        public void InputAlarmViews_FollowAValueSetOutsideThem()
        {
            foreach (var version in new[] { "16", "13" })
            {
                var view = Form1.CreateConfiguration(version).Configuration.Select(w => w.ControlView).First(v => v is InputAlarmConfigItem2V || v is InputAlarmConfigItemV);
                var mode = (BytesValueConfigItem<InputAlarmMode>)view.Config;
                mode.Value = InputAlarmMode.RisingEdge | InputAlarmMode.Profile1 | InputAlarmMode.SMS | InputAlarmMode.SMSOwnInfo;
                mode.Value = InputAlarmMode.RisingEdge | InputAlarmMode.Profile2;
                Assert.Equal(InputAlarmMode.RisingEdge | InputAlarmMode.Profile2, mode.Value);
            }
        }
    }
}

namespace Embedded.Tests.CTS04ConfigTests
{
    /// <summary>
    /// Configuration versions 13, 14, 15 and 116 against the emulator started as that version; .cts files.
    /// </summary>
    public class ConfigurationVersionTests : IDisposable
    {
        readonly Emulator emu = new Emulator(0);
        readonly ICommunication comm;

        public ConfigurationVersionTests()
        {
            emu.Start();
            comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
        }

        public void Dispose()
        {
            AppConstants.DeviceNotification.ActiveDevice = null;
            comm.Close();
            emu.Stop();
        }

        static IConfigurationCTS04V Read()
        {
            var dev = AppConstants.DeviceNotification.ActiveDevice;
            var cfg = Form1.CreateConfiguration(dev.InfoTab.CfgVersion);
            new ConfigurationV(cfg).FillAllConfigurationElements(dev.ConfigurationReadAll(null, null), InitializeMode.Device);
            return cfg;
        }

        static BytesValueConfigItem<T> Item<T>(IConfigurationCTS04V cfg, int part, string name)
        {
            return (BytesValueConfigItem<T>)cfg.Model.ConfigurationParts[part].GetAll().First(i => i.Name == name);
        }

        [Theory]
        [InlineData("13")]
        [InlineData("14")]
        [InlineData("15")]
        [InlineData("116")]
        public void EachVersion_ReadsAndWritesItsConfiguration(string version)
        {
            emu.Plate[4] = version;
            Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.Owner, "2222"));
            var cfg = Read();
            Assert.Equal(version, cfg.Model.ConfigVersion);
            cfg.Model.ConfigurationParts[0].GetAll().OfType<BytesValueConfigItem<string>>().First().Value = "apn" + version;   // APN (13) or APN 1
            Item<ushort>(cfg, 3, CTS04Config.Properties.Resources.AdresGazModemModbus).Value = 33;
            bool? ok = null;
            AppConstants.DeviceNotification.ActiveDevice.SendConfiguration(Form1.PreapareConfigurationData(cfg, false), (r, ex) => ok = r);
            Assert.True(ok);

            var again = Read();
            var apn = again.Model.ConfigurationParts[0].GetAll().OfType<BytesValueConfigItem<string>>().First();
            Assert.Equal("apn" + version, apn.Value);
            Assert.Equal("apn" + version, ((Control)again.Configuration.Single(w => w.ControlView.Config == apn).ControlView).Controls.OfType<TextBox>().Single().Text);
            Assert.Equal(33, Item<ushort>(again, 3, CTS04Config.Properties.Resources.AdresGazModemModbus).Value);
        }

        [Fact]
        public void CtsFile_SavesAndLoads_DamagedFileIsRefused()
        {
            Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.Owner, "2222"));
            var cfg = Read();
            Item<string>(cfg, 0, "APN 1").Value = "plik";
            var ms = new MemoryStream();
            new FileConfigurationService(ms, cfg.Model.ConfigVersion).Put(Form1.PreapareConfigurationData(cfg, true));
            var bytes = ms.ToArray();

            string ver;
            var data = new FileConfigurationService(new MemoryStream(bytes)).Get(out ver);
            Assert.Equal("16", ver);
            var loaded = Form1.CreateConfiguration(ver);
            var page = new ConfigurationV(loaded);
            page.FillAllConfigurationElements(data, InitializeMode.File);
            var apn = Item<string>(loaded, 0, "APN 1");
            Assert.Equal("plik", apn.Value);
            Assert.True(loaded.Configuration.Single(w => w.ControlView.Config == apn).IsChecked);

            bytes[bytes.Length / 2] ^= 0x55;
            Assert.Throws<InvalidDataException>(() => new FileConfigurationService(new MemoryStream(bytes)).Get(out ver));
        }
    }
}

namespace Embedded.Tests.CTS04ConfigTests
{
    /// <summary>
    /// The paired meter of a profile, as the CTS04 remembers its plate, and as read through the transparent channel.
    /// </summary>
    public class DeviceDetectorTests
    {
        [Fact]
        public void Detect_PairedDevice_BecomesTheProfilesDevice()
        {
            var emu = new Emulator(0);
            emu.Start();
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            try
            {
                Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.Owner, "2222"));
                var detector = new DeviceDetector(new ManualResetEvent(false), null);
                var done = new ManualResetEvent(false);
                CTS04Config.Model.GMDevice found = null;
                Exception error = null;
                detector.Completed += (s, e) => { found = e.FoundDevice; error = e.Exception; done.Set(); };
                detector.Detect(AppConstants.DeviceNotification.ActiveDevice, (byte)2);
                Assert.True(done.WaitOne(10000));
                Assert.Null(error);
                Assert.Equal("RS-GAZ2 2", found.DeviceType);
                Assert.Same(found, detector.Device);
                Assert.Contains(found, detector.DeviceGMTypes);
            }
            finally
            {
                AppConstants.DeviceNotification.ActiveDevice = null;
                comm.Close();
                emu.Stop();
            }
        }

        [Fact]
        public void Detect_MeterBehindTheTransparentChannel_FillsTheDefinitionsFromItsTables()
        {
            var meter = new GazModemEmulator.Emulator();
            meter.DP[2].Extra |= 0x80;                              // P is recorded daily
            meter.Start();
            var emu = new Emulator(0) { MeterEndpoint = "127.0.0.1:" + meter.Port };
            emu.Start();
            var comm = CommunicationFactory.CreateCommunication("127.0.0.1", emu.Port, InternetConnectionType.TCP, null);
            try
            {
                Assert.Null(Form1.OpenSession(comm, 0, CTS04AuthMode.Owner, "2222"));
                var detector = new DeviceDetector(new ManualResetEvent(false), null);
                var done = new ManualResetEvent(false);
                Exception error = null;
                detector.Completed += (s, e) => { error = e.Exception; done.Set(); };
                detector.Detect(AppConstants.DeviceNotification.ActiveDevice, meter.Address, 0);
                Assert.True(done.WaitOne(10000));
                Assert.Null(error);
                var dev = detector.Device;
                Assert.Equal("EMU-GM2", dev.DeviceType);
                Assert.Equal(new[] { "Vb", "T", "P", "Nazwa", "Alarm" }, dev.DPDefinition.Select(d => d.Name));
                Assert.Equal(-2, dev.DPDefinition[1].Exp);
                Assert.Equal(new[] { "P" }, dev.DDGM3Oefinition.Select(d => d.Name));
                Assert.Equal(new[] { "Vb", "T" }, dev.DCHWGM3Oefinition.Select(d => d.Name));

                // The profile's "Wybór" list for current data shows the meter's parameters; a tick sets the range
                var item = new ConfigurationCTS04Modelv16().Profile1.GazModem.CurrentDataGM2.CurrentDataDefinition;
                var uc = new CTS04Config.NewConfiguration.ConfigControls.DataDefinitionBaseUC2(item, 1, () => detector.Device.DPDefinition, detector);
                var rows = (System.Collections.Generic.IEnumerable<EvmeLix.SerialPort.Gm.DataDefinition.DIdx>)Find<DataGridView>(uc).DataSource;
                Assert.Equal(5, rows.Count());
                rows.Single(r => r.Name == "T").IsChecked = true;
                Assert.Equal("1+1", item.Value.ToString());
                uc.Destroy();
            }
            finally
            {
                AppConstants.DeviceNotification.ActiveDevice = null;
                comm.Close();
                emu.Stop();
                meter.Stop();
            }
        }

        static T Find<T>(Control c) where T : Control
        {
            return c as T ?? c.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(x => x != null);
        }
    }
}
