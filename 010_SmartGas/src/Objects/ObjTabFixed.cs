/*
 * Fixed-size table that starts with MaxElements rows, each a deep clone of the ObjToSave row
 * template. The leading rows are then overwritten cell by cell with the supplied initial data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvmeLix;

namespace SmartGas.Objects
{
    /// <summary>
    /// Объект таблицы с фиксированным размером 
    /// </summary>
    [Serializable]
    public class ObjTabFixed : ObjTabList
    {
        public ObjTabFixed(Obj[] rowDef, Obj[][] dataToInit, int maxSize, IObjDefinitions definitions, ushort id) :
            base(rowDef, dataToInit, maxSize, definitions, id)
        { }

        protected override void AfterInit(Obj[][] dataToInit)
        {
            // Each row gets its own clones, so editing one row's objects leaves the other rows and
            // the template unchanged.
            for (int i = 0; i < MaxElements; i++)
            {
                var tmp = new List<Obj>();
                foreach (var obj in ObjToSave)
                {
                    tmp.Add(SerializerHelpers.DeepClone(obj));
                }
                ObjSaved.Add(tmp.ToArray());
            }

            // Cells are placed by position into existing rows and stored as given, without
            // cloning, so dataToInit may have at most MaxElements rows and no row longer than the
            // template.
            if (dataToInit != null)
                for (int i = 0; i < dataToInit.Length; i++)
                {
                    for (int j = 0; j < dataToInit[i].Length; j++)
                    {
                        ObjSaved[i][j] = dataToInit[i][j];
                    }
                }
        }
    }
}
