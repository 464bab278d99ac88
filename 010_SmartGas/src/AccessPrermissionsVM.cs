/*
 * Presents the device's readable or writable objects as a checklist of access levels, and turns
 * the checked ones into requests for the WPP_ACCESS_PERMISSIONS table. Send and Get build their
 * requests through Execute and hand them to sG.SmartGasSender. Their callbacks then either uncheck
 * the levels each answer covers or pass matching answers to RefreshObjSave. The two ReadFromFile
 * overloads load the same table from CRS04 or CSV data and feed each accepted entry through
 * RefreshObjSave. SaveToFile writes the checked levels to CSV, and the checklist built in the
 * constructor is the state every method shares.
 */
using System;
using System.Linq;

using EvmeLix;
using System.IO;
using System.Collections.Generic;
using SmartGas.Layers.Objects.StdList.Helpers;
using SmartGas.Objects;
using SmartGas.WinForms.UI.Master;
using SmartGasSender;
using SmartGas.Helpers;

namespace SmartGas
{


    public class AccessPrermissionsVM : NotificationBase
    {
        /// <summary>
        /// Defaults to true, so the Send callback unchecks levels that an answer covers unless the
        /// user turns this off.
        /// </summary>
        private bool m_UncheckAfterSend = true;

        AccessLvlObj[] accessLvls;
        /// <summary>
        /// Private copy of the permissions table, passed as the template to makeGetPutRqst by
        /// Execute.
        /// </summary>
        ObjTabFixed permissionTab;

        SmartGasBase sG;

        /// <summary>
        /// Recounted on each read; Item_PropertyChanged re-announces it whenever any level raises
        /// PropertyChanged, so bound counters follow the checkboxes.
        /// </summary>
        public int CheckedElements
        {
            get
            {
                return AccessLvls.Count(w => { return w.IsChecked; });
            }
        }



        public AccessLvlObj[] AccessLvls
        {
            get { return accessLvls; }
            private set
            {
                accessLvls = value;
                OnPropertyChanged("AccessLvls");
            }
        }

        public AccessPrermissionsVM(SmartGasBase sg)
        {
            sG = sg;
            // Only objects that can be read or written become levels, sorted by Id; the
            // AccessLvlObj instances are new, so checking one does not touch the object set.
            AccessLvls = sg.ObjSet.GetAllObj().Where(w => { return w.CanRead || w.CanWrite; }).OrderBy(w => w.Id).Select(w => new AccessLvlObj { Id = w.Id, Name = w.Name, Description = w.Description }).ToArray();
            foreach (var o in AccessLvls)
            {
                // Routes every level's PropertyChanged to Item_PropertyChanged so CheckedElements
                // is announced again.
                o.PropertyChanged += Item_PropertyChanged;
            }

            // The clone has Selections and ObjSaved emptied, so these resets leave the object in
            // the shared set untouched and requests start from a blank table.
            permissionTab = sg.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.DeepClone() as ObjTabFixed;
            permissionTab.Selections = null;
            permissionTab.ObjSaved.Clear();

        }

        void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("CheckedElements");
        }

        /// <summary>
        /// A fresh AccPermissionLoader over the current levels is made per call; fromFile is true
        /// only when called from the ReadFromFile overloads.
        /// </summary>
        private void RefreshObjSave(ObjTabFixed tmp, StdObjSet objSet, bool fromFile = false)
        {
            AccPermissionLoader apl = new AccPermissionLoader(AccessLvls);
            apl.RefreshObjSave(tmp, objSet, fromFile);
        }




        /// <summary>
        /// Returns an empty array when nothing is checked, so callers test Length instead of null;
        /// otherwise makeGetPutRqst decides how many requests the checked levels yield.
        /// </summary>
        private IObjBase[] Execute(bool isGet = false)
        {
            AccPermissionLoader apl = new AccPermissionLoader(AccessLvls);
            if (AccessLvls.Where(w => { return w.IsChecked; }).ToArray().Length != 0)
            {
                return apl.makeGetPutRqst(AccessLvls.Where(w => { return w.IsChecked; }).ToArray(), permissionTab, isGet, true);
            }
            return new IObjBase[0];
        }

        /// <summary>
        /// Builds the full request set on every read just to test that it is non-empty.
        /// </summary>
        public bool CanSend
        {
            get
            {
                return Execute(false).Length != 0;
            }
        }

        public bool UncheckAfterSend
        {
            get { return m_UncheckAfterSend; }
            set
            {
                m_UncheckAfterSend = value;
                OnPropertyChanged("UncheckAfterSend");
            }
        }

