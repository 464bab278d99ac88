using System;
using System.IO;
using System.Linq;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using ICSharpCode.SharpZipLib.Zip;
using SmartGas;
using SmartGas.Tests;
using SmartGas.Tests.Base;
using SmartGas.Tests.Raports;
using SmartGas.WinForms.HelpersUC.Base;
using Xunit;

namespace Embedded.Tests.SmartGasSuiteTests
{
    /// <summary>
    /// The conformance suite (SmartGas.Tests) run against the meter stand-in as the "Testy
    /// protokołu" module runs it, and its reports.
    /// </summary>
    public class TestSuiteTests : Embedded.Tests.SmartGasTests.MeterFixture, IClassFixture<Embedded.Tests.SmartGasTests.TcpMeter>
    {
        public TestSuiteTests(Embedded.Tests.SmartGasTests.TcpMeter meter) : base(Embedded.Tests.SmartGasTests.TcpMeter.MeterPort) { }

        TestGroup RunGroup(SmartGasBase sg, string name)
        {
            var suite = new TestSuite(sg);
            var group = suite.AllTests.Elements.OfType<TestGroup>().Single(g => g.Name == name);
            var executor = new TestExecutor();
            executor.StartAsync(sg, group.GetAll().ToArray());
            for (int i = 0; i < 1200 && (executor.IsActive || executor.StopTime == null); i++)
                Thread.Sleep(100);
            Assert.False(executor.IsActive);
            return group;
        }

        [Fact]
        public void ObjectGroup_RunsAgainstMeter_AndReportsEachResult()
        {
            var sg = Connect();
            var group = RunGroup(sg, "Obiekty");
            var tests = group.GetAll();
            Assert.All(tests, t => Assert.NotNull(t.StopTime));
            Assert.Equal(TestResultCode.Success, tests.Single(t => t.Id == 14).Result);
            Assert.Equal(TestResultCode.Success, tests.Single(t => t.Id == 15).Result);
            Assert.Equal(TestResultCode.Success, tests.Single(t => t.Id == 63).Result);
            // The simulator refuses 33 characters with its validator's code 4, not
            // OBJD_ERR_WRONG_SIZE, and takes a 1998 clock: both tests are reported as failed.
            Assert.Equal(TestResultCode.Failed, tests.Single(t => t.Id == 17).Result);
            Assert.Equal(TestResultCode.Failed, tests.Single(t => t.Id == 18).Result);
            Assert.Equal(tests.Count(t => t.Result == TestResultCode.Success), group.GroupTestResultsCount().Item1);
            Assert.Equal(tests.Count(t => t.Result == TestResultCode.Failed), group.GroupTestResultsCount().Item2);
            // The connection's settings are put back after the run and the session goes on.
            var serial = sg.SmartGasSender.GetResponse(sg.ObjSet.InfoObjGroup.SERIAL_NBR.PreapareGetRequest());
            Assert.Equal(SmartGas.Objects.ObjErrorCode.OBJD_OK, serial.Single().LastOperation);
        }

        [Fact]
        public void DatagramGroup_FailsOnlyTheTestsTheMeterCannotPass()
        {
            var group = RunGroup(Connect(), "Warstwa datagramowa");
            // The acknowledgement names the last datagram received in order (2); 1 meets the
            // simulator's code 4, 3 and 6 never send the datagram that asks for an answer (3 sends
            // 1, 2, 3, 5 of the six its packet takes here, 6 four of the five of its second packet),
            // and 62 reads WPP_KEY, which the simulator lets be read.
            Assert.Equal(new[] { 1, 3, 6, 62 }, group.GetAll().Where(t => t.Result != TestResultCode.Success).Select(t => t.Id));
        }

        [Fact]
        public void Reports_DocxZipLogAndTransmission_HoldTheResults()
        {
            var sg = Connect();
            var group = RunGroup(sg, "Obiekty");
            var logo = new System.Drawing.Bitmap(20, 10);

            var docx = new MemoryStream();
            new DocTestRaport(logo).Generate(group, docx);
            docx.Position = 0;
            using (var doc = WordprocessingDocument.Open(docx, false))
            {
                string text = doc.MainDocumentPart.Document.Body.InnerText;
                Assert.Contains("Raport wykonanych testów", text);
                Assert.Contains("Test ustawiania wartości obiektu CLIENT_ID", text);
                Assert.Contains("Liczba testów ukończonych pozytywnie: " + group.GroupTestResultsCount().Item1, text);
                Assert.Single(doc.MainDocumentPart.HeaderParts.First(h => h.ImageParts.Any()).ImageParts);
            }

            var zip = new MemoryStream();
            new CompleteZipTestRaport(new[] {
                Tuple.Create<string, IRaportGenerator>("Raport.docx", new DocTestRaport(logo)),
                Tuple.Create<string, IRaportGenerator>("Logs.txt", new LogTestRaport()),
                Tuple.Create<string, IRaportGenerator>("LogsT.txt", new TransmissionTestRaport(TimeSpan.FromMilliseconds(700))),
                Tuple.Create<string, IRaportGenerator>("AllData.sgt", new RawDataRaportSGT()) }).Generate(group, zip);
            zip.Position = 0;
            using (var zf = new ZipFile(zip))
            {
                Assert.Equal(new[] { "AllData.sgt", "Logs.txt", "LogsT.txt", "Raport.docx" }, zf.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
                Assert.All(zf.Cast<ZipEntry>(), e => Assert.True(e.Size > 0, e.Name));
                string log = new StreamReader(zf.GetInputStream(zf.GetEntry("Logs.txt")), System.Text.Encoding.GetEncoding(1250)).ReadToEnd();
                Assert.Contains("14. Test ustawiania wartości obiektu CLIENT_ID", log);
            }
        }
    }
}
