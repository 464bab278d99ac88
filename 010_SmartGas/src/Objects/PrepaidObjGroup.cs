/*
 * Holds the prepaid settings: a top-up number, the top-up's end time, its volume and energy
 * limits, and the valve control mode. The constructor creates each of them once.
 */
using System;
using SmartGas.Properties;
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    [Serializable]
    public class PrepaidObjGroup : StdObjListGroup
    {
        public override string Name { get { return Resources.Przedpłaty; } }
        public override string Description { get { return Name; } }
        public override string Image { get { return "sgprepaid"; } }

        public ObjVal<byte> PREPAID_TOPUP_ID { get; private set; }
        public ObjVal<DateTime> PREPAID_TOPUP_END_TIME { get; private set; }
        public ObjVal<uint> PREPAID_TOPUP_END_VOLUME { get; private set; }
        public ObjVal<uint> PREPAID_TOPUP_END_ENERGY { get; private set; }
        public ObjVal<ValveControl> PREPAID_VALVE_CONTROL { get; private set; }

        public PrepaidObjGroup(IObjDefinitions nameService)
        {
            PREPAID_TOPUP_ID = new ObjVal<byte>(0, nameService, 272, new ByteDataBinary());
            // The end time takes DateTime.Now at the moment the constructor runs, so groups built
            // at different moments start with different values. The end volume and end energy
            // start at uint.MaxValue, not zero.
            PREPAID_TOPUP_END_TIME = new ObjVal<DateTime>(DateTime.Now, nameService, 1054, new DateTimeDataBinary());
            PREPAID_TOPUP_END_VOLUME = new ObjVal<uint>(uint.MaxValue, nameService, 1055, new UInt32DataBinary());
            PREPAID_TOPUP_END_ENERGY = new ObjVal<uint>(uint.MaxValue, nameService, 1056, new UInt32DataBinary());
            // Valve control starts at ValveControl.PrepaidSystem and goes through EnumDataBinary
            // of that enum type.
            PREPAID_VALVE_CONTROL = new ObjVal<ValveControl>(ValveControl.PrepaidSystem, nameService, 273, new EnumDataBinary<ValveControl>());
        }
    }
}
