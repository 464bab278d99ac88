/*
 * Turns zipped request data into request objects and applies them to configuration objects.
 * GetReqests opens a byte array as a zip, and Read turns each entry into requests: nested .zip
 * entries go through the loader's zip method, .csv entries through its stream method, and other
 * entries give nothing. Load and CombineBasicConfigWithFileConfig match requests to objects by Id,
 * run each matched request through that object's ExecuteResponse and set its ForceHasChanged, then
 * return the requests left without a match. The remaining properties hold one parsed container,
 * which Crs04FileService fills and checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq.Expressions;
using ICSharpCode.SharpZipLib.Checksum;
using SmartGas;
using SmartGas.Objects;
using SmartGasSender;
using SmartGas.Helpers;
using SmartGas.Layers.Objects.StdList.Helpers;

namespace EvmeLix
{
    public class CRS04ConfigFile
    {
        public string Name { get; set; }
        public byte[] Data { get; set; }
        public byte[] Extra { get; set; }
        public byte HeaderLength { get; set; }
        public UInt16 DataLength { get; set; }
        public UInt32 CRC { get; set; }

        /// <summary>
        /// Every object first saves its value state through SaveValueState2, even when there are no
        /// requests. For each object the last request with its Id wins, because of LastOrDefault:
        /// with two requests for Id 5, only the later one is executed and removed from the
        /// leftovers. Returns an empty array, never null, when either input is null or every
        /// request matched.
        /// </summary>
        public static IObjBase[] CombineBasicConfigWithFileConfig(Obj[] objToLoad, IObjBase[] rqstsFrom)
        {
            //zapamietuję stan pierwszy obiektów
            if (objToLoad != null)
            {
                foreach (var x in objToLoad)
                {
                    x.SaveValueState2();
                }
            }

            if (rqstsFrom != null && objToLoad != null)
            {
                var loeft = rqstsFrom.ToList();

                foreach (Obj x in objToLoad)
                {
                    var toExecute = rqstsFrom.LastOrDefault(z => z.Header.Id == x.Id);
                    if (toExecute != null)
                    {
                        x.ExecuteResponse(toExecute, true);// mimo iz z pliku, trzeba wymusic na dany obiekt zeby sie wyslal
                        x.ForceHasChanged = true;
                        loeft.Remove(toExecute);
                    }
                }

                if (loeft.Count > 0)
                {
                    return loeft.ToArray();
                }
            }
            return new IObjBase[] { };
        }

        /// <summary>
        /// Metoda do przypisania requestow do odpowiednich obiektow.
        /// </summary>
        public static IObjBase[] Load(StdObjSet objSet, IObjBase[] rqstsToLoadFrom, Obj[] objToLoadTo, bool forceCheck)
        {
            // A request for WPP_ACCESS_PERMISSIONS is executed on that object of objSet, whether
            // or not it is in objToLoadTo. It is queued for the permission refresh only when
            // ExecuteResponse returns 0, and it is never removed from the leftovers, so it is
            // always returned. Every other request goes to the first object with the same Id.
            if (rqstsToLoadFrom != null && objToLoadTo != null)
            {
                var loeft = rqstsToLoadFrom.ToList();
                List<Obj> objTab = new List<Obj>();
                Tuple<IObjBase,Obj> objGps = null;


                foreach (var x in rqstsToLoadFrom)
                {
                    var toExecute = objToLoadTo.FirstOrDefault(z => z.Id == x.Header.Id);
                    if (x.Header.Id == objSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.Id)
                    {
                        if ((UInt16)objSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.ExecuteResponse(x, true) == 0)
                        {
                            objTab.Add(objSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS);
                        }
                    }
                    else
                    {
                        if (toExecute != null)
                        {
                            // The object with Id 0x0100 is held back and executed after the loop,
                            // so it is applied after all the others. If several requests carry
                            // that Id, only the last one stored in objGps is executed; the earlier
                            // ones skip removal and stay in the leftovers.
                            if (toExecute.Id == 0x0100)
                            {
                                objGps = new Tuple<IObjBase, Obj>(x, toExecute);
                                continue;
                            }
                            else
                            {
                                toExecute.ExecuteResponse(x, false);// mimo iz z pliku, trzeba wymusic na dany obiekt zeby sie wyslal

                                // With forceCheck every matched object gets ForceHasChanged.
                                // Otherwise only write-only objects (CanWrite without CanRead) get
                                // it; an object that is both readable and writable ends with
                                // false.
                                if (forceCheck)
                                {
                                    toExecute.ForceHasChanged = true;
                                }
                                else if (!toExecute.CanRead && toExecute.CanWrite)
                                {
                                    toExecute.ForceHasChanged = true;
                                }
                                else
                                {
                                    toExecute.ForceHasChanged = false;
                                }

                                loeft.Remove(x);
                            }
                        }
                    }
                }

                // The deferred object gets the same execution and the same ForceHasChanged rule as
                // in the loop.
                if (objGps != null)
                {
                    var x = objGps.Item1;
                    var toExecute = objGps.Item2;

                    toExecute.ExecuteResponse(x, false);// mimo iz z pliku, trzeba wymusic na dany obiekt zeby sie wyslal

                    if (forceCheck)
                    {
                        toExecute.ForceHasChanged = true;
                    }
                    else if (!toExecute.CanRead && toExecute.CanWrite)
                    {
                        toExecute.ForceHasChanged = true;
                    }
                    else
                    {
                        toExecute.ForceHasChanged = false;
                    }

                    loeft.Remove(x);
                }

                // The loader is built from every readable object of objSet, sorted by Id, as Id,
                // Name and Description entries. It is built even when objTab is empty.
                AccPermissionLoader accLoader = new AccPermissionLoader(objSet.GetAllObj().Where(w => w.CanRead).OrderBy(w => w.Id).Select(w => new AccessLvlObj() { Id = w.Id, Name = w.Name, Description = w.Description }).ToArray());

                foreach (var x in objTab)
                {
                    accLoader.RefreshObjSave(x as ObjTabFixed, objSet, true);
                }

                // Unmatched requests are returned. An empty array comes back when none remain or
                // when either input is null.
                if (loeft.Count > 0)
                {
                    return loeft.ToArray();
                }
            }
            return new IObjBase[] { };
        }



        /// <summary>
        /// Every entry of the zip is read in order and its requests appended. Returns null, not an
        /// empty array, when no entry yields a request.
        /// </summary>
        public static IObjBase[] GetReqests(byte[] data, StdObjSet objSet)
        {
            List<IObjBase> obs = new List<IObjBase>();
            RequestLoaderCSV rqstLoader = new RequestLoaderCSV(objSet);
            using (var unzippedData = new MemoryStream(data))
            {
                using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(unzippedData))
                {
                    foreach(ZipEntry zipEntry in zip)
                    {
                        var t = Read(zip, zipEntry, rqstLoader);
                        if(t != null)
                        {
                            obs.AddRange(t);
                        }
                    }
                }
            }
            if(obs.Count > 0)
            {
                return obs.ToArray();
            }
            return null;
        }

        /// <summary>
        /// The loader method is chosen by extension, compared case-sensitively, so a name ending
        /// ".ZIP" or ".CSV" yields null and is skipped. A nested zip is read into a buffer of the
        /// entry's uncompressed Size and passed with null as the second argument. The jagged result
        /// is flattened into one array.
        /// </summary>
        private static IObjBase[] Read(ZipFile zip, ZipEntry zipEntry, IRequestLoader rqstLoader)
        {
            using (var zis = zip.GetInputStream(zipEntry))
            {
                IObjBase[][] rqsts = null;

                if (Path.GetExtension(zipEntry.Name) == ".zip")
                {
                    byte[] data = new byte[zipEntry.Size];
                    zis.Read(data, 0, data.Length);
                    rqsts = rqstLoader.LoadRequestsFromZip(data, null);
                }
                else if (Path.GetExtension(zipEntry.Name) == ".csv")
                {
                    rqsts = new List<IObjBase[]>() { rqstLoader.LoadRequests(zis) }.ToArray();
                }
                return rqsts != null ? rqsts.SelectMany(z=> z).ToArray() : null;
            }

        }
    }
}
