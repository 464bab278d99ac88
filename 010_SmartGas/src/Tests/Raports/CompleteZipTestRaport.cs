/*
 * Bundles several report generators into one zip. Each generator writes into its own memory
 * stream, which is added as an entry named by the tuple's string. All entries are written when
 * CommitUpdate runs.
 */
using ICSharpCode.SharpZipLib.Zip;
using SmartGas.WinForms.HelpersUC.Base;
using System;
using System.IO;

namespace SmartGas.Tests.Raports
{
    public class CompleteZipTestRaport : IRaportGenerator
    {
        Tuple<string, IRaportGenerator>[] raportCreators;

        public CompleteZipTestRaport(Tuple<string, IRaportGenerator>[] raports)
        {
            raportCreators = raports;
        }

        public void Generate(TestGroup group, Stream stream)
        {
            using (ZipFile zipFile = ZipFile.Create(stream))
            {
                zipFile.BeginUpdate();

                // Entries are added in array order, and each tuple's string becomes the entry's
                // path in the archive.
                foreach (var kvp in raportCreators)
                {
                    CustomStaticDataSource css = new CustomStaticDataSource();
                    MemoryStream ms = new MemoryStream();
                    kvp.Item2.Generate(group, ms);
                    css.SetStream(ms);
                    zipFile.Add(css, kvp.Item1);
                }

                zipFile.CommitUpdate();
            }

        }
    }
}
