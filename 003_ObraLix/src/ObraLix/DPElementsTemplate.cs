/*
 * Holds a named set of raw parameter values for one device type and table version, and turns them
 * into decoded values through the parameter table passed in at construction.
 */
using System.Collections.Generic;
using EvmeLix;
using System.Linq;
using System;

namespace ObraLix
{
    public class DPElementsTemplate
    {
        public DPElementsTemplate(string name, string devType, string dpVer, EvmeLix.GazModem.DPVersion dp, List<DataToSend> vals)
        {
            DPTable = dp;
            Name = name;
            DeviceType = devType;
            DPVer = dpVer;
            DPValues = vals;
        }

        public string Name { get; private set; }

        public string DeviceType { get; private set; }

        protected string DPVer { get; private set; }

        public List<DataToSend> DPValues { get; private set; }

        public EvmeLix.GazModem.DPVersion DPTable { get; private set; }

        /// <summary>
        /// Builds a new list on each read. For every raw entry it takes the table row whose Index
        /// equals the entry's StartIdx, reads that row's ValueCode from RawData at offset 0, and
        /// marks the value OK. With no table the list stays empty.
        /// </summary>
        public List<DPVal> DPValues2
        {
            get 
            {
                List<DPVal> retVal = new List<DPVal>();
                foreach (DataToSend item in DPValues)
                {
                    if (DPTable != null)
                    {
                        var dpRow = DPTable.DPTable.FirstOrDefault(d => d.Index == item.StartIdx);
                        using (IGazModemReader reader = EvmeLix.Factories.GazModemReaderWriterFactory.CreateGazModemReader(item.RawData, 0))
                        {
                            object Value = reader.GetValue(dpRow.ValueCode);
                            retVal.Add(new DPVal(dpRow, Value, StatusVal.OK));
                        }
                    }
                }
                return retVal;
            }
        }
    }
}
