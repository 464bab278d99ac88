/*
 * Groups the device clock with its time-zone and synchronisation settings. Each setting is an
 * ObjVal paired with a binary converter of matching width, created once in the constructor from
 * the shared definitions service.
 */
using SmartGas.Helpers;
using SmartGas.Properties;
using System;

namespace SmartGas.Objects
{
    [Serializable]
    public class ClockObjGroup : StdObjListGroup
    {
        public override string Name
        {
            get { return Resources.Zegar1; }
        }

        public override string Description
        {
            get { return this.Name; }
        }

        public override string Image { get { return "sgclock"; } }

        public ObjVal<DateTime> CLOCK { get; private set; }
        public ObjVal<short> CLOCK_SYNCHRONISATION_OFFSET { get; private set; }
        public ObjVal<sbyte> TIME_ZONE_OFFSET { get; private set; }
        public ObjVal<sbyte> TIME_ZONE_OFFSET_WINTER { get; private set; }
        public ObjVal<sbyte> TIME_ZONE_OFFSET_SUMMER { get; private set; }
        public ObjVal<bool> TIME_ZONE_AUTO_OFFSET { get; private set; }
        public ObjVal<bool> CLOCK_SYNCHONISATION_FROM_GSM { get; private set; }

        public ClockObjGroup(IObjDefinitions nameDescService)
        {
            // DateTime.Now is read only once, at construction. The initial clock value is
            // therefore the host's local time when the group was built, not a live reading.
            CLOCK =
                new ObjVal<DateTime>(
                   DateTime.Now, nameDescService, 1036, new DateTimeDataBinary());
            // The synchronisation offset is a signed 16-bit value, so it spans -32768 to 32767.
            CLOCK_SYNCHRONISATION_OFFSET = new ObjVal<short>(0, nameDescService, 524, new Int16DataBinary());
            // The three time-zone offsets are signed bytes, so each holds values only from -128 to
            // 127.
            TIME_ZONE_OFFSET = new ObjVal<sbyte>(0, nameDescService, 259, new SByteDataBinary());
            TIME_ZONE_OFFSET_WINTER = new ObjVal<sbyte>(0, nameDescService, 260, new SByteDataBinary());
            TIME_ZONE_OFFSET_SUMMER = new ObjVal<sbyte>(0, nameDescService, 261, new SByteDataBinary());
            TIME_ZONE_AUTO_OFFSET = new ObjVal<bool>(false, nameDescService, 292, new BoolDataBinary());
            CLOCK_SYNCHONISATION_FROM_GSM = new ObjVal<bool>(false, nameDescService, 262, new BoolDataBinary());
        }
    }
}
