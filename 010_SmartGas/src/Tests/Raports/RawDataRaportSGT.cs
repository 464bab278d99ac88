/*
 * Collects GetData from every test in the group and saves the array through a repository that
 * writes to the given stream.
 */
using SmartGas.WinForms.HelpersUC.Base;
using System.Linq;
using System.IO;

namespace SmartGas.Tests.Raports
{
    public class RawDataRaportSGT : IRaportGenerator
    {
        public void Generate(TestGroup group, Stream stream)
        {
            ITestDataRepository td = new TestDataRepoStream(stream);
            td.Save(Testelpers.GetAll(group).Select(x => x.GetData()).ToArray());
        }
    }
}
