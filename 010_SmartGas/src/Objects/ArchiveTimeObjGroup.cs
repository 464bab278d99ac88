/*
 * Describes the archive latch timing group: three settings for when monthly and daily data are
 * latched, plus the time, volume and energy of the last daily latch. The constructor creates every
 * ObjVal once. The setters are private, so callers work through these ObjVal instances and cannot
 * replace them.
 */
using SmartGas.Helpers;
using SmartGas.Properties;
using System;

namespace SmartGas.Objects
{
    [Serializable]
    public class ArchiveTimeObjGroup : StdObjListGroup
    {
        public override string Name
        {
            get { return Resources.CzasRejestracjiArchiwumDanychPeriodycznychIMiesięcznych; }
        }

        /// <summary>
        /// Reuses Name, so the group's description always matches its localized title.
        /// </summary>
        public override string Description
        {
            get { return this.Name; }
        }

        public override string Image { get { return "sgarchive"; } }

        public ObjVal<byte> MONTHLY_DATA_LATCH_DAY { get; private set; }
        public ObjVal<byte> MONTHLY_AND_DAILY_DATA_LATCH_HOUR { get; private set; }
        public ObjVal<bool> MONTHLY_AND_DAILY_DATA_LATCH_LOCAL_TIME { get; private set; }

        public ObjVal<DateTime> LAST_DAILY_LATCH_TIME { get; private set; }
        public ObjVal<double> LAST_DAILY_LATCH_VOLUME { get; private set; }
        public ObjVal<double> LAST_DAILY_LATCH_ENERGY { get; private set; }

        public ArchiveTimeObjGroup(IObjDefinitions nameService, ObjVal<SmartGasUnits> units)
        {
            // Each ObjVal gets a value of its own type, the shared definitions service, a numeric
            // code and a converter whose width matches that type.
            MONTHLY_DATA_LATCH_DAY =
                new ObjVal<byte>(
                    255, nameService, 288, new ByteDataBinary());
            MONTHLY_AND_DAILY_DATA_LATCH_HOUR =
            new ObjVal<byte>(
                    6, nameService, 289, new ByteDataBinary());
            MONTHLY_AND_DAILY_DATA_LATCH_LOCAL_TIME =
                new ObjVal<bool>(
                    false, nameService, 290, new BoolDataBinary());

            LAST_DAILY_LATCH_TIME =
                new ObjVal<DateTime>(
                    new DateTime(1970, 1, 1), nameService, 1064, new DateTimeDataBinary());


            // Volume and energy decode through the units object the caller passes in, so their
            // scaling follows that shared units value.
            LAST_DAILY_LATCH_VOLUME =
                new ObjVal<double>(
                    0, nameService, 1065, new DoubleUInt32DataBinary(units, UnitsMode.Volume));
            LAST_DAILY_LATCH_ENERGY =
                new ObjVal<double>(
                    0, nameService, 1066, new DoubleUInt32DataBinary(units, UnitsMode.Energy));
        }
    }
}
