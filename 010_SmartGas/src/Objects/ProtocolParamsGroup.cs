/*
 * Holds protocol settings plus three fixed tables whose columns are ObjVal instances that are also
 * exposed as properties. The constructor creates the column values first and then passes them to
 * each ObjTabFixed, so a table and its matching property refer to the same instance. If a table
 * were built before its columns, its column array would contain null.
 */
using System;
using SmartGas.Properties;
using SmartGas.Helpers;

namespace SmartGas.Objects
{
    [Serializable]
    public class ProtocolParamsGroup : StdObjListGroup
    {
        public override string Name { get { return Resources.ParametryProtokołu; } }
        public override string Description { get { return Name; } }
        public override string Image { get { return "sgprotocol"; } }

        public ObjVal<byte> WDP_ARP { get; private set; }
        public ObjVal<byte> WDP_AT { get; private set; }
        public ObjVal<byte> WDP_MR { get; private set; }

        public ObjVal<bool> WPP_EVENT_SEND_SN { get; private set; }
        public ObjVal<uint> WPP_IV_IN { get; private set; }

        public ObjTabFixed SMS_PHONE_NUMBERS_TABLE { get; private set; }
        public ObjVal<string> PERMITTED_PHONE_NUMBER { get; private set; }
        public ObjVal<bool> SMS_PHONE_NUMBERS_RESTRICTION { get; private set; }

        public ObjVal<bool> WPP_CRYPTOGRAPHY_OBLIGATORY { get; private set; }
        public ObjVal<bool> WPP_ACCESS_CONTROL_OBLIGATORY { get; private set; }
        public ObjVal<string> WPP_KEY { get; private set; }

        public ObjTabFixed WPP_ACCESS_PASS_TABLE { get; private set; }
        public ObjVal<uint> ACCESS_PASS { get; private set; }

        public ObjVal<byte> ACCLVL_READ { get; private set; }
        public ObjVal<byte> ACCLVL_WRITE { get; private set; }

        public ObjTabFixed WPP_ACCESS_PERMISSIONS { get; private set; }

        public ProtocolParamsGroup(IObjDefinitions nameService)
        {
            WDP_ARP = new ObjVal<byte>(0, nameService, 281, new ByteDataBinary());
            WDP_AT = new ObjVal<byte>(0, nameService, 282, new ByteDataBinary());
            WDP_MR = new ObjVal<byte>(0, nameService, 283, new ByteDataBinary());
            WPP_IV_IN = new ObjVal<uint>(0, nameService, 1062, new UInt32DataBinary());

            WPP_CRYPTOGRAPHY_OBLIGATORY = new ObjVal<bool>(false, nameService, 284, new BoolDataBinary());
            WPP_ACCESS_CONTROL_OBLIGATORY = new ObjVal<bool>(false, nameService, 285, new BoolDataBinary());
            // WPP_KEY is the only value here that passes an Obj1BLengthFixed in the fifth
            // argument, where the validated strings in other groups pass null. Both that object
            // and HexDataBinary receive the arguments 0 and 16.
            WPP_KEY = new ObjVal<string>("", nameService, 1307, new HexDataBinary(0, 16), new Obj1BLengthFixed(0,16));

            ACCESS_PASS = new ObjVal<uint>(0, nameService, 1063, new UInt32DataBinary());
            ACCLVL_READ = new ObjVal<byte>(0, nameService, 286, new ByteDataBinary());
            ACCLVL_WRITE = new ObjVal<byte>(0, nameService, 287, new ByteDataBinary());
            // The access permissions table has two columns, read first and then write. The pass
            // table has ACCESS_PASS as its single column.
            WPP_ACCESS_PERMISSIONS = new ObjTabFixed(new Obj[] { ACCLVL_READ, ACCLVL_WRITE }, null, 2457, nameService, 1550);
            WPP_ACCESS_PASS_TABLE = new ObjTabFixed(new Obj[] { ACCESS_PASS }, null, 15, nameService, 1549);

            // WPP_EVENT_SEND_SN is the only flag in this group that starts true; every other bool
            // starts false.
            WPP_EVENT_SEND_SN = new ObjVal<bool>(true , nameService, 291, new BoolDataBinary());

            SMS_PHONE_NUMBERS_RESTRICTION = new ObjVal<bool>(false, nameService, 293, new BoolDataBinary());
            // The permitted number uses the same BCDPhoneNumber arguments as SIM_PHONE in
            // ModemObjGroup. It is the only column of SMS_PHONE_NUMBERS_TABLE.
            PERMITTED_PHONE_NUMBER = new ObjVal<string>("", nameService, 1308, new BCDPhoneNumber("48", true));
            SMS_PHONE_NUMBERS_TABLE = new ObjTabFixed(new Obj[] { PERMITTED_PHONE_NUMBER}, null, 8, nameService, 1551);
        }
    }
}
