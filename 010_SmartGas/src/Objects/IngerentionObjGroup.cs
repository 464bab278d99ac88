/*
 * Groups fifteen tamper values into three identical blocks of five: REMOVE, OPEN and MAGNETIC.
 * Each block holds a time, a duration, a count, a volume and an energy. The constructor creates
 * every value once, passing a starting value, the shared nameService, a number and a DataBinary
 * object chosen for the value's type. Because the setters are private, this class assigns the
 * values nowhere else. Name, Description and Image supply the group's display text and image key.
 */
using System;
using SmartGas.Properties;
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    /// <summary>
    /// Marked Serializable, so the backing fields of the auto-properties, which hold the ObjVal
    /// instances, are part of the serialized object.
    /// </summary>
    [Serializable]
    public class IngerentionObjGroup : StdObjListGroup
    {
        public override string Name { get { return Resources.Ingerencja; } }
        /// <summary>
        /// Description reuses Name, so both show the same resource text.
        /// </summary>
        public override string Description { get { return Name; } }
        public override string Image { get { return "sgingerention"; } }

        public ObjVal<DateTime> TAMPER_REMOVE_TIME { get; private set; }
        public ObjVal<uint> TAMPER_REMOVE_DURATION { get; private set; }
        public ObjVal<ushort> TAMPER_REMOVE_COUNT { get; private set; }
        public ObjVal<double> TAMPER_REMOVE_VOLUME { get; private set; }
        public ObjVal<double> TAMPER_REMOVE_ENERGY { get; private set; }

        public ObjVal<DateTime> TAMPER_OPEN_TIME { get; private set; }
        public ObjVal<uint> TAMPER_OPEN_DURATION { get; private set; }
        public ObjVal<ushort> TAMPER_OPEN_COUNT { get; private set; }
        public ObjVal<double> TAMPER_OPEN_VOLUME { get; private set; }
        public ObjVal<double> TAMPER_OPEN_ENERGY { get; private set; }

        public ObjVal<DateTime> TAMPER_MAGNETIC_TIME { get; private set; }
        public ObjVal<uint> TAMPER_MAGNETIC_DURATION { get; private set; }
        public ObjVal<ushort> TAMPER_MAGNETIC_COUNT { get; private set; }
        public ObjVal<double> TAMPER_MAGNETIC_VOLUME { get; private set; }
        public ObjVal<double> TAMPER_MAGNETIC_ENERGY { get; private set; }

        public IngerentionObjGroup(IObjDefinitions nameService, ObjVal<SmartGasUnits> units)
        {
            // Times start at a fixed DateTime rather than DateTime.Now, so every freshly built
            // group gets the same starting value. Durations, counts, volumes and energies start at
            // zero.
            TAMPER_REMOVE_TIME = new ObjVal<DateTime>(new DateTime(1970, 1, 1), nameService, 1037, new DateTimeDataBinary());
            TAMPER_REMOVE_DURATION = new ObjVal<uint>(0, nameService, 1038, new UInt32DataBinary());
            // Counts are ushort values with UInt16DataBinary(true), and their numbers come from a
            // separate run, 525 to 527. The other twelve values use 1037 to 1048 in block order.
            TAMPER_REMOVE_COUNT = new ObjVal<ushort>(0, nameService, 525, new UInt16DataBinary(true));
            // Volume and energy values all share the single units object passed to the
            // constructor. Only the UnitsMode argument differs between a volume and an energy
            // value.
            TAMPER_REMOVE_VOLUME = new ObjVal<double>(0, nameService, 1039, new DoubleUInt32DataBinary(units, UnitsMode.Volume));
            TAMPER_REMOVE_ENERGY = new ObjVal<double>(0, nameService, 1040, new DoubleUInt32DataBinary(units, UnitsMode.Energy));

            TAMPER_OPEN_TIME = new ObjVal<DateTime>(new DateTime(1970, 1, 1), nameService, 1041, new DateTimeDataBinary());
            TAMPER_OPEN_DURATION = new ObjVal<uint>(0, nameService, 1042, new UInt32DataBinary());
            TAMPER_OPEN_COUNT = new ObjVal<ushort>(0, nameService, 526, new UInt16DataBinary(true));
            TAMPER_OPEN_VOLUME = new ObjVal<double>(0, nameService, 1043, new DoubleUInt32DataBinary(units, UnitsMode.Volume));
            TAMPER_OPEN_ENERGY = new ObjVal<double>(0, nameService, 1044, new DoubleUInt32DataBinary(units, UnitsMode.Energy));

            TAMPER_MAGNETIC_TIME = new ObjVal<DateTime>(new DateTime(1970, 1, 1), nameService, 1045, new DateTimeDataBinary());
            TAMPER_MAGNETIC_DURATION = new ObjVal<uint>(0, nameService, 1046, new UInt32DataBinary());
            TAMPER_MAGNETIC_COUNT = new ObjVal<ushort>(0, nameService, 527, new UInt16DataBinary(true));
            TAMPER_MAGNETIC_VOLUME = new ObjVal<double>(0, nameService, 1047, new DoubleUInt32DataBinary(units, UnitsMode.Volume));
            TAMPER_MAGNETIC_ENERGY = new ObjVal<double>(0, nameService, 1048, new DoubleUInt32DataBinary(units, UnitsMode.Energy));
        }
    }
}
