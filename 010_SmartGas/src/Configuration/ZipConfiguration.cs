/*
 * Writes the CSV streams produced by ConfigGenerator into a zip archive on the given stream,
 * naming the entries by position: 0.csv, 1.csv and so on.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace SmartGas.Configuration
{
    public  class ZipConfiguration
    {
        public ZipConfiguration()
        {
        }

        public void Generate(SmartGas.Objects.Obj[] objsToSave, Stream stream)
        {
           using (ZipFile zs = ZipFile.Create(stream))
            {
                zs.BeginUpdate();

                ConfigGenerator configGenerator = new ConfigGenerator();

                MemoryStream[] lstMs = configGenerator.Generate(objsToSave);
                
                for(int i = 0; i<lstMs.Length; i++)
                {
                    CustomStaticDataSource staticData = new CustomStaticDataSource(); // MemoryStreamWrappers
                    
                    MemoryStream ms = lstMs[i];
           
                    staticData.SetStream(ms);
                    // Names follow ConfigGenerator's array order, so the last entry holds the
                    // simple objects when any were written.
                    zs.Add(staticData, i.ToString()+".csv");
                }
               

               // Entries reach the archive only when the update is committed.
               zs.CommitUpdate();

          }
        }
    }
}
