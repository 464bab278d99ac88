using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using DORRENIX.Configuration.Model.CPT04E;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using ObraLix;
using ObraLix.Modules.Configuration.Base;
using Xunit;

namespace Embedded.Tests.ObraLixTests
{
    /// <summary>
    /// What the host program hands in: a DP table of the "TEST-01" device, its info plate and the
    /// services that look tables up and tell the last read plate.
    /// </summary>
    static class Host
    {
        const byte Read = 0x10, Write = 0x20;

        public static DPItem Dp(ushort idx, string name, GMDataType type, bool write = true, string unit = "", string format = "G")
        {
            return new DPItem(new DPTable_Param(idx, name, unit, 0, (byte)(Read | (write ? Write : 0) | (byte)type)), name + " opis", format);
        }

        /// <summary>The data points of ObraLix.GeneralModel.</summary>
        public static DPItem[] GeneralTable()
        {
            return new[]
            {
                Dp(1, "Nazwa stacji", GMDataType.STRING),
                Dp(2, "dtau", GMDataType.UCHAR),
                Dp(3, "HD", GMDataType.UCHAR),
                Dp(4, "DST", GMDataType.UCHAR),
                Dp(5, "SummerDate", GMDataType.STRING),
                Dp(6, "WinterDate", GMDataType.STRING),
                Dp(7, "Alarm", GMDataType.ULONGLONG, write: false),
            };
        }

        public static DeviceInfo09 Plate(string devType, string dpVer, string zdVer = "1")
        {
            return new DeviceInfo09(Encoding.ASCII.GetBytes("Producent\0" + devType + "\00001\0" + dpVer + "\0" + zdVer + "\0"));
        }

