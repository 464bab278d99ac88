/*
 * Persists TestData records by serializing a single TempTestAll container through
 * SerializerHelpers, either to a file path or to a stream. Both repositories read the whole
 * container, replace records whose Id matches and write everything back, so each Save is a full
 * read-modify-write. TestDataRepo can also store a test selection as plain text, one Id per line,
 * in the same file.
 */
using System;
using EvmeLix;
using System.Linq;
using System.IO;
using System.Text;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests
{
    public class TestDataRepo : ITestDataRepository
    {
        private string filePath;
        public TestDataRepo(string fPath)
        {
            // Missing files get an empty container so that GetAll and Save always have something
            // to deserialize.
            filePath = fPath;

            if (!File.Exists(fPath))
            {
                SerializerHelpers.Serialize(new TempTestAll(), fPath);
            }
        }

        /// <summary>
        /// Replaces the file's entire content with the Ids, one per line; AppendLine uses
        /// Environment.NewLine, which matches ReadTestScript's "\r\n" split on Windows.
        /// </summary>
        public void SaveTestScript(TestModel[] tests)
        {
            var ss = new StringBuilder();

            foreach (var t in tests)
            {
                ss.AppendLine(t.Id.ToString());
            }

            File.WriteAllText(filePath, ss.ToString());
        }

        public int[] ReadTestScript()
        {
            var content = File.ReadAllText(filePath);
            var selections = new System.Collections.Generic.List<int>();

            // Empty lines are dropped, and int.Parse throws on any line that is not an integer.
            foreach (var r in content.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                selections.Add(int.Parse(r));
            }

            return selections.ToArray();
        }

        public TestData[] GetAll()
        {
            var temp = ((TempTestAll)SerializerHelpers.Deserialize(filePath)).Data;
            return temp.ToArray();
        }

        public void Save(TestData[] tData)
        {
            var res = (TempTestAll)SerializerHelpers.Deserialize(filePath);

            foreach (var t in tData)
            {
                // The old record is removed before the new one is added, which keeps one entry per
                // Id; the replaced record moves to the end of the list. If tData holds two records
                // with one Id, the later one wins.
                var sdf = res.Data.Where(w => w.Id == t.Id).FirstOrDefault();
                if (sdf != null)
                {
                    res.Data.Remove(sdf);
                }
                res.Data.Add(t);
            }

            SerializerHelpers.Serialize(res, filePath);
        }
    }

    public class TestDataRepoStream : ITestDataRepository
    {
        private Stream filePath;
        /// <summary>
        /// Offset where the container begins. Every read and write rewinds here, so GetAll and Save
        /// can share the stream without tracking where the last operation stopped.
        /// </summary>
        private long postion;

        public TestDataRepoStream(Stream fPath)
        {
            filePath = fPath;
            postion = fPath.Position;

            // An empty stream gets an empty container so the first GetAll has something to
            // deserialize.
            if (fPath.Length == 0)
            {
                SerializerHelpers.Serialize(new TempTestAll(), fPath);
            }
        }

        public TestData[] GetAll()
        {
            filePath.Position = postion;
            var temp = ((TempTestAll)SerializerHelpers.Deserialize(filePath)).Data;
            return temp.ToArray();
        }

        public void Save(TestData[] tData)
        {
            filePath.Position = postion;
            var res = (TempTestAll)SerializerHelpers.Deserialize(filePath);

            foreach (var t in tData)
            {
                var sdf = res.Data.Where(w => w.Id == t.Id).FirstOrDefault();
                if (sdf != null)
                {
                    res.Data.Remove(sdf);
                }
                res.Data.Add(t);
            }

            // Deserializing moved the position past the container, so it is rewound before the
            // container is overwritten in place.
            filePath.Position = postion;

            SerializerHelpers.Serialize(res, filePath);
        }
    }
}