        /// <summary>
        /// Returns null when there is nothing to send; otherwise returns what GetResponse returns,
        /// with the callback run on the answers.
        /// </summary>
        public Obj[] Send()
        {

            var requests = Execute(false);
            if (requests.Length != 0)
            {
                return sG.SmartGasSender.GetResponse((ans) =>
                {

                    if (UncheckAfterSend && ans != null)
                    {
                        foreach (Obj item in ans)
                        {
                            if (item.InitObj != null && item.InitObj.Header.IsGet)
                            {
                                // Each qualifying answer carries a TBL_ACC_IDX range in its first
                                // selection, and every level whose Id lies in that range is
                                // unchecked.
                                var permit = ((item as ObjT).Selections[0] as TBL_ACC_IDX);
                                // Enumerable.Range takes a start and a count, so the count is
                                // taken from StartIdx to StopIdx inclusive; with StartIdx 5 and
                                // StopIdx 7 the ids are 5, 6 and 7.
                                var perm = Enumerable.Range(permit.StartIdx, permit.StopIdx - permit.StartIdx + 1).Select(z => (ushort)z).ToArray();
                                foreach (var uncheck in AccessLvls)
                                {
                                    if (perm.Contains(uncheck.Id))
                                        uncheck.IsChecked = false;
                                }
                            }
                        }
                    }

                }, requests);
            }
            return null;
        }

        public bool CanGet
        {
            get
            {
                return Execute(true).Length != 0;

            }
        }

        /// <summary>
        /// Only answers to get requests whose Id equals the permissions table's Id reach
        /// RefreshObjSave; a null answer set leaves the checklist as it is.
        /// </summary>
        public Obj[] Get()
        {
            var requests = Execute(true);
            if (requests.Length != 0)
            {
                return sG.SmartGasSender.GetResponse((ans) =>
                {
                    if (ans != null)
                    {
                        foreach (var item in ans.Where(z => (z.InitObj != null && z.InitObj.Header.IsGet) && z.Id == sG.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.Id))
                        {
                            RefreshObjSave(item as ObjTabFixed, sG.ObjSet);
                        }
                    }

                }, requests);
            }
            return null;
        }

        public void ReadFromFile(string fname)
        {

            IObjBase[] reqests = null;

            // The extension is compared after lowering the name, so ".CRS04" also takes the CRS04
            // path; every other extension is read as CSV.
            if (Path.GetExtension(fname.ToLower()) == ".crs04")
            {
                var reader = new EvmeLix.Crs04FileService();
                reqests = CRS04ConfigFile.GetReqests(reader.Read(fname).Data, sG.ObjSet);
            }
            else
            {
                IRequestLoader tmp = new RequestLoaderCSV(sG.ObjSet);
                reqests = tmp.LoadRequests(fname);
            }

            if (reqests != null && reqests.Length != 0)
            {
                List<Obj> permissionResults = new List<Obj>();
                foreach (var item in reqests)
                {
                    // ExecuteResponse runs on the shared table object itself and an entry is kept
                    // only when it returns 0; the DeepClone result is taken after that call, from
                    // the table as it then stands.
                    if (item.Header.Id == sG.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.Id && (ushort)sG.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.ExecuteResponse(item, true) == 0)
                    {
                        permissionResults.Add(sG.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.DeepClone() as ObjTabFixed);
                    }

                }
                // Entries are applied in file order, with fromFile set.
                foreach (var item in permissionResults)
                {
                    RefreshObjSave(item as ObjTabFixed, sG.ObjSet, true);
                }

            }
        }

        /// <summary>
        /// Same flow as the path overload, but the caller picks the format with crs04 instead of a
        /// file extension.
        /// </summary>
        public void ReadFromFile(MemoryStream ms, bool crs04)
        {

            IObjBase[] reqests = null;

            if (crs04)
            {
                var reader = new EvmeLix.Crs04FileService();
                reqests = CRS04ConfigFile.GetReqests(reader.Read(ms).Data, sG.ObjSet);
            }
            else
            {
                IRequestLoader tmp = new RequestLoaderCSV(sG.ObjSet);
                reqests = tmp.LoadRequests(ms);
            }

            if (reqests != null && reqests.Length != 0)
            {
                List<Obj> permissionResults = new List<Obj>();
                foreach (var item in reqests)
                {
                    if (item.Header.Id == sG.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.Id && (ushort)sG.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.ExecuteResponse(item, true) == 0)
                    {
                        permissionResults.Add(sG.ObjSet.ProtocolParamsGroup.WPP_ACCESS_PERMISSIONS.DeepClone() as ObjTabFixed);
                    }

                }
                foreach (var item in permissionResults)
                {
                    RefreshObjSave(item as ObjTabFixed, sG.ObjSet, true);
                }

            }
        }

        /// <summary>
        /// Returns false and writes nothing when no level is checked; otherwise only the checked
        /// levels go to SavePermissions.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            SaveObjToCsv result = new SaveObjToCsv();
            var chcecked = AccessLvls.Where(z => (z.IsChecked));
            if (chcecked != null && chcecked.Any())
            {
                result.SavePermissions(chcecked.ToArray(), fileName);
                return true;
            }
            return false;
        }

    }
}
