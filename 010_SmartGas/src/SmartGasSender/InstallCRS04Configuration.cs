/*
 * Sorts the configuration objects of a CRS04ObjSet into seven named lists for display and editing.
 * The constructor builds each group once from objects already held by the set, giving it a
 * resource title, a description and a key. GetAll finds the groups by reflection over public
 * instance properties, so a new group property is added to every result without other changes.
 * GetAllObj and SaveValueStateForAllObj work through those groups.
 */
using System;
using SmartGas;
using System.Collections.Generic;
using System.Linq;
using SmartGas.Layers.Objects.StdList.Helpers;
using SmartGas.Objects;
using System.Windows.Forms;
using SmartGas.DatagramLayer.Datagrams;
using System.Windows.Forms.Design;
using System.Reflection;
using SmartGas.Helpers;
using System.Drawing.Design;

namespace SmartGasSender
{
    [Serializable]
    public class InstallCRS04Configuration : IStdObjList
    {
        private CRS04ObjSet objSet;

        /// <summary>
        /// allObjs must be non-null with its groups filled, because every list reads its objects
        /// right here; a null set throws NullReferenceException.
        /// </summary>
        public InstallCRS04Configuration(CRS04ObjSet allObjs)
        {
            objSet = allObjs;

            // Lists mix objects from several of the set's groups. This one takes items from
            // InfoObjGroup, CountersUsageObjGroup, ArchiveTimeObjGroup, EventCfgObjGroup and
            // CRS04TempGroup, so list membership does not follow the set's own grouping.
            InformationGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Ogólna, SmartGas.Properties.Resources.KonfiguracjaOgólna, "sginfo", new Obj[] { objSet.InfoObjGroup.CLIENT_ID, 
                objSet.InfoObjGroup.LATITUDE, objSet.InfoObjGroup.LONGITUDE, 
                objSet.CountersUsageObjGroup.COUNTERS_REGISTRATION_PERIOD, 
                objSet.ArchiveTimeObjGroup.MONTHLY_DATA_LATCH_DAY, objSet.ArchiveTimeObjGroup.MONTHLY_AND_DAILY_DATA_LATCH_HOUR, objSet.ArchiveTimeObjGroup.MONTHLY_AND_DAILY_DATA_LATCH_LOCAL_TIME, 
                objSet.EventCfgObjGroup.EVENT_LINK, objSet.EventCfgObjGroup.EVENT_IP, objSet.EventCfgObjGroup.EVENT_TCP_PORT, objSet.EventCfgObjGroup.EVENT_UDP_PORT, 
                objSet.CRS04TempGroup.OptoActiveTime, objSet.CRS04TempGroup.BT_TIME_LIVE, objSet.CRS04TempGroup.DailySMSLimit, objSet.CRS04TempGroup.OptopBaud, objSet.CRS04TempGroup.SCREEN_SAVER_TIMER });
            ClockGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Zegar2, SmartGas.Properties.Resources.KonfiguracjaZegara, "sgclock", new Obj[] { objSet.ClockObjGroup.CLOCK_SYNCHONISATION_FROM_GSM, objSet.ClockObjGroup.CLOCK, 
                objSet.ClockObjGroup.CLOCK_SYNCHRONISATION_OFFSET, objSet.ClockObjGroup.TIME_ZONE_OFFSET, objSet.ClockObjGroup.TIME_ZONE_OFFSET_SUMMER, objSet.ClockObjGroup.TIME_ZONE_OFFSET_WINTER, objSet.ClockObjGroup.TIME_ZONE_AUTO_OFFSET });
            GasMeterGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Gazomierz, SmartGas.Properties.Resources.KonfiguracjaGazomierza, "sggasmeter", new Obj[] { objSet.CRS04TempGroup.GasmeterChoice, objSet.InfoObjGroup.GAS_METER_SERIAL_NBR, 
                objSet.CRS04TempGroup.MAGNETICSENSOR_CURRENTLYWORKGASMETER, objSet.CountersUsageObjGroup.UNITS, objSet.CountersUsageObjGroup.VOLUME, objSet.FlowObjGroup.GAS_METER_Q_MAX, 
                objSet.CRS04TempGroup.GAS_METER_Q_MIN, objSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET, objSet.CountersUsageObjGroup.VOLUME_MAX_VALUE, 
                objSet.CountersUsageObjGroup.ENERGY, objSet.CountersUsageObjGroup.COMMAND_ENERGY_OFFSET, objSet.CountersUsageObjGroup.CALORIFIC_VALUE });
            ModemGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Modem, SmartGas.Properties.Resources.KonfiguracjaModemuGSM, "sgmodem", new Obj[] { objSet.ModemObjGroup.SIM_PIN, objSet.EventCfgObjGroup.EVENT_PHONE, 
                objSet.CRS04TempGroup.DualSimMode, objSet.ModemObjGroup.SIM_SMSC, objSet.ModemObjGroup.GPRS_APN, objSet.ModemObjGroup.GPRS_USER, 
                objSet.ModemObjGroup.GPRS_PASSWORD, objSet.CRS04TempGroup.MODEM_ACTIVE_TIME, objSet.CRS04TempGroup.UserPhone});
            UpgradeGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Upgrade, SmartGas.Properties.Resources.KonfiguracjaZdalnejAktualizacjiFirmware, "sgrefresh", new Obj[] 
            { objSet.CRS04TempGroup.HTTP_PATH, objSet.CRS04TempGroup.FTP_SERVER, objSet.CRS04TempGroup.FTP_USER, objSet.CRS04TempGroup.FTP_PASSWORD });
            EncryptionGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Bezpieczeństwo, SmartGas.Properties.Resources.KonfiguracjaParametrówZwiązanychZBezpieczeństwem, "sgprotocol", new Obj[] { objSet.ProtocolParamsGroup.WPP_CRYPTOGRAPHY_OBLIGATORY,
            objSet.ProtocolParamsGroup.WPP_IV_IN, objSet.ProtocolParamsGroup.WPP_KEY, objSet.ProtocolParamsGroup.SMS_PHONE_NUMBERS_RESTRICTION, objSet.ProtocolParamsGroup.SMS_PHONE_NUMBERS_TABLE});
            SendOnEventGroup = new CustomObjListGroup(SmartGas.Properties.Resources.WysyłanieDanychZdarzeniowo, SmartGas.Properties.Resources.KonfiguracjaZleceńPodczasWystąpieniuZdarzenia, "sgevents", new Obj[] { objSet.StatusObjGroup.STATUS_COMMAND, 
                objSet.StatusObjGroup.STATUS_UP_EVENT_MASK, objSet.StatusObjGroup.STATUS_DOWN_EVENT_MASK});
        }

        /// <summary>
        /// GetAll only picks up properties whose type derives from StdObjListGroup. IsSubclassOf
        /// excludes the class itself, so a property typed exactly StdObjListGroup would not be
        /// found.
        /// </summary>
        public CustomObjListGroup GasMeterGroup { get; private set; }
        public CustomObjListGroup ModemGroup { get; private set; }
        public CustomObjListGroup InformationGroup { get; private set; }
        public CustomObjListGroup ClockGroup { get; private set; }
        public CustomObjListGroup UpgradeGroup { get; private set; }
        public CustomObjListGroup EncryptionGroup { get; private set; }
        public CustomObjListGroup SendOnEventGroup { get; private set; }

        /// <summary>
        /// Reflection runs on every call. Group properties that are null are skipped, and an empty
        /// array is returned when no group is found. GetProperties does not promise declaration
        /// order, so the group order is not fixed.
        /// </summary>
        public StdObjListGroup[] GetAll()
        {
            List<StdObjListGroup> groups = new List<StdObjListGroup>();
            foreach (var x in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (x.PropertyType.IsSubclassOf(typeof(StdObjListGroup)))
                {
                    var val = (StdObjListGroup)x.GetValue(this, null);
                    if (val != null)
                    {
                        groups.Add(val);
                    }
                }
            }
            if (groups.Count > 0)
            {
                return groups.ToArray();
            }
            return new StdObjListGroup[] { };
        }

        /// <summary>
        /// The list is rebuilt on each call, and an object placed in two groups would appear once
        /// for each group.
        /// </summary>
        public Obj[] GetAllObj()
        {
            List<Obj> groups = new List<Obj>();
            foreach (var x in GetAll())
            {
                groups.AddRange(x.GetAll());
            }
            return groups.ToArray();
        }

        /// <summary>
        /// Only objects that are in some group have their state saved; an object listed in two
        /// groups would be saved twice.
        /// </summary>
        public void SaveValueStateForAllObj()
        {
            foreach (var x in GetAllObj())
            {
                x.SaveValueState2();
            }
        }
    }
}
