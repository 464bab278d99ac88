/*
 * Keeps a set of AccessLvlObj entries in step with a permission table. RefreshObjSave copies read
 * and write levels from the table's loaded rows into the entries, marking changed ones when
 * loading from a file. makeGetPutRqst turns entries into table get or put requests, one per run of
 * consecutive ids. IsChecked links the two steps, since the marks set during a file load decide
 * what is later written. ArrayMerger flattens several arrays into one.
 */
using EvmeLix;
using SmartGas.Layers.Objects.StdList.Helpers;
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.Helpers
{
    public class AccPermissionLoader
    {

        /// <summary>
        /// Entries updated in place by RefreshObjSave; makeGetPutRqst works on whatever list it is
        /// given instead.
        /// </summary>
        private AccessLvlObj[] objListAll;

        public AccPermissionLoader(AccessLvlObj[] set) {
            objListAll = set;
        }

        public void RefreshObjSave(ObjTabFixed tmp, StdObjSet objSet, bool fromFile = false)
        {
            try
            {
                var tabSel = new TableOptions(tmp.Selections);
                //naplní načtenými parametry pole objListAll
                if (tabSel.Index != null)
                {
                    // Row i of ObjSaved belongs to id StartIdx + i, so with StartIdx 5 the third
                    // row updates the entry with id 7; rows without a matching entry are skipped.
                    // Any exception ends the copy without notice, leaving earlier rows applied.
                    for (var i = 0; i < tmp.ObjSaved.Count; i++)
                    {
                        var objInfo = objListAll.FirstOrDefault(w => w.Id == (i + tabSel.Index.StartIdx));
                        if (objInfo != null)
                        {
                            var readLvlInfo = tmp.ObjSaved[i].FirstOrDefault(z => z.Id == objSet.ProtocolParamsGroup.ACCLVL_READ.Id);
                            var writeLvlInfo = tmp.ObjSaved[i].FirstOrDefault(z => z.Id == objSet.ProtocolParamsGroup.ACCLVL_WRITE.Id);

                            if (readLvlInfo != null)
                            {
                                // Only a file load marks an entry whose level differs, so
                                // makeGetPutRqst with considerOnlyChecked will write it back.
                                if (fromFile && objInfo.ReadLvl != (readLvlInfo as ObjVal<byte>).Value)
                                    objInfo.IsChecked = true;

                                objInfo.ReadLvl = (readLvlInfo as ObjVal<byte>).Value;
                            }

                            if (writeLvlInfo != null)
                            {
                                if (fromFile && objInfo.WriteLvl != (writeLvlInfo as ObjVal<byte>).Value)
                                    objInfo.IsChecked = true;

                                objInfo.WriteLvl = (writeLvlInfo as ObjVal<byte>).Value;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Vytvoření požadavků pro čtení nebo zápis
        /// </summary>
        /// <returns></returns>
        public IObjBase[] makeGetPutRqst(
            AccessLvlObj[] objList,
            ObjTabFixed permissionTab,
            bool isGet = false,
            bool considerOnlyChecked = true)
        {
            //vezme jenom zaškrtnuté položky
            AccessLvlObj[] filtObjInfo = null;
            // With nothing checked, a put returns no requests, while a get falls back to every
            // entry.
            if (considerOnlyChecked)
            {
                filtObjInfo = objList.Where(w => w.IsChecked).ToArray();
                if (filtObjInfo.Length == 0)
                {
                    if (!isGet)
                    {
                        return new IObjBase[] { };
                    }
                    else
                    {
                        filtObjInfo = objList;
                    }
                }
            }
            else
                filtObjInfo = objList;


            List<IObjBase> Rqts = new List<IObjBase>();

            /// rozdělí zaškrtnuté položky do skupin
            var grpObj = new List<List<PermissionObj>>();
            List<PermissionObj> arr = new List<PermissionObj>();
            // Entries are split into runs where each id is one more than the previous, so input is
            // expected in ascending id order. Example: ids 3, 4, 5, 9 give the groups 3 to 5 and
            // 9.
            for (var i = 0; i < filtObjInfo.Length; i++)
            {
                if (i == 0 || arr.Last().Id + 1 == filtObjInfo[i].Id)
                {
                    arr.Add(new PermissionObj(filtObjInfo[i].Id, filtObjInfo[i].ReadLvl, filtObjInfo[i].WriteLvl));
                }
                else
                {
                    grpObj.Add(arr);
                    arr = new List<PermissionObj>();
                    arr.Add(new PermissionObj(filtObjInfo[i].Id, filtObjInfo[i].ReadLvl, filtObjInfo[i].WriteLvl));
                }
            }
            if (arr.Count > 0)
                grpObj.Add(arr);



            foreach (var objGr in grpObj)
            {
                // Each group's rows are built for its id range and filled with the read level in
                // column 0 and the write level in column 1. The table's Selections and ObjSaved
                // are overwritten before each request is prepared, so after the call the table
                // holds the last group.
                var objs = SmartGasHelpers.CreatePrototypeTabObjects(permissionTab, objGr.First().Id, objGr.Last().Id, null);
                for (int i = 0; i < objGr.Count; i++)
                {
                    objs.Item1[i][0].ValueStr = objGr[i].ReadLvl.ToString();
                    objs.Item1[i][1].ValueStr = objGr[i].WriteLvl.ToString();
                }

                permissionTab.Selections = objs.Item2;
                permissionTab.ObjSaved = objs.Item1.ToList();

                IObjBase Rqt = null;
                if (isGet)
                {
                    Rqt = permissionTab.PreapareGetRequest();
                }
                else
                {
                    Rqt = permissionTab.PreaparePutRequest();
                }
                Rqts.Add(Rqt);
            }


            if (Rqts.Count > 0)
                return Rqts.ToArray();
            else
                return new IObjBase[]{ };
        }
    }


    public class ArrayMerger<T>
    {
        public static T[] swapToDimensionArrayInOne(IEnumerable<T[]> twoDArray)
        {
            List<T> merged = new List<T>();
            if (twoDArray.Count() > 0)
            {
                // Null inner arrays are skipped; an empty input, or one whose arrays are all null,
                // gives an empty array.
                if (!twoDArray.All(a => a == null || a.Count() < 0))
                {
                    foreach (var item in twoDArray)
                    {
                        if (item != null)
                            merged.AddRange(item);
                    }
                }
            }
            return merged.ToArray();
        }
    }
}
