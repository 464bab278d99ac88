/*
 * Defines parameter groups for a device object model. CRS04TempGroup's constructor creates every
 * device parameter as an ObjVal, ObjValTab, composite or ring table. Each one is bound to a
 * numeric id, a binary codec, optional length framing, an optional validator and a unit label. The
 * constructor reads the units object from the passed set, so that set must be built first.
 * ObjDefinitionReadout stores a list of object ids, recomputes it whenever its options object
 * reports a new Value, and resolves the ids against an object list. CustomObjListGroup wraps a
 * caller-supplied name, description, image and object array as a group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.Helpers;
using SmartGas.Objects.Validators;
using SmartGas.Properties;

namespace SmartGas.Objects
{
    /// <summary>
    /// Group with a constant name, a description read from resources and a constant image key.
    /// Every parameter object is created in the single constructor below.
    /// </summary>
    [Serializable]
    public class CRS04TempGroup : StdObjListGroup
    {
        #region Obj Definitions

        /// <summary>
        /// A constant, so every instance of this group reports the same name whatever is passed to
        /// the constructor.
        /// </summary>
        public override string Name
        {
            get { return "CRS-04"; }
        }

        public override string Description
        {
            // Read from the resources class on each get rather than stored in a field.
            get { return Resources.DodatkoweParametryKonfiguracyjneUrządzeniaCRS04; }
        }

        public override string Image
        {
            get
            {
                return "sgcrstemp";
            }
        }


        /// <summary>
        /// Each property below is assigned exactly once, in the constructor. The private setters
        /// keep outside code from replacing the objects, while their values still change through
        /// the ObjVal instances themselves.
        /// </summary>
        public ObjVal<TimeSpan> TOTAL_TIME_LIFE { get; private set; }
        public ObjVal<uint> GRD_REINITIALIZE_COUNTER { get; private set; }
        public ObjVal<byte> EXTERNAL_CRYSTAL_ERROR_INFO { get; private set; }

        public ObjVal<sbyte> TimeZoneOffset { get; private set; }
        public ObjVal<bool> BUTTON_PRESSED { get; private set; }
        public ObjVal<bool> LCD_TEST { get; private set; }

        public ObjVal<OptoBaud> OptopBaud { get; private set; }
        public ObjVal<byte> OptoActiveTime { get; private set; }

        public ObjVal<float> GAS_METER_Q_MIN { get; private set; }

        public ObjVal<CRS04Command> CRS04Command { get; private set; }

        public ObjVal<bool> DEBUG_OPTO_MODE { get; private set; }
        public ObjVal<bool> LCD_GSM_OPER_DISABLE { get; private set; }

        public ObjVal<string> HTTP_PATH { get; private set; }
        public ObjVal<string> FTP_SERVER { get; private set; }
        public ObjVal<string> FTP_USER { get; private set; }
        public ObjVal<string> FTP_PASSWORD { get; private set; }
        public ObjValTab<byte[]> FirmwareUpgrade2 { get; private set; }
        public ObjVal<ulong> PCB_ID { get; private set; }
        public ObjVal<string> PROCESSOR_INFO { get; private set; }
        public ObjVal<string> GSMModemVersion { get; private set; }
        public ObjVal<string> GSM_IMEI { get; private set; }
        public ObjVal<GSMBand> GSMBands { get; private set; }
        public ObjVal<uint[]> PreferredBands { get; private set; }
        public ObjVal<ScanOperator[]> ScanOperators { get; private set; }
        public ObjVal<OperatorBand[]> ForbiddenOperatorBands { get; private set; }
        public ObjVal<uint[]> PreferredOperators { get; private set; }
        public ObjVal<ushort> MODEM_ACTIVE_TIME { get; private set; }
        public ObjVal<OptoBaud> GSMBaud { get; private set; }
        public ObjVal<byte> DailySMSLimit { get; private set; }
        public ObjVal<ESimMode> DualSimMode { get; private set; }
        public ObjVal<string> UserPhone { get; private set; }
        public ObjVal<string> CRS04Phone { get; private set; }
        public ObjVal<string> EVENT_PHONE_SECOND { get; private set; }
        public ObjVal<string> MIRROR_SMS_PHONE { get; private set; }

        public ObjVal<ushort> BUTTON_GSM_TIME_LIVE { get; private set; }
        public ObjVal<GPRSClass> GPRS_CLASS { get; private set; }
        public ObjVal<TimeSpan> OPTO_TIME_LIVE_ON { get; private set; }
        public ObjVal<bool> GSM_STAT { get; private set; }
        public ObjVal<byte> SMS_DAILY_SENT { get; private set; }
        public ObjVal<byte> GSM_FLOW_CONTROL { get; private set; }
        public ObjVal<byte> GSM_SLEEP_CONTROL { get; private set; }
        public ObjVal<byte> GSM_FIXEDBAUD { get; private set; }
        public ObjVal<byte> GSM_DELAY_AT { get; private set; }
        public ObjVal<string> SIM_PIN_LAST_CHANCE { get; private set; }
        public ObjVal<string> SIM_PUK { get; private set; }

        public ObjVal<ushort> BT_TIME_LIVE { get; private set; }
        public ObjVal<ushort> BT_COUNT_ON { get; private set; }
        public ObjVal<TimeSpan> BT_TIME_LIVE_ON { get; private set; }


        public ObjVal<uint> UniqueAlarmIndex { get; private set; }

        public ObjVal<AlarmCode> AlarmCode { get; private set; }
        public ObjVal<string> AlarmParameter { get; private set; }
        public ObjTabRing Alarms { get; private set; }
        public ObjTabRing Events { get; private set; }

        public ObjVal<RegMapSTC3100> DeviceRegMapSTC3100 { get; private set; }
        public ObjVal<sBattery> BATTERY_MONITOR_PARAMETERS { get; private set; }

        public ObjVal<uint> EnergyCounter { get; private set; }
        public ObjVal<eMagneticSensor_ChoiceGasmeter> GasmeterChoice { get; private set; }
        public ObjVal<sMagneticSensor_Config> MagneticSensor_Config { get; private set; }
        public ObjVal<eMagneticSensor_ChoiceGasmeter> MAGNETICSENSOR_CURRENTLYWORKGASMETER { get; private set; }
        public ObjVal<AK09970N_HandleStructOutput> AK09970N_HandleStructOutput { get; private set; }
        public ObjVal<LIS2DH> LIS2DH_RAWDATA { get; private set; }
        public ObjVal<LIS2DH> LIS2DH_REFERENCE { get; private set; }

        /// <summary>
        /// LAST_INDEX_PERIODIC and LAST_INDEX_DAILY are plain uint values with their own ids, kept
        /// apart from the ring archives that follow.
        /// </summary>
        public ObjVal<uint> LAST_INDEX_PERIODIC { get; private set; }
        public ObjVal<uint> LAST_INDEX_DAILY { get; private set; }
        public ObjDataComposite2B DAILY_DATA_CURRENT { get; private set; }
        public ObjDataComposite2B MONTHLY_DATA_CURRENT { get; private set; }
        public ObjTabRing DAILY_ARCHIVE_ALL { get; private set; }
        public ObjTabRing MONTHLY_ARCHIVE_ALL { get; private set; }

        public ObjVal<sbyte> TAMPER_REMOVE_TIME_TimeZoneOffset { get; private set; }
        public ObjVal<sbyte> TAMPER_OPEN_TIME_TimeZoneOffset { get; private set; }
        public ObjVal<sbyte> TAMPER_MAGNETIC_TIME_TimeZoneOffset { get; private set; }
        public ObjVal<bool> TAMPER_MAGNETIC_DETECTED { get; private set; }
        public ObjVal<LicencesState> LicencesState { get; private set; }
        public ObjVal<string> License { get; private set; }
        public ObjVal<bool> HOURLY_USAGE_OUT_POLARITY { get; private set; }
        public ObjVal<float> HOURLY_USAGE_OUT_VALUE { get; private set; }
        public ObjVal<ushort> MY_GAZMODEM_ADDRESS { get; private set; }
        public ObjVal<bool> LOCAL_UNCONTROL_CRYPTO { get; private set; }
        public ObjVal<SWStat> SW_STAT { get; private set; }

        public ObjVal<ushort> SMS_UNKNOW_RECEIVED_COUNT { get; private set; }
        public ObjVal<ushort> SMS_TRANSMIT_ERROR_COUNT { get; private set; }
        public ObjVal<ushort> DELAY_RUN_SCHEDULE { get; private set; }
        public ObjVal<string> LCD_TEXT { get; private set; }
        public ObjVal<byte> START_CONFIG_BTS_AFTER_ERROR_GSM_COUNT { get; private set; }
        public ObjVal<byte> UNSENT_SMS_COUNTER { get; private set; }
        public ObjVal<byte> SCREEN_SAVER_TIMER { get; private set; }
        public ObjVal<byte> NEW_BATTERY_STATE { get; private set; }




        /// <summary>
        /// objList must be non-null and have its CountersUsageObjGroup set, because the two float
        /// volume values read its UNITS while they are built. Casting objList to CRS04ObjSet gives
        /// null for any other set type, and that null is what the data-structure helpers then
        /// receive.
        /// </summary>
        public CRS04TempGroup(IObjDefinitions nameDescService, StdObjSet objList)
        {
            #region Creating objs
            TimeZoneOffset = new ObjVal<sbyte>(0, nameDescService, 394, new SByteDataBinary());

            // MODEM_ACTIVE_TIME and BT_TIME_LIVE use the same 0 to 7200 bounds and the "[s]" unit
            // label, so a value such as 7201 falls outside the range given to their validators.
            MODEM_ACTIVE_TIME = new ObjVal<ushort>(0, nameDescService, 640, new UInt16DataBinary(true), null,
                new RangeValidator<ushort>(new EvmeLix.Range<ushort> { From = 0, To = 7200 }), "[s]");

            BT_TIME_LIVE = new ObjVal<ushort>(0, nameDescService, 641, new UInt16DataBinary(true), null,
                new RangeValidator<ushort>(new EvmeLix.Range<ushort> { From = 0, To = 7200 }), "[s]");

            // The three FTP strings are ASCII-coded and each gets a MaxLengthValidator of 40,
            // while HTTP_PATH below allows 100. All four pass null for length framing.
            FTP_SERVER = new ObjVal<string>("", nameDescService, 1409, new AsciiDataBinary(),
                null, new MaxLengthValidator(40), "");

            FTP_USER = new ObjVal<string>("", nameDescService, 1410, new AsciiDataBinary(),
                null, new MaxLengthValidator(40), "");

            FTP_PASSWORD = new ObjVal<string>("", nameDescService, 1411, new AsciiDataBinary(),
                null, new MaxLengthValidator(40), "");

            HTTP_PATH = new ObjVal<string>("", nameDescService, 1423, new AsciiDataBinary(),
                null, new MaxLengthValidator(100), "");

            // One CRS04Command instance is the default value and a second, made by the
            // parameterless constructor, is the codec, so that type fills both roles.
            CRS04Command = new ObjVal<CRS04Command>(new CRS04Command(0, null, null), nameDescService, 1408, new CRS04Command());

            UniqueAlarmIndex = new ObjVal<uint>(0, nameDescService, 1157, new UInt32DataBinary());
            // AlarmCode starts at eAlarmCode_DeviceStart rather than at a zero value.
            // AlarmParameter is ASCII with fixed one-byte-length framing.
            AlarmCode = new ObjVal<AlarmCode>(Objects.AlarmCode.eAlarmCode_DeviceStart, nameDescService, 643, new EnumDataBinary<AlarmCode>());
            AlarmParameter = new ObjVal<string>("", nameDescService, 1412, new AsciiDataBinary(), new Obj1BLengthFixed(0, 32));

            // Structures are coded through GenericDataBinary of their own type. This one and
            // BATTERY_MONITOR_PARAMETERS pass the same Obj1BLengthFixed(0, 64) framing.
            DeviceRegMapSTC3100 = new ObjVal<RegMapSTC3100>(new RegMapSTC3100(), nameDescService, 1415,
                new GenericDataBinary<RegMapSTC3100>(), new Obj1BLengthFixed(0, 64));

            // The float is coded through FloatUInt16DataBinary in volume mode with the counters
            // group's UNITS object. That same object is handed to HOURLY_USAGE_OUT_VALUE, which is
            // built the same way but has no unit label.
            GAS_METER_Q_MIN = new ObjVal<float>(0f, nameDescService, 642, new FloatUInt16DataBinary(objList.CountersUsageObjGroup.UNITS, UnitsMode.Volume), null, null, "[m³/h]");

            // The configured gasmeter choice and the currently working one are separate objects
            // with their own ids. Both default to the reed switch member.
            GasmeterChoice = new ObjVal<eMagneticSensor_ChoiceGasmeter>(eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_ReedSwitch, nameDescService, 1417, new EnumDataBinary<eMagneticSensor_ChoiceGasmeter>());
            MAGNETICSENSOR_CURRENTLYWORKGASMETER = new ObjVal<eMagneticSensor_ChoiceGasmeter>(eMagneticSensor_ChoiceGasmeter.eeMagneticSensor_ChoiceGasmeter_ReedSwitch, nameDescService, 1425, new EnumDataBinary<eMagneticSensor_ChoiceGasmeter>());
            // These two use Obj1BLength, not the fixed variant that the other structure parameters
            // pass.
            MagneticSensor_Config = new ObjVal<sMagneticSensor_Config>(new sMagneticSensor_Config(), nameDescService, 1416, new GenericDataBinary<sMagneticSensor_Config>(), new Obj1BLength());
            AK09970N_HandleStructOutput = new ObjVal<AK09970N_HandleStructOutput>(new AK09970N_HandleStructOutput(), nameDescService, 1418, new GenericDataBinary<AK09970N_HandleStructOutput>(), new Obj1BLength());
            // EnergyCounter is coded by UInt32EnergyDataBinary rather than the plain
            // UInt32DataBinary used for the other uint counters.
            EnergyCounter = new ObjVal<uint>(0, nameDescService, 1152, new UInt32EnergyDataBinary());

            // DailySMSLimit and OptoActiveTime default to 255, the largest byte value, unlike most
            // byte parameters here, which start at 0.
            DailySMSLimit = new ObjVal<byte>(255, nameDescService, 384, new ByteDataBinary());

            OptoActiveTime = new ObjVal<byte>(255, nameDescService, 385, new ByteDataBinary(), null, null, "[min]");
            GSMModemVersion = new ObjVal<string>("", nameDescService, 1424, new AsciiDataBinary());
            // FirmwareUpgrade2 is the only ObjValTab in the group. It starts as an empty byte
            // array coded raw.
            FirmwareUpgrade2 = new ObjValTab<byte[]>(new byte[] { }, nameDescService, 1668, new RawDataBinary());
            // OptopBaud and GSMBaud share the OptoBaud enum and both default to eBaud_9600.
            OptopBaud = new ObjVal<OptoBaud>(OptoBaud.eBaud_9600, nameDescService, 387, new EnumDataBinary<OptoBaud>());
            GSMBaud = new ObjVal<OptoBaud>(OptoBaud.eBaud_9600, nameDescService, 388, new EnumDataBinary<OptoBaud>());
            GSMBands = new ObjVal<GSMBand>(GSMBand.GSM850_EGSM_DCS_PCS_MODE, nameDescService, 392, new EnumDataBinary<GSMBand>());
            // Ten default OperatorBand entries are framed with Obj1BLengthFixed(255, 40).
            // PreferredOperators likewise pairs ten uints, 10 × 4 = 40 bytes, with 40, and
            // PreferredBands pairs three uints, 3 × 4 = 12 bytes, with 12.
            ForbiddenOperatorBands = new ObjVal<OperatorBand[]>(
                new[]
                    {
                        new OperatorBand(), new OperatorBand(), new OperatorBand(), new OperatorBand(), new OperatorBand(),
                        new OperatorBand(), new OperatorBand(), new OperatorBand(), new OperatorBand(), new OperatorBand()
                    }, nameDescService, 1419, new GenericListDataBinary<OperatorBand>(), new Obj1BLengthFixed(255, 40));
            PreferredOperators = new ObjVal<uint[]>(new uint[10], nameDescService, 1420, new UIntArrayDataBinary(), new Obj1BLengthFixed(0, 40));
            PreferredBands = new ObjVal<uint[]>(new uint[3], nameDescService, 1421, new UIntArrayDataBinary(), new Obj1BLengthFixed(0, 12));
            // ScanOperators starts with four entries and, unlike ForbiddenOperatorBands, passes no
            // length framing.
            ScanOperators = new ObjVal<ScanOperator[]>(new[] { new ScanOperator(), new ScanOperator(), new ScanOperator(), new ScanOperator() }, nameDescService, 1422, new GenericListDataBinary<ScanOperator>());
            DualSimMode = new ObjVal<ESimMode>(ESimMode.SIM, nameDescService, 395, new EnumDataBinary<ESimMode>());


            // UserPhone and CRS04Phone are coded as plain ASCII, while EVENT_PHONE_SECOND and
            // MIRROR_SMS_PHONE use BCDPhoneNumber with identical arguments. The two pairs are
            // therefore coded differently.
            UserPhone = new ObjVal<string>("", nameDescService, 1428, new AsciiDataBinary());
            CRS04Phone = new ObjVal<string>("", nameDescService, 1441, new AsciiDataBinary());
            EVENT_PHONE_SECOND = new ObjVal<string>("", nameDescService, 1431, new BCDPhoneNumber("48", true));
            MIRROR_SMS_PHONE = new ObjVal<string>("", nameDescService, 1432, new BCDPhoneNumber("48", true));

            LAST_INDEX_PERIODIC = new ObjVal<uint>(0, nameDescService, 1158, new UInt32DataBinary());
            LAST_INDEX_DAILY = new ObjVal<uint>(0, nameDescService, 1159, new UInt32DataBinary());

            // The periodical and monthly definitions are built once here and each is shared by a
            // current-data composite and a ring archive. DAILY_DATA_CURRENT and DAILY_ARCHIVE_ALL
            // both take the periodical one. These helpers receive this while construction is still
            // running, so every property assigned further down is still null when they run.
            var periodical = CRS04DataStructs.GetPeriodical(objList as CRS04ObjSet, this);
            var monthly = CRS04DataStructs.GetMonthly(objList as CRS04ObjSet, this);
            DAILY_DATA_CURRENT = new ObjDataComposite2B(CRS04DataStructs.GetDefinition(periodical), nameDescService, 1667);
            MONTHLY_DATA_CURRENT = new ObjDataComposite2B(CRS04DataStructs.GetDefinition(monthly), nameDescService, 1669);
            // Both archive rings pass 1024 and a null second argument, whereas Alarms and Events
            // below pass 1500.
            DAILY_ARCHIVE_ALL = new ObjTabRing(periodical, null, 1024, nameDescService, 1670);
            MONTHLY_ARCHIVE_ALL = new ObjTabRing(monthly, null, 1024, nameDescService, 1671);

            // Alarms and Events each call GetAlarmsEvents separately rather than sharing one
            // result, and they differ only in their ids.
            Alarms = new ObjTabRing(CRS04DataStructs.GetAlarmsEvents(objList as CRS04ObjSet, this), null, 1500, nameDescService, 1664);
            Events = new ObjTabRing(CRS04DataStructs.GetAlarmsEvents(objList as CRS04ObjSet, this), null, 1500, nameDescService, 1665);

            TAMPER_REMOVE_TIME_TimeZoneOffset = new ObjVal<sbyte>(0, nameDescService, 399, new SByteDataBinary());
            TAMPER_OPEN_TIME_TimeZoneOffset = new ObjVal<sbyte>(0, nameDescService, 400, new SByteDataBinary());
            TAMPER_MAGNETIC_TIME_TimeZoneOffset = new ObjVal<sbyte>(0, nameDescService, 401, new SByteDataBinary());
            TAMPER_MAGNETIC_DETECTED = new ObjVal<bool>(false, nameDescService, 398, new BoolDataBinary());

            BUTTON_GSM_TIME_LIVE = new ObjVal<ushort>(0, nameDescService, 644, new UInt16DataBinary(true));

            BATTERY_MONITOR_PARAMETERS = new ObjVal<sBattery>(new sBattery(), nameDescService,
                                                              1434, new GenericDataBinary<sBattery>(),
                                                              new Obj1BLengthFixed(0, 64));

            // LicencesState defaults to OFF. License is a string coded by HexDataBinary rather
            // than as ASCII.
            LicencesState = new ObjVal<LicencesState>(Objects.LicencesState.OFF, nameDescService, 402, new EnumDataBinary<LicencesState>());
            License = new ObjVal<string>("", nameDescService, 1433, new HexDataBinary());
            GSM_IMEI = new ObjVal<string>("", nameDescService, 1435, new AsciiDataBinary());
            PROCESSOR_INFO = new ObjVal<string>("", nameDescService, 1160, new ProcessorInfoDataBinary());
            PCB_ID = new ObjVal<ulong>(0, nameDescService, 1436, new UInt64DataBinary());
            BUTTON_PRESSED = new ObjVal<bool>(false, nameDescService, 406, new BoolDataBinary());
            DEBUG_OPTO_MODE = new ObjVal<bool>(false, nameDescService, 408, new BoolDataBinary());
            GPRS_CLASS = new ObjVal<GPRSClass>(GPRSClass.Class_12, nameDescService, 407, new EnumDataBinary<GPRSClass>());
            // Raw and reference accelerometer data share the LIS2DH type and codec but are
            // separate objects with separate ids.
            LIS2DH_RAWDATA = new ObjVal<LIS2DH>(new LIS2DH(), nameDescService, 1437, new GenericDataBinary<LIS2DH>());
            LIS2DH_REFERENCE = new ObjVal<LIS2DH>(new LIS2DH(), nameDescService, 1438, new GenericDataBinary<LIS2DH>());
            SIM_PIN_LAST_CHANCE = new ObjVal<string>("", nameDescService, 1439, new AsciiDataBinary());
            SIM_PUK = new ObjVal<string>("", nameDescService, 1429, new AsciiDataBinary());
            LCD_GSM_OPER_DISABLE = new ObjVal<bool>(false, nameDescService, 409, new BoolDataBinary());

            BT_COUNT_ON = new ObjVal<ushort>(0, nameDescService, 645, new UInt16DataBinary(true));
            // These three time counters start at zero seconds and are coded by TimeSpanDataBinary.
            BT_TIME_LIVE_ON = new ObjVal<TimeSpan>(TimeSpan.FromSeconds(0), nameDescService, 1161, new TimeSpanDataBinary());
            OPTO_TIME_LIVE_ON = new ObjVal<TimeSpan>(TimeSpan.FromSeconds(0), nameDescService, 1162, new TimeSpanDataBinary());
            TOTAL_TIME_LIFE = new ObjVal<TimeSpan>(TimeSpan.FromSeconds(0), nameDescService, 1163, new TimeSpanDataBinary());
            GRD_REINITIALIZE_COUNTER = new ObjVal<uint>(0, nameDescService, 1164, new UInt32DataBinary());
            GSM_STAT = new ObjVal<bool>(false, nameDescService, 397, new BoolDataBinary());
            SMS_DAILY_SENT = new ObjVal<byte>(0, nameDescService, 386, new ByteDataBinary());
            GSM_FLOW_CONTROL = new ObjVal<byte>(0, nameDescService, 389, new ByteDataBinary());
            GSM_SLEEP_CONTROL = new ObjVal<byte>(0, nameDescService, 390, new ByteDataBinary());
            GSM_FIXEDBAUD = new ObjVal<byte>(0, nameDescService, 391, new ByteDataBinary());
            GSM_DELAY_AT = new ObjVal<byte>(0, nameDescService, 393, new ByteDataBinary());
            EXTERNAL_CRYSTAL_ERROR_INFO = new ObjVal<byte>(0, nameDescService, 410, new ByteDataBinary());
            LCD_TEST = new ObjVal<bool>(false, nameDescService, 411, new BoolDataBinary());
            HOURLY_USAGE_OUT_POLARITY = new ObjVal<bool>(false, nameDescService, 412, new BoolDataBinary());
            HOURLY_USAGE_OUT_VALUE = new ObjVal<float>(0, nameDescService, 650, new FloatUInt16DataBinary(objList.CountersUsageObjGroup.UNITS, UnitsMode.Volume));

            // MY_GAZMODEM_ADDRESS defaults to 1, as do START_CONFIG_BTS_AFTER_ERROR_GSM_COUNT;
            // NEW_BATTERY_STATE defaults to 100. The other counters below start at 0.
            MY_GAZMODEM_ADDRESS = new ObjVal<ushort>(1, nameDescService, 649, new UInt16DataBinary(true));
            LOCAL_UNCONTROL_CRYPTO = new ObjVal<bool>(false, nameDescService, 414, new BoolDataBinary());
            SW_STAT = new ObjVal<SWStat>(SWStat.NONE, nameDescService, 415, new EnumDataBinary<SWStat>());

            SMS_UNKNOW_RECEIVED_COUNT = new ObjVal<ushort>(0, nameDescService, 646, new UInt16DataBinary(true));
            SMS_TRANSMIT_ERROR_COUNT = new ObjVal<ushort>(0, nameDescService, 647, new UInt16DataBinary(true));
            
            DELAY_RUN_SCHEDULE = new ObjVal<ushort>(0, nameDescService, 648, new UInt16DataBinary(true));
            LCD_TEXT = new ObjVal<string>("", nameDescService, 1442, new AsciiDataBinary());
            START_CONFIG_BTS_AFTER_ERROR_GSM_COUNT = new ObjVal<byte>(1, nameDescService, 416, new ByteDataBinary());
            UNSENT_SMS_COUNTER = new ObjVal<byte>(0, nameDescService, 417, new ByteDataBinary());
            SCREEN_SAVER_TIMER = new ObjVal<byte>(0, nameDescService, 418, new ByteDataBinary());
            NEW_BATTERY_STATE = new ObjVal<byte>(100, nameDescService, 422, new ByteDataBinary());

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// An ObjVal of ushort ids whose Value is filled in two ways. It is recomputed by getIds when
    /// the options object changes, or it is set from objects through Definition, which also exposes
    /// the ids as objects.
    /// </summary>
    [Serializable]
    public class ObjDefinitionReadout : ObjVal<ushort[]>, IDefintion, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Excluded from serialization together with opts, so a deserialized copy has both fields
        /// null and no handler attached to any options object.
        /// </summary>
        [field: NonSerialized]
        private Func<CRS04ObjSet, ushort[]> getIds;

        [field: NonSerialized]
        private ObjVal<DeviceFeaturesReadoutOptions> opts;

        /// <summary>
        /// Each instance resolves ids against the list passed to its own constructor; a copy made
        /// by serialization resolves against the copied list.
        /// </summary>
        private IStdObjList std;


        /// <summary>
        /// options must not be null, since the constructor subscribes to its PropertyChanged event.
        /// That subscription keeps this instance reachable from options for as long as options
        /// lives. Value starts as val and is not recomputed until options raises a change named
        /// Value.
        /// </summary>
        public ObjDefinitionReadout(ObjVal<DeviceFeaturesReadoutOptions> options, Func<CRS04ObjSet, ushort[]> getVals, IStdObjList objList, ushort[] val, IObjDefinitions definitions, ushort id, SmartGas.Objects.Validators.IValidator<ushort[]> valid = null)
            : base(val, definitions, id, new ObjDefinitionsBinary(), new Obj1BLength(), valid)
        {

            std = objList;
            opts = options;
            getIds = getVals;
            opts.PropertyChanged += Opts_PropertyChanged;
        }

        /// <summary>
        /// Any other property name is ignored. Example: if options raises Value and getIds returns
        /// {3, 7}, Value becomes {3, 7} at once, replacing whatever Definition last set.
        /// </summary>
        private void Opts_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // When the object list is not a CRS04ObjSet, getIds receives null.
                Value = getIds(std as CRS04ObjSet);
            }
        }


        /// <summary>
        /// Maps stored ids to objects from the object list, keeping the order of Value. Ids equal
        /// to 65535 and ids with no matching object are dropped, and duplicate ids give repeated
        /// entries. The result is never null; with no matches it is an empty array.
        /// </summary>
        public Obj[] Definition
        {
            // Each get fetches the full object list again and searches it linearly for every id.
            // Example: Value {5, 65535, 7, 5, 9} with only objects 5 and 7 present gives [obj5,
            // obj7, obj5].
            get
            {
                var objs = new List<Obj>();
                var all = std.GetAllObj();

                foreach (ushort id in Value)
                {
                    if (id != 65535)
                    {
                        var o = Array.Find(all, p => p.Id == id);
                        if (o != null)
                            objs.Add(o);
                    }
                }

                // Both branches return a fresh array; the count check only makes the empty case
                // explicit.
                return objs.Count > 0 ? objs.ToArray() : new Obj[] { };
            }
            // Stores only the objects' ids, so a set followed by a get keeps just the objects that
            // std also holds. Example: objects with ids 3 and 9 give Value {3, 9}, and null or an
            // empty array gives an empty id array, never null.
            set
            {
                if (value != null && value.Length > 0)
                    Value = value.Select(w => w.Id).ToArray();
                else
                    Value = new ushort[0];
            }
        }
    }

    /// <summary>
    /// Group whose name, description, image and members all come from the caller instead of being
    /// fixed in code.
    /// </summary>
    [Serializable]
    public class CustomObjListGroup : StdObjListGroup
    {
        /// <summary>
        /// Podstawowe informacje grupy parametrów
        /// </summary>
        private string m_Description;

        /// <summary>
        /// Unikalny identyfikator grupy
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Lista parametrów zgrupowanych
        /// </summary>
        private Obj[] m_Objs;

        /// <summary>
        /// Nazwa obrazka wyświetlanego w pasku odczytu
        /// </summary>
        private string image;

        /// <summary>
        /// Tworzy obiekt CustomObjListGroup
        /// </summary>
        /// <param name="name">Unikalny identyfikator grupy</param>
        /// <param name="description">Krótki opis grupy</param>
        /// <param name="img">Nazwa obrazka wyświetlanego w pasku odczytu</param>
        /// <param name="objs">Lista obiektów przypisanych do grupy</param>
        public CustomObjListGroup(string name, string description, string img, Obj[] objs)
            : base()
        {
            // Arguments are stored exactly as given, with no null checks and no copying of the
            // array.
            image = img;
            m_Name = name;
            m_Description = description;
            m_Objs = objs;
        }


        public override string Description
        {
            get { return m_Description; }
        }

        public override string Name
        {
            get { return m_Name; }
        }

        public override string Image
        {
            get { return image; }
        }


        /// <summary>
        /// Returns the very array passed to the constructor, so element changes made through either
        /// reference are seen by both, and a null passed in comes back as null.
        /// </summary>
        public override Obj[] GetAll()
        {
            return m_Objs;
        }
    }
}
