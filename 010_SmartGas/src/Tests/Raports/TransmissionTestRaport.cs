/*
 * Writes a transmission report for each test: a heading, then text built from the test's
 * transmission log and the split time. Only tests with log entries are included, judged by Logs
 * rather than by DataTransmission.
 */
using EvmeLix;
using SmartGas.WinForms.HelpersUC.Base;
using System;
using System.IO;
using System.Linq;

namespace SmartGas.Tests.Raports
{
    public class TransmissionTestRaport : IRaportGenerator
    {
        TimeSpan spTime;
        public TransmissionTestRaport(TimeSpan splitTime)
        {
            spTime = splitTime;
        }

        public void Generate(TestGroup group, Stream stream)
        {
            // The default StreamWriter encoding is UTF-8; AutoFlush sends each line to the stream,
            // since the writer is never disposed.
            StreamWriter sw = new StreamWriter(stream);
            sw.AutoFlush = true;
            // dane z logów transmisji
            foreach (TestModel test in Testelpers.GetAll(group))
            {
                if (test.Logs.Count != 0)
                {
                    sw.WriteLine(string.Format("{0}. {1}", test.Id, test.Name));
                    sw.WriteLine(EvmeLix.TransmisionLogHelpers.GenerateRaport(test.DataTransmission.ToArray(), spTime));
                }
            }
        }
    }
}
