using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using Xunit;

namespace Embedded.Tests.EvmeLixTests
{
    /// <summary>
    /// GazModem frames, reader/writer encodings and reply decoding, without a device.
    /// </summary>
    public class GazModemFrameTests
    {
        static byte[] Plate(params string[] s)
        {
            using (var w = GazModemReaderWriterFactory.CreateGazModemWriter()) { w.WriteZTStrings(s); return w.RawData; }
        }

        [Fact]
        public void BuiltFrame_IsFoundAndValidated_CorruptedOnesAreNot()
        {
            var raw = FrameFactory.CreateFrame(0x0102, 0x09, new byte[] { 0xAA, 0xBB }, 7).RawFrame;
            Assert.Equal(new byte[] { 0x68, 7, 0, 2, 1, 7, 0, 0x09, 0xAA, 0xBB }, raw.Take(10).ToArray());
            Assert.Equal(0x16, raw.Last());
            var junk = new List<byte> { 1, 2, 0x68, 3 };
            junk.AddRange(raw);
            junk.Add(0x55);
            var found = GazModemHelpers.GetFramesWrapped(junk.ToArray(), new GazModemProtocolSettings(), 10);
            Assert.Single(found);
            Assert.Equal(4, found[0].StartIdx);
            Assert.Equal(4 + raw.Length, found[0].StopIdx);
            var f = found[0].Frame;
            Assert.Equal(new object[] { (ushort)0x0102, (ushort)7, (byte)0x09, (ushort)7 }, new object[] { f.ReceiverAddress, f.SenderAddress, f.Code, f.Length });
            Assert.Equal(new byte[] { 0xAA, 0xBB }, f.Data);
            Assert.Equal(GazModemHelpers.CalculateCRC16(raw, 1, raw.Length - 4), f.CRC);

            foreach (var idx in new[] { raw.Length - 2, raw.Length - 1, 1, 9 })
            {
                var bad = (byte[])raw.Clone();
                bad[idx] ^= 0x01;
                Assert.Empty(GazModemHelpers.GetFrames(bad.ToList(), new GazModemProtocolSettings(), 1, null));
            }
            Assert.Empty(GazModemHelpers.GetFrames(raw.ToList(), new GazModemProtocolSettings(), 1, new byte[] { 0x89 }));
        }

        [Fact]
        public void Reply_DecodesIntoTypedAnswerByCode()
        {
            Func<byte, IFrame> reply = code => GazModemHelpers.GetFrames(FrameFactory.CreateFrame(0, code, Plate("EMU", "EMU-GM2", "123", "4", "5", "FW", "BL"), 1).RawFrame.ToList(), new GazModemProtocolSettings(), 1, null)[0];
            var resp = new GazModemResponse<DeviceInfo09>(reply(0x89), 0x89);
            Assert.Equal(GMResult.Ok, resp.Result);
            Assert.Equal(new[] { "EMU", "EMU-GM2", "123", "4", "5" }, new[] { resp.Answer.Manufacturer, resp.Answer.DeviceType, resp.Answer.SerialNumber, resp.Answer.DPTableVersion, resp.Answer.ZDTableVersion });
            Assert.Equal(new[] { "FW", "BL" }, resp.Answer.OtherInfo);
            var expected = new Dictionary<byte, GMResult> { { 0xB0, GMResult.AuthorizationRequest }, { 0x7F, GMResult.NoData_Error }, { 0x7E, GMResult.WrongData_NoCommand }, { 0xE5, GMResult.OK }, { 0x8A, GMResult.NotExpectedCode } };
            foreach (var e in expected)
            {
                var r = new GazModemResponse<DeviceInfo09>(reply(e.Key), 0x89);
                Assert.Equal(e.Value, r.Result);
                Assert.Null(r.Answer);
            }
        }

        [Fact]
        public void WriterAndReader_RoundTripEveryTypeAndDateLayout()
        {
            var values = new Dictionary<GMDataType, object>
            {
                { GMDataType.CHAR, (sbyte)-5 }, { GMDataType.SHORT, (short)-300 }, { GMDataType.INT, -70000 }, { GMDataType.UCHAR, (byte)200 },
                { GMDataType.USHORT, (ushort)60000 }, { GMDataType.ULONG, 4000000000u }, { GMDataType.FLOAT, 1.5f }, { GMDataType.DOUBLE, -2.25 },
                { GMDataType.BOOL, true }, { GMDataType.STRING, "Żółć" }, { GMDataType.LONG, -1L << 40 }, { GMDataType.ULONGLONG, ulong.MaxValue },
                { GMDataType.VECTOR_FLOAT, new[] { 1f, 2f } }, { GMDataType.VECTOR_STRING, new[] { "a", "b" } },
            };
            var t = new DateTime(2024, 3, 9, 14, 25, 36);
            byte[] raw;
            using (var w = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                foreach (var v in values) w.WriteValue(v.Key, v.Value);
                foreach (var dt in new[] { GMDateTime.FullDateTime, GMDateTime.RecordedDateTime, GMDateTime.DailyDateTime, GMDateTime.TimeAndDate }) w.WriteDateTime(dt, t);
                raw = w.RawData;
            }
            using (var r = GazModemReaderWriterFactory.CreateGazModemReader(raw))
            {
                foreach (var v in values) Assert.Equal(v.Value, r.GetValue(v.Key));
                Assert.Equal(t, r.GetDateTime(GMDateTime.FullDateTime));
                Assert.Equal(new DateTime(2024, 3, 9, 14, 25, 0), r.GetDateTime(GMDateTime.RecordedDateTime));
                Assert.Equal(new DateTime(2024, 3, 9, 14, 0, 0), r.GetDateTime(GMDateTime.DailyDateTime));
                Assert.Equal(new DateTime(2024, 3, 9, 14, 0, 0), r.GetDateTime(GMDateTime.TimeAndDate));
                Assert.Equal(r.BaseStream.Length, r.BaseStream.Position);
            }
            Assert.Equal(new byte[] { 5, 0x34, 0x12 }, RawDataFactory.GetData(5, 0x1234));
        }

