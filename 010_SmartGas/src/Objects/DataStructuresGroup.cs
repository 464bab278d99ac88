/*
 * Builds the data-structure objects. There are three standard definitions (periodic volume,
 * periodic energy and monthly), and each feeds a current composite, a latched composite and a ring
 * archive. Four user structures start with no members. Each standard definition lists the Ids of
 * objects that StandardDataStructs picks from the supplied object set. Definitions are created
 * before the composites and archives that read them; moving those lines earlier would hand them
 * null.
 */
using SmartGas.Helpers;
using SmartGas.Properties;
using System;
using System.Linq;

namespace SmartGas.Objects
{
    [Serializable]
    public class DataStructuresGroup : StdObjListGroup
    {
        public override string Name
        {
            get { return Resources.StrukturyDanych; }
        }

        public override string Description
        {
            get { return this.Name; }
        }

        public override string Image { get { return "sgdatastructs"; } }

        public ObjDataCompositeLatched PERIODIC_VOLUME_DATA_LATCHED { get; private set; }
        public ObjDataComposite PERIODIC_VOLUME_DATA_CURRENT { get; private set; }
        public ObjDefinition PERIODIC_VOLUME_DATA_DEF { get; private set; }
        public ObjDataCompositeLatched PERIODIC_ENERGY_DATA_LATCHED { get; private set; }
        public ObjDataComposite PERIODIC_ENERGY_DATA_CURRENT { get; private set; }
        public ObjDefinition PERIODIC_ENERGY_DATA_DEF { get; private set; }
        public ObjDataCompositeLatched MONTHLY_DATA_LATCHED { get; private set; }
        public ObjDataComposite MONTHLY_DATA_CURRENT { get; private set; }
        public ObjDefinition MONTHLY_DATA_DEF { get; private set; }
        public ObjTabRing PERIODIC_VOLUME_DATA_ARCHIVE { get; private set; }
        public ObjTabRing PERIODIC_ENERGY_DATA_ARCHIVE { get; private set; }
        public ObjTabRing MONTHLY_ARCHIVE { get; private set; }
        public ObjDataComposite USER_STRUCTURE_1 { get; private set; }
        public ObjDefinition USER_STRUCTURE_1_DEF { get; private set; }
        public ObjDataComposite USER_STRUCTURE_2 { get; private set; }
        public ObjDefinition USER_STRUCTURE_2_DEF { get; private set; }
        public ObjDataComposite USER_STRUCTURE_3 { get; private set; }
        public ObjDefinition USER_STRUCTURE_3_DEF { get; private set; }
        public ObjDataComposite USER_STRUCTURE_4 { get; private set; }
        public ObjDefinition USER_STRUCTURE_4_DEF { get; private set; }
        public ObjID OBJ_ID { get; private set; }
        public DataStructuresGroup(IObjDefinitions nameService, StdObjSet objSet)
        {
            OBJ_ID = new ObjID(nameService, 0xFFFF);

            // Only the Ids are kept. Select and ToArray preserve the order in which
            // StandardDataStructs returns the objects.
            PERIODIC_VOLUME_DATA_DEF = new ObjDefinition(
                objSet,
                StandardDataStructs.GetStdPeriodVolume(objSet).Select(z => z.Id).ToArray(), nameService, 1313);
            // The current and latched composites share one definition object, so both follow the
            // same member list.
            PERIODIC_VOLUME_DATA_CURRENT = new ObjDataComposite(PERIODIC_VOLUME_DATA_DEF, nameService, 1298);
            PERIODIC_VOLUME_DATA_LATCHED =
                new ObjDataCompositeLatched(PERIODIC_VOLUME_DATA_DEF,
                 nameService, 1297);

            // Energy follows the same pattern as volume: first the definition from
            // GetStdPeriodEnergy, then the current and latched composites built on it.
            PERIODIC_ENERGY_DATA_DEF =
                new ObjDefinition(
                    objSet,
                    StandardDataStructs.GetStdPeriodEnergy(objSet).Select(z => z.Id).ToArray(), nameService, 1315);
            PERIODIC_ENERGY_DATA_CURRENT =
                new ObjDataComposite(PERIODIC_ENERGY_DATA_DEF, nameService, 1300);
            PERIODIC_ENERGY_DATA_LATCHED =
                new ObjDataCompositeLatched(PERIODIC_ENERGY_DATA_DEF, nameService, 1299);

            // The monthly definition comes from GetStdMonth and likewise feeds both a current and
            // a latched composite.
            MONTHLY_DATA_DEF = new ObjDefinition(
                objSet,
                StandardDataStructs.GetStdMonth(objSet).Select(z => z.Id).ToArray(), nameService, 1317);
            MONTHLY_DATA_CURRENT =
                new ObjDataComposite(MONTHLY_DATA_DEF, nameService, 1302);
            MONTHLY_DATA_LATCHED =
                new ObjDataCompositeLatched(MONTHLY_DATA_DEF, nameService, 1301);

            // User structure definitions get empty Id arrays, so their composites start with no
            // members.
            USER_STRUCTURE_1_DEF = new ObjDefinition(objSet, new UInt16[] { }, nameService, 1319);
            USER_STRUCTURE_2_DEF = new ObjDefinition(objSet, new UInt16[] { }, nameService, 1320);
            USER_STRUCTURE_3_DEF = new ObjDefinition(objSet, new UInt16[] { }, nameService, 1321);
            USER_STRUCTURE_4_DEF = new ObjDefinition(objSet, new UInt16[] { }, nameService, 1322);

            // Each user composite is built only after its definition, which it takes as its first
            // argument.
            USER_STRUCTURE_1 = new ObjDataComposite(USER_STRUCTURE_1_DEF, nameService, 1303);
            USER_STRUCTURE_2 = new ObjDataComposite(USER_STRUCTURE_2_DEF, nameService, 1304);
            USER_STRUCTURE_3 = new ObjDataComposite(USER_STRUCTURE_3_DEF, nameService, 1305);
            USER_STRUCTURE_4 = new ObjDataComposite(USER_STRUCTURE_4_DEF, nameService, 1306);

            // Each archive takes the definition's Definition value as it stands at this point in
            // the constructor, after the definition has been filled from StandardDataStructs. All
            // three archives pass null and 1024 the same way.
            PERIODIC_VOLUME_DATA_ARCHIVE =
                new ObjTabRing(
                    PERIODIC_VOLUME_DATA_DEF.Definition, null, 1024, nameService, 1541);

            PERIODIC_ENERGY_DATA_ARCHIVE =
                 new ObjTabRing(
                     PERIODIC_ENERGY_DATA_DEF.Definition, null, 1024, nameService, 1542);

            MONTHLY_ARCHIVE =
                new ObjTabRing(
                    MONTHLY_DATA_DEF.Definition, null, 1024, nameService, 1543);
        }
    }
}
