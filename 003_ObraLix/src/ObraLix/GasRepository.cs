/*
 * Keeps a text file per device type that lists the names of selected parameters, and turns it back
 * into parameter rows and a selection list. The file holds a count line followed by one name per
 * line. SaveGas writes it, GetGasLastIdxs reads it against the current table, and GetGasTablesRec
 * marks each readable and modifiable item as selected when its Index matches a saved row. The
 * table service and directory come from the constructor and are shared by all methods.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using EvmeLix;
using DORRENIX;
using ObraLix.Modules.Configuration.Base;

namespace ObraLix
{
    public class GasRepository
    {
        IDeviceStructsHelpers tablesService = null;
        private string dirPath = null;
        public GasRepository(IDeviceStructsHelpers tablesRepo, string gasDir)
        {
            tablesService = tablesRepo;
            dirPath = gasDir;
        }

        /// <summary>
        /// Creates the directory if needed and names the file after the device type; a type ABC
        /// that needs no cleaning gives ABC_GAS.txt inside dirPath.
        /// </summary>
        private string GetGasFileName(DeviceInfo09 infoPlate)
        {
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            string devName = infoPlate.DeviceType + "_GAS";
            devName = PathHelpers.CleanFileName(devName);
            return Path.Combine(dirPath, devName + ".txt");
        }

        public void SaveGas(DPTable_Param[] dpItems, DeviceInfo09 infoPlate)
        {
            // The false argument overwrites any earlier list rather than appending to it.
            using (StreamWriter sw = new StreamWriter(GetGasFileName(infoPlate), false))
            {
                sw.WriteLine(dpItems.Length);
                foreach (DPTable_Param parItem in dpItems)
                {
                    sw.WriteLine(parItem.Name);
                }
            }
        }

        public DPTable_Param[] GetGasLastIdxs(DeviceInfo09 infoPlate)
        {
            List<DPTable_Param> retList = new List<DPTable_Param>();
            if (infoPlate != null)
            {
                if (File.Exists(GetGasFileName(infoPlate)))
                {
                    using (StreamReader sw = new StreamReader(GetGasFileName(infoPlate)))
                    {
                        // The first line must parse as an int, and the loop reads at most that
                        // many names. Names no longer in the table are skipped, so the result can
                        // be shorter than the count.
                        int count = int.Parse(sw.ReadLine());
                        var properVersion = tablesService.GetProperTable(infoPlate.DeviceType, infoPlate.DPTableVersion);
                        var properTable = properVersion != null ? properVersion.DPTable : null;
                        if (properTable != null)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                string dpParam = sw.ReadLine();
                                var dpEl = properTable.FirstOrDefault(w => w.Name == dpParam);
                                if (dpEl != null)
                                {
                                    retList.Add(dpEl);
                                }
                            }
                        }
                    }
                }
            }
            // Returning an empty array rather than null lets GetGasTablesRec call FirstOrDefault
            // on the result directly.
            if (retList.Count <= 0)
            {
                return new DPTable_Param[0];
            }
            return retList.ToArray();
        }

        public List<SelectConfigItem<EvmeLix.GazModem.DPItem>> GetGasTablesRec(DeviceInfo09 info)
        {
            // A null plate yields an empty array here, so this call runs without throwing before
            // the null check below.
            DPTable_Param[] lastIdxs = GetGasLastIdxs(info);
            List<SelectConfigItem<EvmeLix.GazModem.DPItem>> devList = new List<SelectConfigItem<EvmeLix.GazModem.DPItem>>();
            if (info == null)
            {
                return devList;
            }
            // Any exception is swallowed, and the entries added so far are returned.
            try
            {
                EvmeLix.GazModem.DPVersion devTab = tablesService.GetProperTable(info.DeviceType, info.DPTableVersion);
                if (devTab != null)
                {
                    EvmeLix.GazModem.DPItem[] items = new EvmeLix.GazModem.DPItem[0];

                    items = devTab.DPItems.Where(p => p.CanBeRead && p.CanBeModified).ToArray();
                    if (items.Count() > 0)
                    {
                        foreach (var item in items)
                        {
                            // Saved rows are matched by Index, since GetGasLastIdxs has already
                            // resolved the stored names to rows of the same table.
                            var itemGasBool = lastIdxs.FirstOrDefault(w => w.Index == item.Index);
                            bool isbool = false;
                            if (itemGasBool != null)
                                isbool = true;
                            devList.Add(new SelectConfigItem<EvmeLix.GazModem.DPItem>(item, isbool));
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return devList;
        }
    }
}