        static DPTable_Param[] Dp()
        {
            return new[]
            {
                new DPTable_Param(0, "Vb", "m3", 0, 0x70 | (byte)GMDataType.ULONG),
                new DPTable_Param(1, "T", "'C", -2, 0xD0 | (byte)GMDataType.SHORT),
            };
        }

        [Fact]
        public void Tables_ParseFromReplies_DPTableAsCsv()
        {
            // DP table reply: N=2, I=0, then name, unit, exponent, format byte per parameter.
            byte[] dpReply;
            using (var w = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                w.WriteBytes(RawDataFactory.GetData(2, 0));
                foreach (var p in Dp()) w.WriteBytes(p.Data);
                dpReply = w.RawData;
            }
            var dp = new DPTableParams(dpReply);
            Assert.Equal(2, dp.ItemsNum);
            var table = new DPTable(dp.Parameters);
            Assert.Equal("T", table[1].Name);
            Assert.Equal(-2, table["T"].Exp);
            Assert.Equal(GMDataType.SHORT, table[1].ValueCode);
            Assert.True(table[1].IsDailyRecorded && table[1].IsRecorded && table[1].CanBeRead && !table[1].CanBeModified);
            Assert.Equal(new[] { "T" }, table.DailyRecordedParameters.Select(p => p.Name));

            var csv = Path.GetTempFileName();
            DPTable.GetDPTableCSV(table.Parameters, new StreamWriter(csv));
            Assert.Equal(new[] { "\"Indeks\";\"Nazwa\";\"Jednostka\";\"Wykładnik\"", "\"0\";\"Vb\";\"m3\";\"0\"", "\"1\";\"T\";\"'C\";\"-2\"" }, File.ReadAllLines(csv));
            File.Delete(csv);

            // Momentary records: N=2 records, n=2 parameters from I=0, sample index, then per record
            // a full time stamp and status + value of each momentary parameter.
            var storage = new GazModem2Device(null, 1) { DPTable = table };
            var momIdx = new MomentaryParams(new byte[] { 2, 0, 0, 0, 0, 1, 0 }, storage);
            storage.MomentaryRecordedDPTableParamIndexes = momIdx.Parameters;
            var t = new DateTime(2024, 1, 2, 3, 4, 5);
            byte[] recReply;
            using (var w = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                w.WriteBytes(new byte[] { 2, 2, 0, 0 });
                w.WriteDWordValue(40);
                for (int rec = 0; rec < 2; rec++)
                {
                    w.WriteDateTime(GMDateTime.FullDateTime, t.AddMinutes(rec));
                    w.WriteByte(0); w.WriteDWordValue((uint)(100 + rec));
                    w.WriteByte(1); w.WriteValue(GMDataType.SHORT, (short)(-rec));
                }
                recReply = w.RawData;
            }
            var mom = new MomentaryRecordedDataTable(recReply, storage);
            Assert.Equal(40u, mom.SampleIdx);
            Assert.Equal(new uint[] { 40, 40, 41, 41 }, mom.Records.Select(r => r.SampleIdx));
            Assert.Equal(new object[] { 100u, (short)0, 101u, (short)-1 }, mom.Records.Select(r => r.Value.Value));
            Assert.Equal(StatusVal.NoData, mom.Records[1].Value.Status);
            Assert.Equal(t.AddMinutes(1), mom.MomentaryValuesGroups[1].Time);
        }

        [Fact]
        public void GMTables_SaveAndLoadThroughBinder()
        {
            var tables = new GMTables
            {
                Info = new DeviceInfo09(Plate("EMU", "EMU-GM2", "1", "2", "3")),
                DP = new DPTable(Dp()),
                KWDB = new KWDBTable(new[] { new KWDBTableParam(0, 1), new KWDBTableParam(1, 0) }),
                ZD = new ZDTable(new[] { new ZDTable_Param(0, 3, "*Otwarcie", 0, 1) }),
            };
            var file = Path.GetTempFileName();
            GMTables.Serialize(tables, file);
            var back = GMTables.Deserialize(file);
            Assert.Equal("EMU-GM2", back.Info.DeviceType);
            Assert.Equal("T", back.DP[1].Name);
            Assert.Equal(new ushort[] { 1, 0 }, back.KWDB.Parameters.Select(p => p.Position));
            Assert.Equal(3, back.ZD.Parameters[0].Code);
            Assert.Equal(new ushort[] { 0, 1 }, back.ZD.Parameters[0].Parameters);
            // A file holding a type from another assembly is refused.
            using (var fs = File.Create(file))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, new Uri("http://127.0.0.1/"));
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => GMTables.Deserialize(file));
            File.Delete(file);
        }
    }
}
