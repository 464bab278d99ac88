using System;
using System.IO;
using System.Linq;
using EvmeLix;
using SmartGas;
using SmartGas.Helpers;
using SmartGas.Objects;
using SmartGas.PacketLayer;
using Xunit;

namespace Embedded.Tests.SmartGasTests
{
    public class SmartGasLibraryTests
    {
        static readonly byte[] Key = HexHelpers.GetStringToBytes("000102030405060708090A0B0C0D0E0F");

        static string TempFile(string name, string text = null)
        {
            var dir = Path.Combine(Path.GetTempPath(), "sg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, name);
            if (text != null)
                File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void CRS04Catalogue_EveryObjectBuildsRequestsThatParseBack()
        {
            var set = (StdObjSet)ObjSetFactory.GetCRS04Set(null);
            var all = set.GetAllObj();
            Assert.True(all.Length > 200);
            Assert.Equal(all.Length, all.Select(o => o.Id).Distinct().Count());
            Assert.Equal("0x103", set.ClockObjGroup.TIME_ZONE_OFFSET.Name);

            var requests = new ObjectLayer(false);
            foreach (var obj in all.Where(o => !(o is ObjT)))
            {
                var get = obj.PreapareGetRequest();
                var put = obj.PreaparePutRequest();
                using (var ms = new MemoryStream(get.GetBinary().Concat(put.GetBinary()).ToArray()))
                    requests.InitBinary(ms);
                Assert.Equal(new[] { obj.Id, obj.Id }, requests.ObjActions.Select(a => a.Header.Id));
                Assert.True(requests.ObjActions[0].Header.IsGet);
                Assert.True(put.GetBinary().SequenceEqual(requests.ObjActions[1].GetBinary()), obj.ToString() + " " + BitConverter.ToString(obj.RawValue));
            }

            // A readout definition names the objects of its own set, not those of a set built
            // after it, also in a copy of the set.
            ObjSetFactory.GetCRS04Set(null);
            var crs = (CRS04ObjSet)set;
            Assert.All(crs.CRS04Temp2Group.PERIODIC_DATA_DEF.Definition, o => Assert.Same(all.First(x => x.Id == o.Id), o));
            Assert.NotNull(crs.DeepClone().CRS04Temp2Group.PERIODIC_DATA_DEF.Definition);
        }

        [Fact]
        public void ObjDefinitions_FromCsvGiveNamesAndAccess()
        {
            var csv = TempFile("SmartGasDefinitions.csv", "103;TIME_ZONE_OFFSET;R;Ro;Strefa czasowa\n");
            var set = (StdObjSet)ObjSetFactory.GetCRS04Set(new ObjDefinitions(csv, false));
            var obj = set.ClockObjGroup.TIME_ZONE_OFFSET;
            Assert.Equal("TIME_ZONE_OFFSET", obj.Name);
            Assert.Equal("Strefa czasowa", obj.Description);
            Assert.True(obj.CanRead);
            Assert.False(obj.CanWrite);
            Assert.Equal(ObjRequirement.R | ObjRequirement.o, obj.Requirement);
            Assert.True(set.ClockObjGroup.TIME_ZONE_OFFSET_WINTER.CanWrite);
        }

        [Fact]
        public void ValueCodecs_EncodeAndDecode()
        {
            Assert.Equal(new byte[] { 0x34, 0x12 }, new UInt16DataBinary().Encode(0x1234));
            Assert.Equal(new byte[] { 0x12, 0x34 }, new UInt16DataBinary(littleEndian: false).Encode(0x1234));
            Assert.Equal(0x1234, new UInt16DataBinary(littleEndian: false).Decode(new byte[] { 0x12, 0x34 }));

            var units = new ObjVal<SmartGasUnits>(SmartGasUnits.imp0_01m3, null, 0x100, new EnumDataBinary<SmartGasUnits>());
            var volume = new DoubleUInt32DataBinary(units, UnitsMode.Volume);
            Assert.Equal(BitConverter.GetBytes(1234u), volume.Encode(12.34));
            Assert.Equal(12.34, volume.Decode(BitConverter.GetBytes(1234u)), 6);
            Assert.Equal(1.5f, new FloatUInt16DataBinary(units, UnitsMode.Energy).Decode(BitConverter.GetBytes((ushort)15)), 3);

            var bcd = new BCDDataBinary(3);
            Assert.Equal(new byte[] { 0x12, 0x34, 0x5F }, bcd.Encode("12345"));
            Assert.Equal("12345", bcd.Decode(new byte[] { 0x12, 0x34, 0x5F }));
            Assert.Throws<FormatException>(() => bcd.Encode("12a"));
            Assert.Equal(new byte[] { 0x48, 0x60, 0x00, 0x10, 0x20, 0x3F, 0xFF, 0xFF }, new BCDPhoneNumber().Encode("600010203").Take(8));

            var time = new DateTime(2024, 5, 6, 7, 8, 9);
            var dt = new DateTimeDataBinary();
            Assert.Equal(time, dt.Decode(dt.Encode(time)));
            Assert.Equal(BitConverter.GetBytes(1714979289u), dt.Encode(time));

            Assert.Throws<ArgumentOutOfRangeException>(() => new HexDataBinary(0, 4).Encode("0102030405"));
            Assert.Equal("0A0B", new HexDataBinary(0, 4).Decode(new byte[] { 10, 11 }));
            Assert.Equal(new ushort[] { 0x401, 0x20c }, new ObjDefinitionsBinary().DecodeStr("0x401 0x20c"));
            Assert.Equal("abc", new AsciiDataBinary().Decode(new byte[] { 0x61, 0x62, 0x63, 0 }));
            Assert.True(new BoolDataBinary().Decode(new byte[] { 2 }));
        }

        [Fact]
        public void EncryptedPacket_ReadsBackWithTheKeyAndIsRefusedWhenAltered()
        {
            var data = new byte[] { 0x03, 0x81, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11 };
            var sender = new PacketCreator(Key, 12345678u) { SerialON = true, EncryptionON = true, Direction = true };
            var raw = sender.Create(data).GetBinary();

            var packet = new PacketCreator(Key, 12345678u).Init(raw);
            Assert.NotNull(packet);
            Assert.Equal(data, packet.Data);
            Assert.False(raw.Skip(raw.Length - data.Length - 2).Take(data.Length).SequenceEqual(data));

            Assert.Null(new PacketCreator(HexHelpers.GetStringToBytes("FF0102030405060708090A0B0C0D0E0F"), 12345678u).Init(raw));
            var altered = (byte[])raw.Clone();
            altered[altered.Length - 4] ^= 0x01;
            Assert.Null(new PacketCreator(Key, 12345678u).Init(altered));
        }

        [Fact]
        public void Crs04ConfigurationFile_WrittenAndReadBackAsRequests()
        {
            var set = (StdObjSet)ObjSetFactory.GetCRS04Set(null);
            var csv = TempFile("0.csv", "103;5\n20c;-300\n");
            var crs04 = Path.Combine(Path.GetDirectoryName(csv), "config.crs04");
            new Crs04FileService().Write(new[] { csv }, crs04);

            var file = new Crs04FileService().Read(crs04);
            Assert.NotNull(file);
            Assert.Equal("CRS04_INSTALL", file.Name);
            var requests = CRS04ConfigFile.GetReqests(file.Data, set);
            Assert.Equal(new ushort[] { 0x103, 0x20c }, requests.Select(r => r.Header.Id));
            Assert.All(requests, r => Assert.False(r.Header.IsGet));
            Assert.Equal(new byte[] { 5 }, ((IObjDataBase)requests[0]).ValueData);
            Assert.Equal(BitConverter.GetBytes((short)-300), ((IObjDataBase)requests[1]).ValueData);

            var bytes = File.ReadAllBytes(crs04);
            bytes[bytes.Length - 1] ^= 0xFF;
            Assert.Null(new Crs04FileService().Read(bytes));

            // Its length field has 16 bits: a larger packed file is refused, not written cut.
            var noise = new byte[90000];
            new Random(1).NextBytes(noise);
            var large = TempFile("1.csv", Convert.ToBase64String(noise));
            Assert.Throws<OverflowException>(() => new Crs04FileService().Write(new[] { large }, crs04));
        }
    }
}
