/*
 * Acts as a ring-buffer table: Latch appends a blank row deep-cloned from the original row
 * definition and drops the oldest row once MaxElements is reached. IsInitialised becomes true
 * after the first latch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvmeLix;
using SmartGas.Common;
using SmartGas.Objects.Validators;
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    [Serializable]
    public class ObjTabRing : ObjTabList, ILatched
    {
        public bool IsInitialised { get; private set; }

        /// <summary>
        /// Empties the rows without raising a change notification and leaves IsInitialised as it
        /// was.
        /// </summary>
        public void Clear()
        {
            ObjSaved.Clear();
        }

        public void Latch()
        {
            List<Obj> rowList = new List<Obj>();
            foreach (Obj rowSchem in orgRowDef)
            {
                rowList.Add(SerializerHelpers.DeepClone<Obj>(rowSchem));
            }

            // Example: MaxElements 3 with 3 rows removes row 0 and then appends, leaving 3 rows.
            if (ObjSaved.Count >= MaxElements)
            {
                ObjSaved.RemoveAt(0);
            }
            ObjSaved.Add(rowList.ToArray());
            OnPropertyChanged("ObjSaved");
            IsInitialised = true;
        }

        public ObjTabRing(Obj[] rowDef, Obj[][] dataToInit, int maxSize, IObjDefinitions definitions, ushort id)
            :base(rowDef,dataToInit,maxSize, definitions, id)
        {

        }

        protected override void AfterInit(Obj[][] dataToInit) 
        {
            if (dataToInit == null)
            {
                ObjSaved = new List<Obj[]>();
            }
            else
            {
                // Uses the given rows as they are; the row arrays are not cloned.
                ObjSaved = new List<Obj[]>(dataToInit);
            }
        }
    }
}
