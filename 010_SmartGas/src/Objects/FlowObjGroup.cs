/*
 * Groups flow measurements: the meter's maximum flow, the temporary flow, the current hourly
 * usage, and values latched per period and per month with their compressed times. Every flow value
 * is a float decoded in volume mode through the units object passed in, so its scaling follows
 * that shared units value. The compressed times use plain integer converters instead.
 */
using SmartGas.Helpers;
using SmartGas.Properties;
using System;

namespace SmartGas.Objects
{
    [Serializable]
    public class FlowObjGroup : StdObjListGroup
    {
        public override string Name
        {
            get { return Resources.Przepływ; }
        }

        public override string Description
        {
            get { return this.Name; }
        }

        public override string Image { get { return "sgflow"; } }

        public ObjVal<float> GAS_METER_Q_MAX { get; private set; }
        public ObjVal<float> TEMPORARY_FLOW { get; private set; }
        public ObjVal<float> HOURLY_USAGE_CURRENT { get; private set; }
        public ObjVal<float> TEMPORARY_FLOW_PERIOD_LATCHED { get; private set; }
        public ObjVal<UInt16> TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED { get; private set; }
        public ObjVal<float> HOURLY_FLOW_PERIOD_LATCHED { get; private set; }
        public ObjVal<Byte> HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED { get; private set; }
        public ObjVal<float> TEMPORARY_FLOW_MONTHLY_LATCHED { get; private set; }
        public ObjVal<ushort> TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED { get; private set; }
        public ObjVal<float> HOURLY_FLOW_MONTHLY_LATCHED { get; private set; }
        public ObjVal<UInt16> HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED { get; private set; }

        public FlowObjGroup(IObjDefinitions nameDescService, ObjVal<SmartGasUnits> units)
        {
            // All float members here share the one units object and the FloatUInt16DataBinary
            // converter in volume mode.
            GAS_METER_Q_MAX = new ObjVal<float>(
                0, nameDescService, 514, new FloatUInt16DataBinary(units, UnitsMode.Volume), null, null, "[m³/h]");
            TEMPORARY_FLOW = new ObjVal<float>(
                0, nameDescService, 515, new FloatUInt16DataBinary(units, UnitsMode.Volume), null, null, "[m³/h]");
            // HOURLY_USAGE_CURRENT is labelled [m³], a quantity, while the flows around it carry
            // [m³/h].
            HOURLY_USAGE_CURRENT = new ObjVal<float>(
                0, nameDescService, 516, new FloatUInt16DataBinary(units, UnitsMode.Volume), null, null, "[m³]");
            // The period and monthly latched temporary flows are built without the null, null and
            // unit string arguments the other flows pass.
            TEMPORARY_FLOW_PERIOD_LATCHED = new ObjVal<float>(
                0, nameDescService, 517, new FloatUInt16DataBinary(units, UnitsMode.Volume));
            // Compressed latch times are big-endian UInt16 values, each from 0 to 65535.
            TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED = new ObjVal<ushort>(
                0, nameDescService, 518, new UInt16DataBinary(littleEndian: false));
            HOURLY_FLOW_PERIOD_LATCHED = new ObjVal<float>(
                0, nameDescService, 519, new FloatUInt16DataBinary(units, UnitsMode.Volume), null, null, "[m³/h]");
            // This compressed time is a single byte, 0 to 255, unlike the UInt16 times of the
            // other latches. It is declared as Byte and built as byte, which name the same type.
            HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED = new ObjVal<byte>(
                0, nameDescService, 258, new ByteDataBinary());
            TEMPORARY_FLOW_MONTHLY_LATCHED = new ObjVal<float>(
                0, nameDescService, 520, new FloatUInt16DataBinary(units, UnitsMode.Volume));
            TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED = new ObjVal<ushort>(
                0, nameDescService, 521, new UInt16DataBinary(littleEndian: false));
            HOURLY_FLOW_MONTHLY_LATCHED = new ObjVal<float>(
                0, nameDescService, 522, new FloatUInt16DataBinary(units, UnitsMode.Volume), null, null, "[m³/h]");
            HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED = new ObjVal<ushort>(
                0, nameDescService, 523, new UInt16DataBinary(littleEndian: false));
        }
    }
}