        public static byte[] Raw(GMDataType type, object value)
        {
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                wr.WriteValue(type, value);
                return wr.RawData;
            }
        }
    }

    class Notifier : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void Raise(string name) { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name)); }
    }

    class Tables : Notifier, IDeviceStructsHelpers
    {
        public Dictionary<string, DPVersion> DP = new Dictionary<string, DPVersion>();
        public void Add(string devType, string ver, DPItem[] items) { DP[devType + "/" + ver] = new DPVersion(devType, ver, items); }
        public DPVersion GetProperTable(string devType, string dpVer) { DPVersion v; return DP.TryGetValue(devType + "/" + dpVer, out v) ? v : null; }
        public DPVersion GetLastTable(string devType, string lastDpVer) { return GetProperTable(devType, lastDpVer); }
        public void RefreshDP() { }
        public void SaveDP(DPVersion tab) { }
        public ZDVersion GetProperZDVer(string devType, string zdVer) { return null; }
        public ZDVersion GetLastZDTable(string devType, string lastZDVer) { return null; }
        public void RefreshZD() { }
        public void SaveZD(ZDVersion tab) { }
    }

    class LastRead : Notifier, ILastReadInfoService
    {
        DeviceInfo09 info;
        public DeviceInfo09 LastReadInfo { get { return info; } set { info = value; Raise("LastReadInfo"); } }
        public DeviceInfo09 LastReadInfoOffline { get { return null; } }
    }

    class Settings : Notifier, IConfigPart
    {
        public bool GetAllParamsConfig { get; set; }
        public bool VisualConfiguration { get; set; }
    }

    /// <summary>Models of the TEST-01 device written for DP tables 20, 24 and 30.</summary>
    public class TestConfiguration : GroupConfiguration
    {
        public TestConfiguration(GMDeviceID devID, DPItem[] dp, bool allParams)
            : base(devID, dp, allParams, new GeneralModel(devID, dp)) { }
    }
    public class TestConfiguration24 : TestConfiguration
    {
        public TestConfiguration24(GMDeviceID devID, DPItem[] dp, bool allParams) : base(devID, dp, allParams) { }
    }

    /// <summary>Archive repository kept in memory, as a local database or a device would serve it.</summary>
    class MemoryRepository : DataRepositoryBase, IArchvieData
    {
        public List<IRecordBase> Records = new List<IRecordBase>();
        public List<Tuple<uint, uint>> Asked = new List<Tuple<uint, uint>>();
        public MemoryRepository() : base("yyyy-MM-dd HH:mm") { }
        public override DPTable_Param[] GetAllDPItems() { return Records.Select(w => w.Value.DPParam).Distinct().ToArray(); }
        public override uint? FindFirstIndex() { return Records.Count > 0 ? Records.Min(w => w.SampleIdx) : (uint?)null; }
        public override uint? FindLastIndex() { return Records.Count > 0 ? Records.Max(w => w.SampleIdx) : (uint?)null; }
        public override uint? FindIndex(DateTime time, out DateTime realTime)
        {
            var r = Records.Where(w => w.SampleTime <= time).OrderBy(w => w.SampleTime).LastOrDefault();
            realTime = r != null ? r.SampleTime : DateTime.MinValue;
            return r != null ? r.SampleIdx : (uint?)null;
        }
        public override IRecordBase[] GetData(uint startUniqueIdx, uint count, IEnumerable<ushort> dpIdxs, Action<int> onProgress = null)
        {
            Asked.Add(Tuple.Create(startUniqueIdx, count));
            return Records.Where(w => w.SampleIdx >= startUniqueIdx && w.SampleIdx < startUniqueIdx + count && dpIdxs.Contains(w.Value.DPParam.Index)).ToArray();
        }
        public void Save(IEnumerable<IRecordBase> records) { Records.AddRange(records); }
        public void DeleteAll() { Records.Clear(); }
        public override void Dispose() { }
    }

    public class ObraLixTests
    {
        static readonly GMDeviceID Id = new GMDeviceID("Producent", "TEST-01", "24", "1");

        [Fact]
        public void SettingPage_IsReadEditedValidatedAndEncoded()
        {
            var dp = Host.GeneralTable();
            var page = new GeneralModel(Id, dp);
            Assert.Equal(7, page.ItemsToRead.Length);
            Assert.DoesNotContain(page.ActiveAlarm, page.ItemsToWrite);

            IDPValue[] read =
            {
                new DPVal(dp[0].DPParam, "Stacja", StatusVal.OK),
                new DPVal(dp[2].DPParam, (byte)6, StatusVal.OK),
                new DPVal(dp[6].DPParam, 5UL, StatusVal.OK),
            };
            // As the host's receiver does with the values read from the device.
            foreach (var element in page.ItemsToRead)
            {
                var value = read.FirstOrDefault(w => w.DPParam == element.DPParam.DPParam);
                if (value != null)
                    element.InitValue(value.Value, value.Status);
            }
            Assert.Equal("Stacja", page.StationName.Value);
            Assert.Equal((byte)6, page.HD.Value);
            Assert.DoesNotContain(page.ItemsToWrite, w => w.CanSend);

            page.StationName.Value = "Stacja\u0001";
            Assert.False(page.StationName.IsValid);
            Assert.Equal("Tekst zawiera niedozwolone znaki", page.StationName.Error);

            page.StationName.Value = "Stacja 2";
            page.HD.Value = 7;
            Assert.True(page.StationName.IsValid);
            var send = ConfigurationHelpers.DataToSend(page.ItemsToWrite.Where(w => w.CanSend).ToArray()).OrderBy(w => w.StartIdx).ToArray();
            Assert.Equal(new ushort[] { 1, 3 }, send.Select(w => w.StartIdx));
            Assert.Equal(Encoding.ASCII.GetBytes("Stacja 2\0"), send[0].RawData);
            Assert.Equal(new byte[] { 7 }, send[1].RawData);
        }

        [Fact]
        public void GenericConfiguration_HasOneTypedElementPerDataPoint()
        {
            var dp = Host.GeneralTable().Concat(new[] { Host.Dp(8, "Vm", GMDataType.DOUBLE), Host.Dp(9, "pusty", GMDataType.NO_VALUE) }).ToArray();
            var cfg = new DefaultConfiguration(Id, dp);

            Assert.Equal(new ushort[] { 1, 2, 3, 4, 5, 6, 7, 8 }, cfg.ItemsToRead.Select(w => w.DPParam.Index));
            Assert.IsType<ConfigElement<string>>(cfg.ItemsToRead[0]);
            Assert.IsType<ConfigElement<byte>>(cfg.ItemsToRead[1]);
            Assert.IsType<ConfigElement<ulong>>(cfg.ItemsToRead[6]);
            Assert.IsType<ConfigElement<double>>(cfg.ItemsToRead[7]);
            Assert.DoesNotContain(cfg.ItemsToWrite, w => w.DPParam.Name == "Alarm");
        }

        [Fact]
        public void ConfigurationController_ChoosesModelForPlate()
        {
            var tables = new Tables();
            tables.Add("TEST-01", "24", Host.GeneralTable());
            tables.Add("TEST-01", "26", Host.GeneralTable().Concat(new[] { Host.Dp(8, "Vm", GMDataType.DOUBLE) }).ToArray());
            tables.Add("TEST-01", "10", Host.GeneralTable());
            tables.Add("TEST-01", "30", Host.GeneralTable().Where(w => w.Name != "HD").ToArray());
            var models = new[]
            {
                Tuple.Create(new GMDeviceID("Producent", "TEST-01", "20", "1"), typeof(TestConfiguration)),
                Tuple.Create(new GMDeviceID("Producent", "TEST-01", "24", "1"), typeof(TestConfiguration24)),
                Tuple.Create(new GMDeviceID("Producent", "TEST-01", "30", "1"), typeof(TestConfiguration)),
            };
            var last = new LastRead { LastReadInfo = Host.Plate("TEST-01", "26") };
            var settings = new Settings { VisualConfiguration = true, GetAllParamsConfig = true };

            var ctrl = new ConfigurationController(last, tables, settings, models);

            // DP 26 has no model: the newest older one (24) is used, with the device's own items;
            // the item no page covers goes to Others.
            var active = (TestConfiguration24)ctrl.ActiveConfiguration.Item2;
            Assert.Equal("26", ctrl.ActiveConfiguration.Item1.DPVersion);
            Assert.Equal(new[] { "Vm" }, active.Others.ItemsToRead.Select(w => w.Name));

            // A plate older than every model gets the generic configuration.
            last.LastReadInfo = Host.Plate("TEST-01", "10");
            Assert.IsType<DefaultConfiguration>(ctrl.ActiveConfiguration.Item2);

            // The model for 30 is chosen for 31, but its own table lacks HD, which it reads.
            tables.Add("TEST-01", "31", Host.GeneralTable());
            last.LastReadInfo = Host.Plate("TEST-01", "31");
            Assert.IsType<DefaultConfiguration>(ctrl.ActiveConfiguration.Item2);

            // Without visual configuration even an exact match is shown generically.
            settings.VisualConfiguration = false;
            last.LastReadInfo = Host.Plate("TEST-01", "24");
            Assert.IsType<DefaultConfiguration>(ctrl.ActiveConfiguration.Item2);

            last.LastReadInfo = null;
            Assert.Null(ctrl.ActiveConfiguration);

            Assert.True(new DefaultDPVersionComparer().Compare("9", "21") < 0);
        }

        [Fact]
        public void ConfigurationFinder_ModelServesNewerCPT04E()
        {
            // The DP table the CPT-04 E pages bind to, plus one item that no page covers.
            var id = new GMDeviceID("Producent", "CPT-04 E", "27", "1");
            var dp = LearnTable(t => new CPT04EConfiguration26(id, t, true), Host.Dp(0, "Extra", GMDataType.UCHAR));
            var tables = new Tables();
            tables.Add("CPT-04 E", "26", dp);
            tables.Add("CPT-04 E", "27", dp);
            var last = new LastRead { LastReadInfo = Host.Plate("CPT-04 E", "27") };

            var ctrl = new ConfigurationController(last, tables, new Settings { VisualConfiguration = true, GetAllParamsConfig = true }, new ConfigurationFinder().GetAvailableConfigs());

            var cfg = Assert.IsType<CPT04EConfiguration26>(ctrl.ActiveConfiguration.Item2);
            Assert.Equal(7, cfg.Parts.Length);
            var gasMeter = cfg.Parts.OfType<CPT04EGasMeterModel26>().Single();
            Assert.Same(gasMeter.Qm_min, cfg.Parts.OfType<CPT04EStreamQModel26>().Single().QminR);
            Assert.Equal(new[] { "Extra" }, cfg.Others.ItemsToRead.Select(w => w.Name));
        }

        /// <summary>
        /// A DP table holding every item a model binds to, learnt from the model's own "no such
        /// parameter" errors; all items are writable floats.
        /// </summary>
        static DPItem[] LearnTable(Action<DPItem[]> build, params DPItem[] start)
        {
            var dp = new List<DPItem>(start);
            for (int i = 0; ; i++)
            {
                try { build(dp.ToArray()); return dp.ToArray(); }
                catch (Exception ex)
                {
                    Assert.True(i < 300 && ex.Message.StartsWith("Brak parametru "), ex.ToString());
                    var name = ex.Message.Substring("Brak parametru ".Length, ex.Message.Length - "Brak parametru  w tabeli DP urządzenia".Length);
                    dp.Add(Host.Dp((ushort)dp.Count, name, GMDataType.FLOAT));
                }
            }
        }

        [Fact]
        public void GasComposition_AlgorithmSetsCompositionWhichIsSentOnlyWhenComplete()
        {
            var id = new GMDeviceID("Producent", "NORTEDOR-03", "24", "1");
            var model = new NORTEDOR03GasComponentsModel(id, LearnTable(dp => new NORTEDOR03GasComponentsModel(id, dp)));
            Assert.Equal(37, model.GasComposition.AllGasComponents.Length);

            model.Alg.Value = GasAlg.Azot;

            Assert.Equal(Cfg2.GasComposition, model.Cfg2.Value);
            Assert.Equal(100f, model.GasComposition.Azot.Value);
            Assert.Equal(new[] { "N2" }, model.GasComposition.ActiveNonZeroGasComponents.Select(w => w.Name));
            Assert.True(model.GasComposition.CanSend);
            Assert.Contains(model.GasComposition.Azot, model.ItemsToWrite);

            // 110 percent in all: the composition is not sent.
            model.GasComposition.Etan.Value = 10;
            Assert.False(model.GasComposition.CanSend);
            Assert.DoesNotContain(model.ItemsToWrite, w => w is GasComp);
        }

        [Fact]
        public void TemperaturePage_FormatSettingSetsDisplayUnitOfItsValues()
        {
            var id = new GMDeviceID("Producent", "NORTEDOR-03", "24", "1");
            var page = new TemperatureTranscModel1045(id, LearnTable(dp => new TemperatureTranscModel1045(id, dp)));

            page.FormatT.UnitIdx = CRP03Configurator.TemperatureUnits.Farenheit;
            page.FormatT.FormatIdx = CRP03Configurator.Formats.Format2;

            Assert.Equal("F", page.t.Unit);
            Assert.Equal("F2", page.t.DPParam.Format);
            Assert.Equal(68.0, (double)page.t.DPParam.GetValue(20f), 6);
            Assert.Equal(20.0, (double)page.t.DPParam.SetValue(68.0), 6);
            Assert.Equal("F", page.glt.Unit);
            Assert.NotEqual("F", page.tamb.Unit);                    // ambient follows its own format

            page.FormatT.UnitIdx = CRP03Configurator.TemperatureUnits.Celsius;
            Assert.Equal("'C", page.t.Unit);
            Assert.Equal(CRP03Configurator.Formats.Format2, page.FormatT.FormatIdx);

            var ambient = new TemperatureTranscAModel(id, LearnTable(dp => new TemperatureTranscAModel(id, dp)));
            ambient.FormatTo.UnitIdx = CRP03Configurator.TemperatureUnits.Farenheit;
            Assert.Equal("F", ambient.tamb.Unit);
        }

        [Fact]
        public void ArchiveReport_WritesOneCsvRowPerSample()
        {
            var dp = new[] { Host.Dp(1, "Vm", GMDataType.ULONG, unit: "m3"), Host.Dp(2, "p", GMDataType.FLOAT, unit: "kPa", format: "F2") };
            var t0 = new DateTime(2026, 1, 2, 3, 0, 0);
            var records = new IRecordBase[]
            {
                new RecBase(11, t0.AddHours(1), 0, Host.Raw(GMDataType.ULONG, 1200u), dp[0].DPParam),
                new RecBase(10, t0, 0, Host.Raw(GMDataType.ULONG, 1000u), dp[0].DPParam),
                new RecBase(10, t0, 1, Host.Raw(GMDataType.FLOAT, 101.5f), dp[1].DPParam),
                new RecBase(11, t0.AddHours(1), 0, Host.Raw(GMDataType.FLOAT, 102.25f), dp[1].DPParam),
            };
            var file = Path.GetTempFileName();
            try
            {
                new ArchiveDataRaportCSV().Generate(file, records, Host.Plate("TEST-01", "24"), new ManualResetEvent(false), new DPVersion("TEST-01", "24", dp));
                var lines = File.ReadAllLines(file, Encoding.GetEncoding(1250));
                Assert.Equal("Indeks;Czas;Status Vm;Vm [m3];Status p;p [kPa]", lines[0]);
                Assert.Equal("10;2026-01-02 03:00:00;0;1000;1;" + 101.5.ToString("F2"), lines[1]);
                Assert.Equal("11;2026-01-02 04:00:00;0;1200;0;" + 102.25.ToString("F2"), lines[2]);
                Assert.Equal(3, lines.Length);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void AlarmReport_WritesEventRowAndItsParameterRows()
        {
            var dp = new[] { Host.Dp(0, "p", GMDataType.FLOAT, unit: "kPa", format: "F1"), Host.Dp(1, "Vb", GMDataType.ULONG, unit: "m3") };
            var tables = new Tables();
            tables.Add("TEST-01", "24", dp);
            var device = new GazModem2Device(null, 1) { DPTable = new DPTable(dp.Select(w => w.DPParam).ToArray()) };
            var start = new DateTime(2026, 1, 2, 3, 4, 5);
            byte[] raw;
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                wr.WriteDWordValue(5);
                wr.WriteWordValue(1);
                wr.WriteDateTime(GMDateTime.FullDateTime, start);
                wr.WriteBytes(new byte[6]);                    // no stop time: the alarm lasts
                wr.WriteByte(2);
                wr.WriteWordValue(0); wr.WriteByte(0); wr.WriteValue(GMDataType.FLOAT, 101.5f);
                wr.WriteWordValue(1); wr.WriteByte(1); wr.WriteValue(GMDataType.ULONG, 1200u);
                raw = wr.RawData;
            }
            var ev = new EventGM3();
            ev.Initialize(GazModemReaderWriterFactory.CreateGazModemReader(raw), 0, device);
            ev.ZDParam = new ZDTable_Param(1, 1, "-Brak zasilania");
            var ms = new MemoryStream();

            new AlarmsReportCSV(ms, null, tables).Generate(new[] { ev }, Host.Plate("TEST-01", "24"));

            var lines = Encoding.GetEncoding(1250).GetString(ms.ToArray()).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("Indeks;Nazwa;Kod;Początek;Koniec;Lp.;Nazwa;Opis;Status;Wartość;Jednostka;Inne", lines[0]);
            Assert.Equal("5;\"Brak zasilania\" (Ciągły);1;" + start + ";Trwa", lines[1]);
            Assert.Equal(";;;;;1;\"p\";\"p opis\";0;\"" + 101.5.ToString("F1") + "\";\"kPa\";\"\"", lines[2]);
            Assert.Equal(";;;;;2;\"Vb\";\"Vb opis\";1;\"1200\";\"m3\";\"\"", lines[3]);

            // A truncating format cuts after the digits the float holds: 0.29 stays 0.29.
            var q = Host.Dp(2, "Q", GMDataType.FLOAT, format: "Tf2");
            Assert.Equal(0.29.ToString("f2"), new GazModemBaseElement(new ValueItemGM2(StatusVal.OK, Host.Raw(GMDataType.FLOAT, 0.29f), q.DPParam), q).FormattedValue);
        }

        [Fact]
        public void ParameterTemplate_IsSavedAndLoaded()
        {
            var tables = new Tables();
            var dp = Host.GeneralTable();
            tables.Add("TEST-01", "24", dp);
            var values = new List<DataToSend> { new DataToSend(1, Host.Raw(GMDataType.STRING, "Stacja")), new DataToSend(3, new byte[] { 7 }) };
            var repo = new DPElementsTempleteRepo();
            var ms = new MemoryStream();
            repo.SaveTemplate(new DPElementsTemplate("Zima", "TEST-01", "24", tables.GetProperTable("TEST-01", "24"), values), ms);

            var loaded = repo.LoadTemplate(new MemoryStream(ms.ToArray()), "TEST-01", "24", tables);

            Assert.Equal("Zima", loaded.Name);
            Assert.Equal(new object[] { "Stacja", (byte)7 }, loaded.DPValues2.Select(w => w.Value));
            Assert.Equal(new[] { "Nazwa stacji", "HD" }, loaded.DPValues2.Select(w => w.DPParam.Name));
        }

        [Fact]
        public void GasParameterList_IsKeptPerDeviceType()
        {
            var tables = new Tables();
            var dp = Host.GeneralTable();
            tables.Add("TEST-01", "24", dp);
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                var repo = new GasRepository(tables, dir);
                var plate = Host.Plate("TEST-01", "24");
                Assert.Empty(repo.GetGasLastIdxs(plate));

                repo.SaveGas(new[] { dp[2].DPParam, dp[3].DPParam }, plate);

                Assert.Equal(new[] { "HD", "DST" }, repo.GetGasLastIdxs(plate).Select(w => w.Name));
                var list = repo.GetGasTablesRec(plate);
                Assert.Equal(6, list.Count);
                Assert.Equal(new[] { "HD", "DST" }, list.Where(w => w.Checked).Select(w => w.Item.Name));
                Assert.Empty(repo.GetGasLastIdxs(Host.Plate("TEST-02", "24")));
            }
            finally { if (Directory.Exists(dir)) Directory.Delete(dir, true); }
        }

        [Fact]
        public void ArchiveData_MergesLocalRecordsWithMissingRangesFromDevice()
        {
            var dp = Host.Dp(1, "Vm", GMDataType.ULONG).DPParam;
            Func<uint, IRecordBase> rec = i => new RecBase(i, new DateTime(2026, 1, 1).AddHours(i), 0, Host.Raw(GMDataType.ULONG, i * 10), dp);
            var local = new MemoryRepository();
            local.Save(new uint[] { 1, 2, 3, 7, 8, 9, 10 }.Select(rec));
            var device = new MemoryRepository();
            device.Save(Enumerable.Range(1, 12).Select(i => rec((uint)i)));

            var mixed = new MixedDataRepository(local, device);
            var data = mixed.GetData(1, 10, new ushort[] { 1 });

            Assert.Equal(Enumerable.Range(1, 10).Select(i => (uint)i), data.Select(w => w.SampleIdx).OrderBy(w => w));
            Assert.Equal(new[] { Tuple.Create(4u, 3u) }, device.Asked);
            Assert.Equal(10, local.Records.Count);
            Assert.Equal("yyyy-MM-dd HH:mm", mixed.TimeFormat);
            Assert.Equal(1u, mixed.FindFirstIndex());
            Assert.Equal(12u, mixed.FindLastIndex());

            // By time: the indexes found for both ends, read in steps of two.
            var byTime = mixed.GetData(new DateTime(2026, 1, 1, 2, 0, 0), new DateTime(2026, 1, 1, 5, 0, 0), new ushort[] { 1 }, 2).ToArray();
            Assert.Equal(new uint[] { 2, 3, 4, 5 }, byTime.Select(w => w.SampleIdx).OrderBy(w => w));
        }
    }
}
