/*
 * Writes each test's log entries as text in Windows code page 1250, one block per test: an "Id.
 * Name" heading, one line per entry with time, level and message, and then a blank line. Tests
 * without logs are skipped.
 */
using System.IO;
using System.Text;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests.Raports
{
    public class LogTestRaport : IRaportGenerator
    {
        public void Generate(TestGroup group, Stream stream)
        {
            StreamWriter sw = new StreamWriter(stream, Encoding.GetEncoding(1250));
            sw.AutoFlush = true;
            foreach (TestModel test in Testelpers.GetAll(group))
            {
                if (test.Logs.Count != 0)
                {
                    sw.WriteLine(string.Format("{0}. {1}", test.Id, test.Name));

                    foreach (NLog.LogEventInfo log in test.Logs)
                    {
                        sw.WriteLine(string.Format("{0} {1} {2}", log.TimeStamp, log.Level, log.Message));
                    }
                    sw.WriteLine();
                }
            }
        }
    }
}
