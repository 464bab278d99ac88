/*
 * Writes a report of one test group to a stream.
 */
using System.IO;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests.Raports
{
    public interface IRaportGenerator
    {
        void Generate(TestGroup group, Stream stream);
    }
}
