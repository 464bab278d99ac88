/*
 * Defines one group of device objects: flags, counters, keys, schedule and readout composites,
 * plus constant Name, Description and Image strings. The constructor builds each object from a
 * default value, an ObjDefFunc definition, a numeric id and a binary encoding. It also takes
 * shared objects from the passed object set, such as the schedule columns, UNITS and everything
 * the readouts list. Four builder methods turn DEVICE_FEATURES_READOUT flags into ordered readout
 * contents. GetValsPeriodic and GetValsMonthly yield ids for the two ObjDefinitionReadout objects,
 * while GetValsPeriodicObj and GetValsMonthlyObj yield the objects themselves for the current and
 * latched composites.
 */
using SmartGas.Helpers;
using SmartGas.Objects.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SmartGas.Objects
{
    /// <summary>
    /// Marked [Serializable], so binary serialization of an instance also has to walk the objList
    /// field and every object property.
    /// </summary>
    [Serializable]
    public class CRS04Temp2Group : StdObjListGroup
    {
        /// <summary>
        /// Holds the constructor's set cast with 'as', so it stays null when that set is not a
        /// CRS04ObjSet. GetValsPeriodicObj and GetValsMonthlyObj read this field. GetValsPeriodic
        /// and GetValsMonthly instead take a parameter of the same name that hides it.
        /// </summary>
        CRS04ObjSet objList;

        /// <summary>
        /// Name, Description and Image return constant strings and depend on no object state.
        /// </summary>
        public override string Name
        {
            get { return "SG_2023"; }
        }

        public override string Description
        {
            get { return "Obiekty z nowelizacji SMART-GAS 2023"; }
        }

        public override string Image
        {
            get { return "sgcrstemp"; }
        }




        /// <summary>
        /// Every object property below has a private setter and is assigned only in the
        /// constructor. Each one is null until its own assignment runs, so a constructor step may
        /// only use properties assigned above it.
        /// </summary>
        public ObjVal<string> LR_FIRMWARE_VERSION { get; private set; }

        /// <summary>
        /// According to their descriptions, the five TAMPER_LR_OPEN_* objects hold the time of the
        /// last legal-seal breach and the total duration, count, volume and energy accumulated
        /// while the seal was broken.
        /// </summary>
        public ObjVal<DateTime> TAMPER_LR_OPEN_TIME { get; private set; }

        public ObjVal<uint> TAMPER_LR_OPEN_DURATION { get; private set; }

        public ObjVal<ushort> TAMPER_LR_OPEN_COUNT { get; private set; }

        public ObjVal<double> TAMPER_LR_OPEN_VOLUME { get; private set; }

        public ObjVal<double> TAMPER_LR_OPEN_ENERGY { get; private set; }

        
        /// <summary>
        /// These three byte-sized settings control acknowledgement and retransmission of datagrams
        /// in local communication; see their descriptions in the constructor.
        /// </summary>
        public ObjVal<byte> WDP_ARP_LOCAL { get; private set; }
        public ObjVal<byte> WDP_AT_LOCAL { get; private set; }
        public ObjVal<byte> WDP_MR_LOCAL { get; private set; }
        public ObjVal<uint> WPP_IV_IN_LOCAL { get; private set; }
        /// <summary>
        /// This is the hex string form of the KEK initialization vector. WPP_IV_IN_KEK_4B carries
        /// the same quantity as a 4-byte unsigned integer under a separate id.
        /// </summary>
        public ObjVal<string> WPP_IV_IN_KEK { get; private set; }
        public ObjVal<uint> WPP_IV_IN_KEK_4B { get; private set; }
        public ObjVal<bool> WPP_CRYPTOGRAPHY_OBLIGATORY_LOCAL { get; private set; }
        public ObjVal<bool> WPP_ACCESS_CONTROL_OBLIGATORY_LOCAL { get; private set; }
        public ObjVal<string> WPP_KEY_REMOTE_WRAPPED { get; private set; }
        public ObjVal<string> WPP_KEY_LOCAL_WRAPPED { get; private set; }
        public ObjVal<string> WPP_KEK_WRAPPED { get; private set; }

        /// <summary>
        /// This is a signed byte of quarter-hours relative to UTC, so the range is -128 to 127
        /// quarters.
        /// </summary>
        public ObjVal<SByte> TIME_ZONE_OFFSET_RESULT { get; private set; }
        public ObjVal<UInt16> CONNECTION_MAX_IDLE_TIME { get; private set; }
        public ObjVal<UInt16> CONNECTION_MAX_TIME { get; private set; }
        public ObjVal<string> EVENT_ADDRESS { get; private set; }
        /// <summary>
        /// This table's columns combine schedule objects from the passed set with the three
        /// SCHEDULE_* values of this group.
        /// </summary>
        public ObjTabFixed SCHEDULE_TABLE { get; private set; }
        public ObjVal<bool> SCHEDULE_CLOSE_CONNECTION { get; private set; }
        public ObjVal<UInt16> SCHEDULE_LAUNCH_DELAY { get; private set; }

        public ObjVal<bool> SCHEDULE_ACTIVE { get; private set; }

        /// <summary>
        /// These are two separate flag sets. DEVICE_FEATURES defaults to V|E|D|S|G, while
        /// DEVICE_FEATURES_READOUT defaults to all seven flags and selects what the readouts
        /// contain.
        /// </summary>
        public ObjVal<DeviceFeaturesOptions> DEVICE_FEATURES { get; private set; }
        public ObjVal<DeviceFeaturesReadoutOptions> DEVICE_FEATURES_READOUT { get; private set; }

        /// <summary>
        /// Each readout is a triple: a definition holding ids, a current composite and a latched
        /// composite. The two composites are built on the definition.
        /// </summary>
        public ObjDefinitionReadout PERIODIC_DATA_DEF { get; private set; }
        public ObjDataComposite2BReadut PERIODIC_DATA_CURRENT { get; private set; }
        public ObjDataComposite2BLatched PERIODIC_DATA_LATCHED { get; private set; }

        public ObjDefinitionReadout MONTHLY_DATA_DEF { get; private set; }
        public ObjDataComposite2BReadut MONTHLY_DATA_CURRENT { get; private set; }
        public ObjDataComposite2BLatched MONTHLY_DATA_LATCHED { get; private set; }


        /// <summary>
        /// Builds the periodic readout object list from the flags passed in, taking members from
        /// the objList field. Six base entries always come first: the readout flags object, latched
        /// status, UNITS, last archive time, registration period and clock. Each set flag then
        /// appends its block in the fixed order V, E, Z, P, D, S, G. Example: no flags gives 6
        /// entries, V alone gives 6 + 6 = 12, and all seven give 6+6+3+1+1+3+2+2 = 24.
        /// </summary>
        public Obj[] GetValsPeriodicObj(DeviceFeaturesReadoutOptions option)
        {
            List<Obj> vals = new List<Obj>();

            vals.Add(DEVICE_FEATURES_READOUT);

            vals.Add(objList.StatusObjGroup.STATUS_LATCHED);
            vals.Add(objList.CountersUsageObjGroup.UNITS);
            vals.Add(objList.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_TIME);
            vals.Add(objList.CountersUsageObjGroup.COUNTERS_REGISTRATION_PERIOD);

            vals.Add(objList.ClockObjGroup.CLOCK);

            // V appends compressed period volume usage and the last archived volume. It then
            // appends hourly and temporary flow, each flow value preceded by its compressed latch
            // time.
            if (option.HasFlag(DeviceFeaturesReadoutOptions.V))
            {
                vals.Add(objList.CountersUsageObjGroup.PERIOD_VOLUME_USAGE_COMPRESSED);
                vals.Add(objList.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_VOLUME);

                vals.Add(objList.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED);
                vals.Add(objList.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED);
                vals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED);
                vals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED);

            }

            // E appends the last archived energy, the calorific value and compressed period energy
            // usage.
            if (option.HasFlag(DeviceFeaturesReadoutOptions.E))
            {
                vals.Add(objList.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_ENERGY);
                vals.Add(objList.CountersUsageObjGroup.CALORIFIC_VALUE);
                vals.Add(objList.CountersUsageObjGroup.PERIOD_ENERGY_USAGE_COMPRESSED);
            }

            if (option.HasFlag(DeviceFeaturesReadoutOptions.Z))
            {
                vals.Add(objList.ValveObjGroup.VALVE_STATE);
            }

            if (option.HasFlag(DeviceFeaturesReadoutOptions.P))
            {
                vals.Add(objList.PrepaidObjGroup.PREPAID_TOPUP_ID);
            }

            // The D block mixes groups: battery level and temperature come from diagnostics, with
            // GSM quality from the modem group placed between them. Positions therefore follow
            // this code, not group membership.
            if (option.HasFlag(DeviceFeaturesReadoutOptions.D))
            {
                vals.Add(objList.DiagnosticsObjGroup.BATTERY_LEVEL);
                vals.Add(objList.ModemObjGroup.GSM_QUALITY);
                vals.Add(objList.DiagnosticsObjGroup.TEMPERATURE);
            }

            if (option.HasFlag(DeviceFeaturesReadoutOptions.S))
            {
                vals.Add(objList.ModemObjGroup.MODEM_SMS_SENT);
                vals.Add(objList.ModemObjGroup.MODEM_SMS_RECEIVED);
            }

            if (option.HasFlag(DeviceFeaturesReadoutOptions.G))
            {
                vals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_SENT);
                vals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_RECEIVED);
            }
            // A new array is returned on every call, so callers cannot change the list kept by
            // this method.
            return vals.ToArray();
        }

        /// <summary>
        /// This is the id counterpart of GetValsPeriodicObj, with the same base entries and flag
        /// blocks in the same order, collecting each object's Id. It reads the flags from
        /// DEVICE_FEATURES_READOUT.Value rather than a parameter, and takes members from its
        /// objList parameter rather than the field. The two outputs match position for position
        /// only when the option given to GetValsPeriodicObj equals DEVICE_FEATURES_READOUT.Value.
        /// Editing one method without the other breaks that match.
        /// </summary>
        public ushort[] GetValsPeriodic(CRS04ObjSet objList)
        {
            List<ushort> vals = new List<ushort>();

            // Accessing DEVICE_FEATURES_READOUT here means the method throws
            // NullReferenceException if called before the constructor assigns that property.
            vals.Add(DEVICE_FEATURES_READOUT.Id);

            vals.Add(objList.StatusObjGroup.STATUS_LATCHED.Id);
            vals.Add(objList.CountersUsageObjGroup.UNITS.Id);
            vals.Add(objList.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_TIME.Id);
            vals.Add(objList.CountersUsageObjGroup.COUNTERS_REGISTRATION_PERIOD.Id);

            vals.Add(objList.ClockObjGroup.CLOCK.Id);

            // Each test reads the current Value, so the result reflects the flags at call time,
            // not the defaults set in the constructor.
            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.V))
            {
                vals.Add(objList.CountersUsageObjGroup.PERIOD_VOLUME_USAGE_COMPRESSED.Id);
                vals.Add(objList.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_VOLUME.Id);

                vals.Add(objList.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED.Id);
                vals.Add(objList.FlowObjGroup.HOURLY_FLOW_PERIOD_LATCHED.Id);
                vals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED_TIME_COMPRESSED.Id);
                vals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_PERIOD_LATCHED.Id);

            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.E))
            {
                vals.Add(objList.CountersUsageObjGroup.COUNTERS_ARCHIVE_LAST_ENERGY.Id);
                vals.Add(objList.CountersUsageObjGroup.CALORIFIC_VALUE.Id);
                vals.Add(objList.CountersUsageObjGroup.PERIOD_ENERGY_USAGE_COMPRESSED.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.Z))
            {
                vals.Add(objList.ValveObjGroup.VALVE_STATE.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.P))
            {
                vals.Add(objList.PrepaidObjGroup.PREPAID_TOPUP_ID.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.D))
            {
                vals.Add(objList.DiagnosticsObjGroup.BATTERY_LEVEL.Id);
                vals.Add(objList.ModemObjGroup.GSM_QUALITY.Id);
                vals.Add(objList.DiagnosticsObjGroup.TEMPERATURE.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.S))
            {
                vals.Add(objList.ModemObjGroup.MODEM_SMS_SENT.Id);
                vals.Add(objList.ModemObjGroup.MODEM_SMS_RECEIVED.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.G))
            {
                vals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_SENT.Id);
                vals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_RECEIVED.Id);
            }

            return vals.ToArray();
        }


        /// <summary>
        /// This is the monthly counterpart of GetValsPeriodicObj. It has five base entries: readout
        /// flags, latched status, UNITS, last daily latch time and clock, with no
        /// registration-period entry. Volume and energy anchors come from ArchiveTimeObjGroup, and
        /// usage objects are the month variants. No flags gives 5 entries; all seven give
        /// 5+6+3+1+1+3+2+2 = 23.
        /// </summary>
        public Obj[] GetValsMonthlyObj(DeviceFeaturesReadoutOptions option)
        {
            List<Obj> vals = new List<Obj>();

            vals.Add(DEVICE_FEATURES_READOUT);


            vals.Add(objList.StatusObjGroup.STATUS_LATCHED);
            vals.Add(objList.CountersUsageObjGroup.UNITS);
            vals.Add(objList.ArchiveTimeObjGroup.LAST_DAILY_LATCH_TIME);
            vals.Add(objList.ClockObjGroup.CLOCK);


            // V appends monthly compressed volume usage and the last daily latched volume. It then
            // appends hourly and temporary monthly flow, each preceded by its compressed latch
            // time.
            if (option.HasFlag(DeviceFeaturesReadoutOptions.V))
            {
                vals.Add(objList.CountersUsageObjGroup.MONTH_VOLUME_USAGE_COMPRESSED);
                vals.Add(objList.ArchiveTimeObjGroup.LAST_DAILY_LATCH_VOLUME);

                vals.Add(objList.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED);
                vals.Add(objList.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED);
                vals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED);
                vals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED);
            }

            // E appends the last daily latched energy, the calorific value and compressed monthly
            // energy usage.
            if (option.HasFlag(DeviceFeaturesReadoutOptions.E))
            {
                vals.Add(objList.ArchiveTimeObjGroup.LAST_DAILY_LATCH_ENERGY);
                vals.Add(objList.CountersUsageObjGroup.CALORIFIC_VALUE);
                vals.Add(objList.CountersUsageObjGroup.MONTH_ENERGY_USAGE_COMPRESSED);
            }

            if (option.HasFlag(DeviceFeaturesReadoutOptions.Z))
            {
                vals.Add(objList.ValveObjGroup.VALVE_STATE);
            }

            if (option.HasFlag(DeviceFeaturesReadoutOptions.P))
            {
                vals.Add(objList.PrepaidObjGroup.PREPAID_TOPUP_ID);
            }

            // The Z, P, D, S and G blocks are identical to those of the periodic list, in the same
            // order.
            if (option.HasFlag(DeviceFeaturesReadoutOptions.D))
            {
                vals.Add(objList.DiagnosticsObjGroup.BATTERY_LEVEL);
                vals.Add(objList.ModemObjGroup.GSM_QUALITY);
                vals.Add(objList.DiagnosticsObjGroup.TEMPERATURE);
            }

            if (option.HasFlag(DeviceFeaturesReadoutOptions.S))
            {
                vals.Add(objList.ModemObjGroup.MODEM_SMS_SENT);
                vals.Add(objList.ModemObjGroup.MODEM_SMS_RECEIVED);
            }

            if (option.HasFlag(DeviceFeaturesReadoutOptions.G))
            {
                vals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_SENT);
                vals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_RECEIVED);
            }
            return vals.ToArray();
        }

        /// <summary>
        /// This is the id counterpart of GetValsMonthlyObj, with the same order and the flags taken
        /// from DEVICE_FEATURES_READOUT.Value. The same matching rule and construction-order
        /// precondition as GetValsPeriodic apply.
        /// </summary>
        public ushort[] GetValsMonthly(CRS04ObjSet objList)
        {
            List<ushort> vals = new List<ushort>();

            vals.Add(DEVICE_FEATURES_READOUT.Id);


            vals.Add(objList.StatusObjGroup.STATUS_LATCHED.Id);
            vals.Add(objList.CountersUsageObjGroup.UNITS.Id);
            vals.Add(objList.ArchiveTimeObjGroup.LAST_DAILY_LATCH_TIME.Id);
            vals.Add(objList.ClockObjGroup.CLOCK.Id);


            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.V))
            {
                vals.Add(objList.CountersUsageObjGroup.MONTH_VOLUME_USAGE_COMPRESSED.Id);
                vals.Add(objList.ArchiveTimeObjGroup.LAST_DAILY_LATCH_VOLUME.Id);

                vals.Add(objList.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED.Id);
                vals.Add(objList.FlowObjGroup.HOURLY_FLOW_MONTHLY_LATCHED.Id);
                vals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED_TIME_COMPRESSED.Id);
                vals.Add(objList.FlowObjGroup.TEMPORARY_FLOW_MONTHLY_LATCHED.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.E))
            {
                vals.Add(objList.ArchiveTimeObjGroup.LAST_DAILY_LATCH_ENERGY.Id);
                vals.Add(objList.CountersUsageObjGroup.CALORIFIC_VALUE.Id);
                vals.Add(objList.CountersUsageObjGroup.MONTH_ENERGY_USAGE_COMPRESSED.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.Z))
            {
                vals.Add(objList.ValveObjGroup.VALVE_STATE.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.P))
            {
                vals.Add(objList.PrepaidObjGroup.PREPAID_TOPUP_ID.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.D))
            {
                vals.Add(objList.DiagnosticsObjGroup.BATTERY_LEVEL.Id);
                vals.Add(objList.ModemObjGroup.GSM_QUALITY.Id);
                vals.Add(objList.DiagnosticsObjGroup.TEMPERATURE.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.S))
            {
                vals.Add(objList.ModemObjGroup.MODEM_SMS_SENT.Id);
                vals.Add(objList.ModemObjGroup.MODEM_SMS_RECEIVED.Id);
            }

            if (DEVICE_FEATURES_READOUT.Value.HasFlag(DeviceFeaturesReadoutOptions.G))
            {
                vals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_SENT.Id);
                vals.Add(objList.ModemObjGroup.MODEM_GPRS_PACKETS_RECEIVED.Id);
            }

            return vals.ToArray();
        }
        /// <summary>
        /// Accepts any StdObjSet. Schedule columns and UNITS are read through the StdObjSet
        /// parameter, but the readout builders need a CRS04ObjSet. Steps run in dependency order:
        /// the SCHEDULE_* values come before SCHEDULE_TABLE, and DEVICE_FEATURES_READOUT comes
        /// before the readout definitions. Each definition comes before its current and latched
        /// composites.
        /// </summary>
        public CRS04Temp2Group(IObjDefinitions nameDescService, StdObjSet objList)
        {
            // The assignment must use 'this.' because the parameter hides the field. Everything
            // else in the constructor refers to the parameter.
            this.objList = objList as CRS04ObjSet;

            // Per the description, value i requests acknowledgement for every i-th datagram plus
            // the last one. So 0x05 means every fifth plus the last, 0x01 means every datagram,
            // and 0xFF means only the last.
            WDP_ARP_LOCAL = new ObjVal<byte>(0,
                       (new ObjDefFunc("WDP_ARP_LOCAL", "Polityka wysyłania żądań potwierdzenia dla komunikacji lokalnej (0x00 - w ogóle, 0x01 - każdy, i - co i - ty oraz ostatni, 0x05 - co piąty oraz ostatni, 0xFF - ostatni).", true, true, ObjRequirement.R | ObjRequirement.o, "")), 298, new ByteDataBinary());

            // Per the description, this is the wait in seconds for an acknowledgement in local
            // communication; when it expires without one, the datagram is sent again.
            WDP_AT_LOCAL = new ObjVal<byte>(0,
               (new ObjDefFunc("WDP_AT_LOCAL", "Czas oczekiwania na potwierdzenie dla komunikacji lokalnej. Po upływie tego czasu i braku potwierdzenia datagram jest retransmitowany.Wyrażony w sekundach.", true, true, ObjRequirement.R | ObjRequirement.o, "")), 299, new ByteDataBinary());

            // This is the maximum number of retransmissions of a datagram in local communication,
            // per the description.
            WDP_MR_LOCAL = new ObjVal<byte>(0,
                        (new ObjDefFunc("WDP_MR_LOCAL", "Maksymalna liczba retransmisji datagramu dla komunikacji lokalnej.", true, true, ObjRequirement.R | ObjRequirement.o, "")), 300, new ByteDataBinary());

            // This is the highest initialization vector accepted so far for local access, encoded
            // as a 4-byte unsigned integer.
            WPP_IV_IN_LOCAL = new ObjVal<uint>(0,
                       (new ObjDefFunc("WPP_IV_IN_LOCAL", "Największa dotychczas przyjęta wartość wektora inicjalizacyjnego dla dostępu lokalnego", true, true, ObjRequirement.R | ObjRequirement.o, "")), 1073, new UInt32DataBinary());
                       

            // Per the description, when this flag is set, unencrypted packets are refused except
            // reads of the listed identification objects and writes of the three *_WRAPPED key
            // objects.
            WPP_CRYPTOGRAPHY_OBLIGATORY_LOCAL = new ObjVal<bool>(false,
                      (new ObjDefFunc("WPP_CRYPTOGRAPHY_OBLIGATORY_LOCAL", "Flaga wskazująca czy stosowanie kryptografii w komunikacji lokalnej z urządzeniem jest obowiązkowe.Wartość 1 oznacza obowiązkowe, wartość 0 oznacza nieobowiązkowe.Gdy flaga jest ustawiona, to pakiety bez kryptografii nie są przyjmowane do realizacji poza pakietami odczytującymi obiekty spośród: SERIAL_NBR, WPP_CRYPTOGRAPHY_OBLIGATORY_REMOTE, WPP_CRYPTOGRAPHY_OBLIGATORY_LOCAL, WPP_IV_IN_REMOTE, WPP_IV_IN_LOCAL, STANDARD_PARAMETER_LIST_VERSION oraz zapisującymi obiekty: WPP_KEY_REMOTE_WRAPPED, WPP_KEY_LOCAL_WRAPPED, WPP_KEK_WRAPPED.", true, true, ObjRequirement.R | ObjRequirement.o, "")), 301, new BoolDataBinary());


            // Per the description, when this flag is set, the access level must be authorized with
            // a password.
            WPP_ACCESS_CONTROL_OBLIGATORY_LOCAL = new ObjVal<bool>(false,
                      (new ObjDefFunc("WPP_ACCESS_CONTROL_OBLIGATORY_LOCAL", "Flaga wskazująca czy mechanizm ograniczania dostępu do obiektów jest stosowany obowiązkowo.Wartość 1 oznacza, że obowiązkowe jest autoryzowanie poziomu dostępu hasłem, wartość 0 oznacza nieobowiązkowe.", true, true, ObjRequirement.R | ObjRequirement.o, "")), 302, new BoolDataBinary());


            // Hex text limited to 0 to 4 bytes by both HexDataBinary(0, 4) and Obj1BLengthFixed(0,
            // 4).
            WPP_IV_IN_KEK = new ObjVal<string>("",
                      (new ObjDefFunc("WPP_IV_IN_KEK", "Największa dotychczas przyjęta wartość wektora inicjalizacyjnego klucza KEK.", true, false, ObjRequirement.R | ObjRequirement.o, "")), 1332, new HexDataBinary(0, 4),
                      new Obj1BLengthFixed(0, 4));



            // This is the 4-byte unsigned form of the same KEK IV. Its definition name carries a "
            // v2" suffix, unlike its property name.
            WPP_IV_IN_KEK_4B = new ObjVal<uint>(0,
                       (new ObjDefFunc("WPP_IV_IN_KEK v2", "Największa dotychczas przyjęta wartość wektora inicjalizacyjnego klucza KEK. v2", true, false, ObjRequirement.R | ObjRequirement.o, "")), 1074, new UInt32DataBinary());

            // The three wrapped-key objects are hex strings of up to 32 bytes, per
            // HexDataBinary(0, 32) and Obj1BLengthFixed(0, 32). Their descriptions name Key Wrap
            // with Padding as the exchange algorithm.
            WPP_KEK_WRAPPED = new ObjVal<string>("",
                      (new ObjDefFunc("WPP_KEK_WRAPPED", "Obiekt wykorzystywany do wymiany klucza KEK, zgodnie z algorytmem Key Wrap with Padding.", false, true, ObjRequirement.R | ObjRequirement.o, "")), 1335, new HexDataBinary(0, 32),
                      new Obj1BLengthFixed(0, 32));



            WPP_KEY_LOCAL_WRAPPED = new ObjVal<string>("",
                      (new ObjDefFunc("WPP_KEY_LOCAL_WRAPPED", "Obiekt wykorzystywany do wymiany klucza WPP_KEY_LOCAL, zgodnie z algorytmem Key Wrap with Padding.", false, true, ObjRequirement.R | ObjRequirement.o, "")), 1334, new HexDataBinary(0, 32),
                      new Obj1BLengthFixed(0, 32));



            WPP_KEY_REMOTE_WRAPPED = new ObjVal<string>("",
                      (new ObjDefFunc("WPP_KEY_REMOTE_WRAPPED", "Obiekt wykorzystywany do wymiany klucza WPP_KEY_REMOTE, zgodnie z algorytmem Key Wrap with Padding.", false, true, ObjRequirement.R | ObjRequirement.o, "")), 1333, new HexDataBinary(0, 32),
                      new Obj1BLengthFixed(0, 32));




            // Per the description, this is derived from TIME_ZONE_OFFSET, TIME_ZONE_OFFSET_WINTER
            // and TIME_ZONE_OFFSET_SUMMER. Example: 8 quarters means UTC+2 h and -4 means UTC-1 h.
            TIME_ZONE_OFFSET_RESULT = new ObjVal<SByte>(0,
                      (new ObjDefFunc("TIME_ZONE_OFFSET_RESULT", "Wynikowa wartość przesunięcia lokalnego względem czasu UTC wyrażona w kwadransach, która wynika z wartośći TIME_ZONE_OFFSET, TIME_ZONE_OFFSET_WINTER i TIME_ZONE_OFFSET_SUMMER", true, false, ObjRequirement.R, "")), 294, new SByteDataBinary());



            // Both connection limits are in seconds and stored as UInt16, so the largest value is
            // 65535 s, about 18.2 hours.
            CONNECTION_MAX_IDLE_TIME = new ObjVal<UInt16>(0,
                      (new ObjDefFunc("CONNECTION_MAX_IDLE_TIME", "Czas pozostawania w stanie połączenia w sytuacji braku komunikacji z systemem. Wyrażony w sekundach.", true, true, ObjRequirement.R, "")), 543, new UInt16DataBinary(true));

            CONNECTION_MAX_TIME = new ObjVal<UInt16>(0,
                      (new ObjDefFunc("CONNECTION_MAX_TIME", "Maksymalny czas pozostawania w stanie połączenia. Wyrażony w sekundach.", true, true, ObjRequirement.R, "")), 544, new UInt16DataBinary(true));

            // Per the description, this is the server domain name, used when EVENT_IP is 0. It is
            // encoded with Encoding.ASCII.
            EVENT_ADDRESS = new ObjVal<string>("",
                     (new ObjDefFunc("EVENT_ADDRESS", "Adres domenowy serwera w formacie ASCII. Używany gdy EVENT_IP = 0.", true, true, ObjRequirement.R | ObjRequirement.o, "")), 1324, new AsciiDataBinary(Encoding.ASCII));



            // This and the next two values must exist before SCHEDULE_TABLE is built below,
            // because that table's column array captures them.
            SCHEDULE_CLOSE_CONNECTION = new ObjVal<bool>(false,
                       (new ObjDefFunc("SCHEDULE_CLOSE_CONNECTION", "", false, false, ObjRequirement.S, "")), 296, new BoolDataBinary());

            // This is the maximum delay of schedule execution in minutes, with a default of 0 per
            // the description.
            SCHEDULE_LAUNCH_DELAY = new ObjVal<UInt16>(0,
                       (new ObjDefFunc("SCHEDULE_LAUNCH_DELAY", "Maksymalny czas opóźnienia wykonania harmongramu. Wyrażone w minutach, domyślna wartość 0.", false, false, ObjRequirement.S, "")), 545, new UInt16DataBinary(true));

            SCHEDULE_ACTIVE = new ObjVal<bool>(false,
                      (new ObjDefFunc("SCHEDULE_ACTIVE", "", false, false, ObjRequirement.S, "")), 295, new BoolDataBinary());

           


            // The columns are eight ScheduleObjGroup objects from the passed set, followed by
            // SCHEDULE_ACTIVE, SCHEDULE_CLOSE_CONNECTION and SCHEDULE_LAUNCH_DELAY in that order.
            // The array copies references when this line runs, so moving those three assignments
            // below it would place nulls in the table.
            SCHEDULE_TABLE = new ObjTabFixed(
                      new Obj[] { objList.ScheduleObjGroup.SCHEDULE_YEAR,
                    objList.ScheduleObjGroup.SCHEDULE_MONTH,
                    objList.ScheduleObjGroup.SCHEDULE_DAY_OF_MONTH,
                    objList.ScheduleObjGroup.SCHEDULE_DAY_OF_WEEK,
                    objList.ScheduleObjGroup.SCHEDULE_HOUR,
                    objList.ScheduleObjGroup.SCHEDULE_MINUTE,
                     objList.ScheduleObjGroup.SCHEDULE_LOCAL_TIME,
                    objList.ScheduleObjGroup.SCHEDULE_COMMAND,
                      SCHEDULE_ACTIVE,
                  SCHEDULE_CLOSE_CONNECTION,
                  SCHEDULE_LAUNCH_DELAY},
                      null, 8,
                      new ObjDefFunc("SCHEDULE_TABLE_NEW", "Nowa wersja harmonogramów", true, true, ObjRequirement.S, ""), 1552);



            DEVICE_FEATURES = new ObjVal<DeviceFeaturesOptions>(DeviceFeaturesOptions.V | DeviceFeaturesOptions.E | DeviceFeaturesOptions.D | DeviceFeaturesOptions.S | DeviceFeaturesOptions.G,
                     (new ObjDefFunc("DEVICE_FEATURES", "Obsługiwane funkcjonalności urządzenia", true, false, ObjRequirement.R, "")), 541, new EnumDataBinary<DeviceFeaturesOptions>());

            // This must be assigned before the readout definitions below, because GetValsPeriodic
            // and GetValsMonthly read its Value. With the default of all seven flags, the initial
            // definitions receive 24 periodic and 23 monthly ids.
            DEVICE_FEATURES_READOUT = new ObjVal<DeviceFeaturesReadoutOptions>(DeviceFeaturesReadoutOptions.V | DeviceFeaturesReadoutOptions.E | DeviceFeaturesReadoutOptions.Z | DeviceFeaturesReadoutOptions.P | DeviceFeaturesReadoutOptions.D | DeviceFeaturesReadoutOptions.S | DeviceFeaturesReadoutOptions.G,
                     (new ObjDefFunc("DEVICE_FEATURES_READOUT", "Grupy obiektów przysyłane w zgłoszeniu periodycznym i miesięcznym identyfikujące przesyłane w zgłoszeniu obiekty. Definicja pola bitowego zgodnie z tabelą 13.", true, true, ObjRequirement.R, "")), 297, new EnumDataBinary<DeviceFeaturesReadoutOptions>());


            // The definition receives the flags object, GetValsPeriodic as a delegate and an id
            // array computed now. If the set is not a CRS04ObjSet, 'as' yields null and
            // GetValsPeriodic throws on its first member access.
            this.PERIODIC_DATA_DEF = (new ObjDefinitionReadout(DEVICE_FEATURES_READOUT, GetValsPeriodic,
                objList, GetValsPeriodic(objList as CRS04ObjSet), (new ObjDefFunc("PERIODIC_DATA_DEF", "Definicja PERIODIC_DATA", true, false, ObjRequirement.R, "")), 1326));

            // The current composite is built on the finished definition and is given
            // GetValsPeriodicObj as the source of its object list.
            this.PERIODIC_DATA_CURRENT = (new ObjDataComposite2BReadut(this.PERIODIC_DATA_DEF, (new ObjDefFunc("PERIODIC_DATA_CURRNET", "Dane rejestrowane bieżące", true, false, ObjRequirement.R, "")), 1581, GetValsPeriodicObj));



            // The latched composite shares the same definition and object builder as the current
            // one.
            this.PERIODIC_DATA_LATCHED = (new ObjDataComposite2BLatched(this.PERIODIC_DATA_DEF, (new ObjDefFunc("PERIODIC_DATA_LATCHED", "Dane rejestrowane zatrzaśnięte", true, false, ObjRequirement.R, "")), 1553, true, false, null, GetValsPeriodicObj));

            // This repeats the periodic pattern with the monthly builders; it again depends on
            // DEVICE_FEATURES_READOUT already being assigned.
            this.MONTHLY_DATA_DEF = (new ObjDefinitionReadout(DEVICE_FEATURES_READOUT, GetValsMonthly,
                objList, GetValsMonthly(objList as CRS04ObjSet), (new ObjDefFunc("MONTHLY_DATA_DEF", "Definicja MONTHLY_DATA", true, false, ObjRequirement.R, "")), 1329));

            this.MONTHLY_DATA_CURRENT = (new ObjDataComposite2BReadut(this.MONTHLY_DATA_DEF, (new ObjDefFunc("MONTHLY_DATA_CURRENT", "Dane miesięczne bieżące", true, false, ObjRequirement.R, "")), 1584, GetValsMonthlyObj));



            this.MONTHLY_DATA_LATCHED = (new ObjDataComposite2BLatched(this.MONTHLY_DATA_DEF, (new ObjDefFunc("MONTHLY_DATA_LATCHED", "Dane miesięczne zatrzaśnięte", true, false, ObjRequirement.R, "")), 1583, true, false, null, GetValsMonthlyObj));


            // The default time is the Unix epoch, midnight of 1 January 1970.
            TAMPER_LR_OPEN_TIME = new ObjVal<DateTime>(new DateTime (1970, 1, 1, 0, 0, 0),
                      (new ObjDefFunc("TAMPER_LR_OPEN_TIME", "Czas ostatniej ingerencji zerwania plomby legislacyjnej", true, true, ObjRequirement.R, "")), 1069, new DateTimeDataBinary());

            TAMPER_LR_OPEN_DURATION = new ObjVal<uint>(0, new ObjDefFunc("TAMPER_LR_OPEN_DURATION", "Łączny czas trwania ingerencji zerwania plomby legislacyjnej", true, true, ObjRequirement.R, ""), 1070, new UInt32DataBinary());

            TAMPER_LR_OPEN_COUNT = new ObjVal<ushort>(0, new ObjDefFunc("TAMPER_LR_OPEN_COUNT", "Łączna liczba ingerencji zerwania plomby legislacyjnej", true, true, ObjRequirement.R, ""), 542, new UInt16DataBinary(true));

            // Both tamper counters are given the shared UNITS object from the passed set with a
            // UnitsMode. So the volume and energy encodings depend on that object, which must
            // already exist in the set.
            TAMPER_LR_OPEN_VOLUME = new ObjVal<double>(0, new ObjDefFunc("TAMPER_LR_OPEN_VOLUME", "Łączna objętość gazu naliczona w stanie ingerencji zerwania plomby legislacyjnej", true, true, ObjRequirement.R, ""), 1071, new DoubleUInt32DataBinary(objList.CountersUsageObjGroup.UNITS,  UnitsMode.Volume));

            TAMPER_LR_OPEN_ENERGY = new ObjVal<double>(0, new ObjDefFunc("TAMPER_LR_OPEN_ENERGY", "Łączna energia gazu naliczona w stanie ingerencji zerwania plomby legislacyjnej", true, true, ObjRequirement.R, ""), 1072, new DoubleUInt32DataBinary(objList.CountersUsageObjGroup.UNITS, UnitsMode.Energy));


            // Unlike EVENT_ADDRESS, this uses Encoding.Default, whose code page depends on the
            // runtime and system. The named argument attaches a MaxLengthValidator with a limit of
            // 20.
            LR_FIRMWARE_VERSION = new ObjVal<string>("",
                      (new ObjDefFunc("LR_FIRMWARE_VERSION", "Wersja oprogramowania prawnie istotnego urządzenia", true, false, ObjRequirement.R, "")), 1323, new AsciiDataBinary(Encoding.Default),
                      valid: new MaxLengthValidator(20)
                      );
        }

    }
}
