using System;
using System.IO;
using System.Linq;
using SmartGas;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Helpers;
using SmartGas.Objects;
using Xunit;

namespace Embedded.Tests.SmartGasTests
{
    public class ObjectLayerTests
    {
        static IObjBase[] Parse(bool isResponse, params IObjBase[] objs)
        {
            var layer = new ObjectLayer(isResponse);
            using (var ms = new MemoryStream(objs.SelectMany(o => o.GetBinary()).ToArray()))
                layer.InitBinary(ms);
            return layer.ObjActions;
        }

        [Fact]
        public void TableRequests_WithEachOptionParseBack()
        {
            var options = new TableOption[]
            {
                new TBL_ACC_IDX(2, 7), new TBL_ACC_TIME(new DateTime(2024, 1, 2, 3, 4, 5), new DateTime(2024, 1, 3)),
                new TBL_ACC_TIME_BACK(new DateTime(2024, 2, 1), 12), new TBL_ACC_TOTAL_IDX(100000, 3),
                new TBL_ACC_COLS(new ushort[] { 0x409, 0x20c }), new TBL_ACC_COLS_INFO_REQEST(),
                new TBL_ACC_TIME_BACK_REL_Request(TimeSpan.FromHours(2), TimeSpan.FromHours(1)),
            };
            var get = (ObjTab)Parse(false, new ObjTab(0x610, true, options, false))[0];
            Assert.True(get.Header.IsGet);
            Assert.Equal(options.Select(o => o.GetType()), get.Selections.Select(o => o.GetType()));
            Assert.Equal(options.SelectMany(o => o.GetBinary()), get.Selections.SelectMany(o => o.GetBinary()));

            var answerOptions = new TableOption[] { new TBL_ACC_TIME_BACK_REL_Response(new DateTime(2024, 1, 1), new DateTime(2024, 1, 2)), new TBL_ACC_COLS(new ushort[] { 0x103, 0x20c }) };
            var rows = new ObjTabData(0x610, true, answerOptions, null, true);
            rows.DataRows = new[] { new byte[] { 5, 0x10, 0x00 }, new byte[] { 6, 0x20, 0x00 } };
            var answer = (ObjTabData)Parse(true, rows)[0];
            Assert.IsType<TBL_ACC_TIME_BACK_REL_Response>(answer.Selections[0]);
            Assert.Equal(new[] { 6, 0x20, 0 }.Select(b => (byte)b), answer.DataRows[1]);
            Assert.Equal(new ushort[] { 0x103, 0x20c }, answer.ObjectsData[0].Select(o => o.Header.Id));

            var error = (ObjTabResponseError)Parse(true, new ObjTabResponseError(0x610, new TableOption[] { new TBL_ACC_IDX(1, 1) }, 0x8008, true))[0];
            Assert.Equal(ObjErrorCode.OBJD_ERR_TBL_OUT_OF_RANGE, error.Error);
            Assert.IsType<TBL_ACC_IDX>(error.Selections.Single());
        }

        [Fact]
        public void ArchiveTable_AnswersTimeBackToItsFirstRow_AndRefusesATotalIndexItHasNot()
        {
            var table = ((StdObjSet)ObjSetFactory.GetCRS04Set(null)).CountersUsageObjGroup.COUNTERS_ARCHIVE;
            var t0 = new DateTime(2024, 1, 1);
            for (int i = 0; i < 3; i++)
            {
                table.Latch();
                ((ObjVal<DateTime>)table.ObjSaved[i][0]).Value = t0.AddHours(i);
            }
            var rows = Assert.IsType<ObjTabData>(table.PreapareResponse(new ObjTab(table.Id, true, new TableOption[] { new TBL_ACC_TIME_BACK(t0.AddHours(2), 3) }, false)));
            Assert.Equal(3, rows.DataRows.Length);
            var error = Assert.IsType<ObjTabResponseError>(table.PreapareResponse(new ObjTab(table.Id, true, new TableOption[] { new TBL_ACC_TOTAL_IDX(5, 2) }, false)));
            Assert.Equal(ObjErrorCode.OBJD_ERR_TBL_OUT_OF_RANGE, error.Error);
        }

        [Fact]
        public void SimulatedMeter_TrimsATableAnswerToItsBuffer()
        {
            var set = (StdObjSet)ObjSetFactory.GetCRS04Set(null);
            var table = set.CountersUsageObjGroup.COUNTERS_ARCHIVE;
            var t0 = new DateTime(2024, 1, 1);
            for (int i = 0; i < 10; i++)
            {
                table.Latch();
                ((ObjVal<DateTime>)table.ObjSaved[i][0]).Value = t0.AddHours(i);
            }
            var meter = new SlaveSmartGasStandardOBJs(false, new DatagramFactoryBase(DatagramCreationPolicy.Stream), new AccLvl(set.ProtocolParamsGroup.WPP_ACCESS_PASS_TABLE),
                new AccessLevelService(set.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS), set, new AccessLevelActive(set.ProtocolParamsGroup.WPP_ACCESS_CONTROL_OBLIGATORY), 60000);
            Func<TableOption, byte[]> ask = option =>
            {
                using (var ms = new MemoryStream(new ObjTab(table.Id, true, new[] { option }, false).GetBinary()))
                    return meter.PreapareResponse(ms);
            };
            var rowLength = ask(new TBL_ACC_IDX(0, 9)).Length - ask(new TBL_ACC_IDX(0, 8)).Length;
            foreach (var option in new Func<TableOption>[] { () => new TBL_ACC_TIME_BACK(t0.AddHours(9), 10), () => new TBL_ACC_IDX(0, 9), () => new TBL_ACC_TIME(t0, t0.AddHours(9)) })
            {
                meter.MaxBufferOut = 60000;
                var full = ask(option());
                meter.MaxBufferOut = (ushort)(full.Length - rowLength * 5 / 2);
                var trimmed = ask(option());
                Assert.Equal(full.Length - rowLength * 3, trimmed.Length);
            }
        }

