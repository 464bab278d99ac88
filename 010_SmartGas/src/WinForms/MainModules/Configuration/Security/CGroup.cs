/*
 * Base for a named set of configuration objects that builds the requests to read and write them.
 * Subclasses supply Objects. GetRqsts prepares a get request for each readable object, and
 * PutRqsts prepares a put request for each writable object whose value has changed.
 */
using SmartGas.Objects;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.WinForms.MainModules.Configuration.Security
{
    public abstract class CGroup
    {
        protected SmartGasBase sG;
       
        public string Name { private set; get; }
        
        protected CGroup(string name, SmartGasBase sb)
        {
            this.Name = name;
            this.sG = sb;
        }

        public abstract Obj[] Objects { get; }
        
        public virtual IObjBase[] GetRqsts
        {
            get
            {
                List<IObjBase> lst = new List<IObjBase>();
                foreach (Obj itm in this.Objects)
                {
                    if (itm.CanRead)
                    {
                        // Clearing the table selection makes the read cover the whole table.
                        if (itm is ObjT)
                            (itm as ObjT).Selections = null;
                        lst.Add(itm.PreapareGetRequest());
                    }
                }
                return lst.ToArray();
            }
        }

        public virtual IObjBase[] PutRqsts
        {
            get
            {
                List<IObjBase> lst = new List<IObjBase>();
                foreach (Obj itm in this.Objects)
                {
                    if (itm.CanWrite && itm.HasChanged)
                    {
                        if (itm is ObjT)
                        {
                            // A table with no selection is written whole, from row 0 to the last
                            // saved row; e.g. 5 saved rows give the range 0..4.
                            if ((itm as ObjT).Selections == null || (itm as ObjT).Selections.Length == 0)
                            {
                                TBL_ACC_IDX idx = new TBL_ACC_IDX(0, (ushort)((itm as ObjTabList).ObjSaved.Count - 1));
                                (itm as ObjT).Selections = new TableOption[1] { idx };
                            }
                        }
                        lst.Add(itm.PreaparePutRequest());
                    }
                }
                return lst.ToArray();
            }
        }
    }
}
