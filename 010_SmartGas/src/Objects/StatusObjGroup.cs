/*
 * Holds the meter status values: the current STATUS, three latched values, the up and down event
 * masks, and a hex command string. Every FlagStatus value starts at FlagStatus.NONE and goes
 * through EnumDataBinary<FlagStatus>. STATUS_COMMAND is the only string in the group.
 */
using System;
using SmartGas.Properties;
using SmartGas.Helpers;
using SmartGas.Objects.Validators;

namespace SmartGas.Objects
{
    [Serializable]
    public class StatusObjGroup : StdObjListGroup
    {
        public override string Name { get { return Resources.Status1; } }
        public override string Description { get { return Name; } }
        public override string Image { get { return "sgstatus"; } }

        public ObjVal<FlagStatus> STATUS { get; private set; }
        public ObjVal<FlagStatus> STATUS_PERIODIC_LATCHED { get; private set; }
        public ObjVal<FlagStatus> STATUS_MONTHLY_LATCHED { get; private set; }
        public ObjVal<FlagStatus> STATUS_UP_EVENT_MASK { get; private set; }
        public ObjVal<FlagStatus> STATUS_DOWN_EVENT_MASK { get; private set; }
        /// <summary>
        /// STATUS_LATCHED is the status entry that StandardDataStructs places first in each of its
        /// archive arrays. Its number, 1068, lies outside the 1057 to 1061 run used by the other
        /// five flag values.
        /// </summary>
        public ObjVal<FlagStatus> STATUS_LATCHED { get; private set; }
        public ObjVal<string> STATUS_COMMAND { get; private set; }

        public StatusObjGroup(IObjDefinitions nameService)
        {
            STATUS = new ObjVal<FlagStatus>(FlagStatus.NONE, nameService, 1057, new EnumDataBinary<FlagStatus>());
            STATUS_PERIODIC_LATCHED = new ObjVal<FlagStatus>(FlagStatus.NONE, nameService, 1058, new EnumDataBinary<FlagStatus>());
            STATUS_MONTHLY_LATCHED = new ObjVal<FlagStatus>(FlagStatus.NONE, nameService, 1059, new EnumDataBinary<FlagStatus>());
            STATUS_UP_EVENT_MASK = new ObjVal<FlagStatus>(FlagStatus.NONE, nameService, 1060, new EnumDataBinary<FlagStatus>());
            STATUS_DOWN_EVENT_MASK = new ObjVal<FlagStatus>(FlagStatus.NONE, nameService, 1061, new EnumDataBinary<FlagStatus>());
            STATUS_LATCHED = new ObjVal<FlagStatus>(FlagStatus.NONE, nameService, 1068, new EnumDataBinary<FlagStatus>());
            // Unlike SCHEDULE_COMMAND, which starts empty, STATUS_COMMAND starts with a non-empty
            // hex string. Both have the same 50-character limit.
            STATUS_COMMAND = new ObjVal<string>("0512", nameService, 1312, new HexDataBinary(), null, new MaxLengthValidator(50));
        }
    }

    
}