        [Fact]
        public void PlainFixedAndVariableObjects_RequestsAndResponsesParseBack()
        {
            var set = (StdObjSet)ObjSetFactory.GetCRS04Set(null);
            set.ClockObjGroup.TIME_ZONE_OFFSET.Value = -4;
            set.ModemObjGroup.GPRS_APN.Value = "internet";
            var puts = Parse(false, set.ClockObjGroup.TIME_ZONE_OFFSET.PreaparePutRequest(), set.ModemObjGroup.GPRS_APN.PreaparePutRequest(), set.ModemObjGroup.GSM_BTS_LAC.PreapareGetRequest());
            Assert.IsType<ObjMainData<ObjDataFixed>>(puts[0]);
            Assert.IsType<ObjMainData<ObjDataVar1B>>(puts[1]);
            Assert.IsType<ObjMainNoData>(puts[2]);
            Assert.Equal(new byte[] { 0xFC }, ((IObjDataBase)puts[0]).ValueData);

            var other = (StdObjSet)ObjSetFactory.GetCRS04Set(null);
            Assert.Equal(ObjErrorCode.OBJD_OK, other.ModemObjGroup.GPRS_APN.ExecuteResponse(new ObjMainData<ObjDataVar1B>(new ObjHeader(true, 1291), new ObjDataVar1B(((IObjDataBase)puts[1]).ValueData))));
            Assert.Equal("internet", other.ModemObjGroup.GPRS_APN.Value);
            var refused = Parse(true, new ObjResponseError(1291, 0x8003))[0];
            Assert.Equal(ObjErrorCode.OBJD_ERR_WRITE_DENIED, other.ModemObjGroup.GPRS_APN.ExecuteResponse(refused));
            Assert.StartsWith("Not proper ID", Assert.Throws<Exception>(() => Parse(false, new ObjMainNoData(true, 0x050))).Message);
        }

        [Fact]
        public void SimulatedMeter_AnswersGetAppliesPutAndRefusesByAccessLevel()
        {
            var set = (StdObjSet)ObjSetFactory.GetCRS04Set(null);
            set.InfoObjGroup.SERIAL_NBR.Value = 777;
            ((ObjVal<uint>)set.ProtocolParamsGroup.WPP_ACCESS_PASS_TABLE.ObjSaved[1][0]).Value = 1234;
            ((ObjVal<byte>)set.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.ObjSaved[0x103][1]).Value = 2;
            set.ProtocolParamsGroup.WPP_ACCESS_CONTROL_OBLIGATORY.Value = true;
            var level = new AccLvl(set.ProtocolParamsGroup.WPP_ACCESS_PASS_TABLE);
            var meter = new SlaveSmartGasStandardOBJs(false, new DatagramFactoryBase(DatagramCreationPolicy.Stream), level,
                new AccessLevelService(set.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS), set, new AccessLevelActive(set.ProtocolParamsGroup.WPP_ACCESS_CONTROL_OBLIGATORY), 1000);
            var master = (StdObjSet)ObjSetFactory.GetCRS04Set(null);
            master.ClockObjGroup.TIME_ZONE_OFFSET.Value = 8;
            Func<IObjBase[], IObjBase[]> ask = rq =>
            {
                using (var ms = new MemoryStream(rq.SelectMany(o => o.GetBinary()).ToArray()))
                using (var answer = new MemoryStream(meter.PreapareResponse(ms)))
                {
                    var layer = new ObjectLayer(true);
                    layer.InitBinary(answer);
                    return layer.ObjActions;
                }
            };

            var got = ask(new[] { master.InfoObjGroup.SERIAL_NBR.PreapareGetRequest(), new ObjMainNoData(true, 0x1FE) });
            Assert.Equal(ObjErrorCode.OBJD_OK, master.InfoObjGroup.SERIAL_NBR.ExecuteResponse(got[0]));
            Assert.Equal(777u, master.InfoObjGroup.SERIAL_NBR.Value);
            Assert.Equal(ObjErrorCode.OBJD_ERR_NOT_FOUND, ((ObjResponseError)got[1]).Error);

            var put = master.ClockObjGroup.TIME_ZONE_OFFSET.PreaparePutRequest();
            Assert.Equal(ObjErrorCode.OBJD_ERR_ACCLVL_ERROR, ((ObjResponseError)ask(new[] { put })[0]).Error);
            level.Level = 2; level.Password = 1;
            Assert.Equal(ObjErrorCode.OBJD_ERR_ACCPASS_ERROR, ((ObjResponseError)ask(new[] { put })[0]).Error);
            Assert.Equal(0, set.ClockObjGroup.TIME_ZONE_OFFSET.Value);
            level.Password = 1234;
            Assert.Equal(ObjErrorCode.OBJD_OK, master.ClockObjGroup.TIME_ZONE_OFFSET.ExecuteResponse(ask(new[] { put })[0]));
            Assert.Equal(8, set.ClockObjGroup.TIME_ZONE_OFFSET.Value);
        }
    }
}
