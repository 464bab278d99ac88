/*
 * Writes the checked objects of a list to a device and then reads them back to verify the write.
 * Put requests, led by optional permission requests, go out in one GetResponse call on the
 * isolated sender. Unchecked objects are then restored to their earlier values in the isolated
 * object set. If the put produced responses, a second call reads back the readable objects whose
 * put did not fail. The call throws when any put failed or the read-back bytes differ from those
 * sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.Objects;

namespace SmartGas.Configuration
{
    public class SetDeviceConfig
    {
        SmartGasBase _sG;

        public SetDeviceConfig(SmartGasBase sG)
        {
            _sG = sG;
            
        }

        public void SetConfiguration(List<ObjChecked> newObj, IObjBase[] permissionSendRqst, IObjBase[] permissionGetRqst)
        {

            // Deferred query: it is re-evaluated each time newValues is enumerated, so the put
            // list and the get list both see the current checked state.
            var newValues = from y in newObj
                                where y._IsChecked == true
                                select y._Obj;

            List<IObjBase> lstIobjBase = new List<IObjBase>();


            // Permission requests come before the value writes in the request array.
            if (permissionSendRqst != null && permissionSendRqst.Length > 0)
            {
                lstIobjBase.AddRange((IObjBase[])permissionSendRqst);
            }
            lstIobjBase.AddRange((from z in newValues select z.PreaparePutRequest()).ToArray());

            Obj[] obPutResp = _sG.SmartGasSenderIsolated.GetResponse(lstIobjBase.ToArray());

            // Keeps the ExtraData of each put request whose Id belongs to a readable object in
            // ObjSet; these are the bytes the read-back must reproduce. This query and the
            // flattened one below are deferred and are evaluated only when SequenceEqual runs.
            var allAllowedExtraValues = from w in lstIobjBase
                         where
     (from s in (from we in _sG.ObjSet.GetAllObj()
                 where we.CanRead == true
                 select we)
      select s.Id).Contains(w.Header.Id)
                         select w.ExtraData;


            var exptraPutBytes = from x in allAllowedExtraValues from ex in x select ex;

            // Runs after the put whatever its outcome, undoing local edits on objects the user
            // left unchecked.
            bringBackNotSendedObjs(newObj);

            // just in case 
            if (obPutResp != null && obPutResp.Length > 0)
            {

                // Reached only when the put produced responses; otherwise nothing is read back and
                // no exception is thrown.
                List<IObjBase> lstIobjBaseGet = new List<IObjBase>();
                //bring back permission objs to list 
                if (permissionGetRqst != null && permissionGetRqst.Length > 0)
                {
                    lstIobjBaseGet.AddRange((IObjBase[])permissionGetRqst);
                }

                lstIobjBaseGet.AddRange((from z in newValues
                                         where z.CanRead == true
                                         select z.PreapareGetRequest()).ToArray());

                // Drops any Id whose put response reported a nonzero LastOperation or marks the
                // object unreadable, so failed or write-only objects are not read back.
                var idListWithoutFailedPut = from i in lstIobjBaseGet
                                             select i.Header.Id
                                                 into f
                                                 let notAllowedToRead = (from o in obPutResp where (ushort)o.LastOperation != 0 || o.CanRead == false select o.Id)
                                                 where !notAllowedToRead.Contains(f)
                                                 select f;

                var objGet = from p in lstIobjBaseGet
                             where idListWithoutFailedPut.Contains(p.Header.Id)
                             select p;

                Obj[] objGetResp = _sG.SmartGasSenderIsolated.GetResponse(objGet.ToArray());

                // Compares the concatenated ExtraData of all get responses, in order, with the
                // concatenated put bytes. A difference in order, length or content, or any failed
                // put, raises the exception.
                if (obPutResp.Any(a => (ushort)a.LastOperation != 0) || !objGetResp.SelectMany(r => r.InitObj.ExtraData).SequenceEqual(exptraPutBytes))
                    throw new Exception("Wystąpił błąd, lub któryś z obiektów jest tylko do odczytu, sprawdź historię pakietów w celu weryfikacji");
            }
        }

        private void bringBackNotSendedObjs(List<ObjChecked> newOldValues)
        {


            var notChecked = from w in newOldValues
                             where w._IsChecked == false
                             select w;



            foreach (var item in notChecked)
            {
                // Only objects with an InitObj have a saved value to restore. The matching object
                // is looked up by Id in the isolated set, not in newOldValues.
                if (item._Obj.InitObj != null)
                {
                    List<Obj> lstObjs = new List<Obj>(_sG.ObjSetIsolated.GetAllObj());
                    (lstObjs.Where(w => w.Id == item._Obj.Id)).FirstOrDefault().RestoreValue();
                }
            }
        }
    }
}
