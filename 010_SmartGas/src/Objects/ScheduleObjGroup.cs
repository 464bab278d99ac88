/*
 * Describes one schedule entry as eight values: year, month, day of month, day of week, hour,
 * minute, a local-time flag and a hex command. SCHEDULE_TABLE gathers them in that column order.
 * As in the other groups, the column values are built before the table, so the table's array holds
 * non-null instances.
 */
using System;
using SmartGas.Properties;
using SmartGas.Helpers;
using SmartGas.Objects.Validators;

namespace SmartGas.Objects
{
    [Serializable]
    public class ScheduleObjGroup : StdObjListGroup
    {
        public override string Name { get { return Resources.Harmonogramy; } }
        /// <summary>
        /// Description returns its own long resource text rather than Name, unlike the other groups
        /// shown here.
        /// </summary>
        public override string Description { get { return Resources.HarmonogramyWykorzystywaneMogąByćDoZaprogramowaniaWykonywaniaKomendWZaplanowanymCzasieZarównoWPojedynczymPunkcieWCzasieJakIPeriodycznie; } }
        public override string Image { get { return "sgschedule"; } }

        public ObjTabFixed SCHEDULE_TABLE { get; private set; }

        public ObjVal<byte> SCHEDULE_YEAR { get; private set; }
        public ObjVal<byte> SCHEDULE_MONTH { get; private set; }
        public ObjVal<byte> SCHEDULE_DAY_OF_MONTH { get; private set; }
        public ObjVal<byte> SCHEDULE_DAY_OF_WEEK { get; private set; }
        public ObjVal<byte> SCHEDULE_HOUR { get; private set; }
        public ObjVal<byte> SCHEDULE_MINUTE { get; private set; }
        public ObjVal<bool> SCHEDULE_LOCAL_TIME { get; private set; }
        public ObjVal<string> SCHEDULE_COMMAND { get; private set; }

        public ScheduleObjGroup(IObjDefinitions nameService)
        {
            // All six time parts start at 255, the largest byte value, which is above any real
            // month, day, hour or minute.
            SCHEDULE_YEAR = new ObjVal<byte>(255, nameService, 274, new ByteDataBinary());
            SCHEDULE_MONTH = new ObjVal<byte>(255, nameService, 275, new ByteDataBinary());
            SCHEDULE_DAY_OF_MONTH = new ObjVal<byte>(255, nameService, 276, new ByteDataBinary());
            SCHEDULE_DAY_OF_WEEK = new ObjVal<byte>(255, nameService, 277, new ByteDataBinary());
            SCHEDULE_HOUR = new ObjVal<byte>(255, nameService, 278, new ByteDataBinary());
            SCHEDULE_MINUTE = new ObjVal<byte>(255, nameService, 279, new ByteDataBinary());
            SCHEDULE_LOCAL_TIME = new ObjVal<bool>(false, nameService, 280, new BoolDataBinary());
            // The command is held as hex text, and the validator limits it to 50 characters.
            SCHEDULE_COMMAND = new ObjVal<string>("", nameService, 1296, new HexDataBinary(), null, new MaxLengthValidator(50));

            SCHEDULE_TABLE = new ObjTabFixed(new Obj[] { SCHEDULE_YEAR, SCHEDULE_MONTH, SCHEDULE_DAY_OF_MONTH,
                SCHEDULE_DAY_OF_WEEK, SCHEDULE_HOUR, SCHEDULE_MINUTE, SCHEDULE_LOCAL_TIME, SCHEDULE_COMMAND}, null, 8, nameService, 1537);
        }
    }
}
