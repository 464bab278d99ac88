/*
 * Turns an array of configuration objects into UTF-16 CSV text streams: one per composite or
 * tab-list object, plus one shared stream for all other objects. Composite and tab-list objects
 * are rendered at once through a single SaveObjToCsv helper. Other objects are only queued on that
 * helper and rendered together after the loop. The per-object streams keep input order, and the
 * shared stream comes last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using SmartGas.Objects;
using SmartGas.WinForms.UI.Master;

namespace SmartGas.Configuration
{
    class ConfigGenerator : IConfigGenerator
    {
        // Convert Config object to bynary array.
        public MemoryStream[] Generate(Obj[] objToSave)
        {
            // Added to the result only when the simple objects produce some text, so input with no
            // simple objects yields no stream for them.
            MemoryStream streamForSimpleObjects = new MemoryStream();
          
            List<MemoryStream> lstMss = new List<MemoryStream>();
            // UnicodeEncoding's default constructor gives little-endian UTF-16 with a byte order
            // mark, so each StreamWriter on a fresh stream writes that mark before the CSV text.
            UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
             
           
            SaveObjToCsv tmpSaveObjtToCsv = new SaveObjToCsv();
            StringBuilder sb = new StringBuilder();
          
           
            foreach (var obj in objToSave)
            {
                 // The composite test comes first, so an object that is both a composite and an
                 // ObjTabList takes this branch. Example: inputs [composite A, simple B, tab list
                 // C, simple D] give streams [A, C, B+D].
                 if (obj is IObjDataComposite)
                {

                    MemoryStream mssForComposite = new MemoryStream();
                    StringBuilder temp = new StringBuilder();

                    temp = tmpSaveObjtToCsv.FillWithData(obj as IObjDataComposite);
                    StreamWriter swForGroup = new StreamWriter(mssForComposite, unicodeEncoding);

                    // If writing or flushing throws, the exception is dropped and this stream is
                    // not added, so later streams move up one place.
                    try
                    {
                        swForGroup.Write(temp.ToString());
                        swForGroup.Flush();
                        lstMss.Add(mssForComposite);

                    }
                    catch (Exception)
                    {

                    }
                }
                else if (obj is ObjTabList)
                 {

                     MemoryStream mssForArchives = new MemoryStream();
                     StringBuilder temp = new StringBuilder();

                     temp = tmpSaveObjtToCsv.FillWithData(obj as ObjTabList);
                     StreamWriter swForArchive = new StreamWriter(mssForArchives, unicodeEncoding);

                     try
                     {
                         swForArchive.Write(temp.ToString());
                         swForArchive.Flush();
                         lstMss.Add(mssForArchives);

                     }
                     catch (Exception)
                     {

                     }
                 
                 
                 }
                 else
                {
                    // Only queued here; nothing is written for it until after the loop.
                    tmpSaveObjtToCsv.AddSimpleObjectToSave(obj);
                }
            }

            sb = tmpSaveObjtToCsv.FillWithData();
            // An empty render skips the shared stream, so the result can be an empty array.
            if (sb.ToString().Length > 0)
            {


                StreamWriter sw = new StreamWriter(streamForSimpleObjects, unicodeEncoding);

                try
                {
                    sw.Write(sb.ToString());
                    sw.Flush();
                    lstMss.Add(streamForSimpleObjects);

                }
                catch (Exception)
                {

                }
            }

           

            // Streams come back positioned at the end of their data, since nothing seeks back
            // after Flush.
            return lstMss.ToArray();
        }
    }
}
