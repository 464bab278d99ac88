/*
 * Arranges CRS04ObjSet objects into seven titled CustomObjListGroup sections behind the
 * IStdObjList interface: information, clock, gas meter, modem, upgrade, current data and archive.
 * The constructor builds every group once from the supplied set. GetAll discovers the groups by
 * reflection over the public instance properties, and GetAllObj concatenates their objects. It has
 * the same group-discovery logic as InstalationSimpleCRS04Configuration but wider object lists,
 * and no SaveValueStateForAllObj.
 */
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SmartGasSender
{
	[Serializable]
	public class SimpleCRS04Configuration : IStdObjList
	{
		private CRS04ObjSet objSet;
 
		public CustomObjListGroup InformationGroup { get; private set; }
		public CustomObjListGroup GasMeterGroup { get; private set; }
		public CustomObjListGroup ModemGroup { get; private set; }
		public CustomObjListGroup ClockGroup { get; private set; }
		public CustomObjListGroup UpgradeGroup { get; private set; }
		public CustomObjListGroup CurrentDataGroup { get; private set; }
		public CustomObjListGroup ArchiveGroup { get; private set; }
		

		public SimpleCRS04Configuration(CRS04ObjSet allObjs)
		{
			objSet = allObjs;

			// Along with the client id, this group carries the counter registration period, the
			// monthly and daily latch settings, and the event link, phone, IP and TCP/UDP port
			// objects.
			InformationGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Ogólna, SmartGas.Properties.Resources.KonfiguracjaOgólna, "sginfo", new Obj[]{
				objSet.InfoObjGroup.CLIENT_ID,
				objSet.CountersUsageObjGroup.COUNTERS_REGISTRATION_PERIOD,
				objSet.ArchiveTimeObjGroup.MONTHLY_DATA_LATCH_DAY,
				objSet.ArchiveTimeObjGroup.MONTHLY_AND_DAILY_DATA_LATCH_HOUR,
				objSet.ArchiveTimeObjGroup.MONTHLY_AND_DAILY_DATA_LATCH_LOCAL_TIME,
				objSet.EventCfgObjGroup.EVENT_LINK,
				objSet.EventCfgObjGroup.EVENT_PHONE,
				objSet.EventCfgObjGroup.EVENT_IP,
				objSet.EventCfgObjGroup.EVENT_TCP_PORT,
				objSet.EventCfgObjGroup.EVENT_UDP_PORT}); 

			ClockGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Zegar2, SmartGas.Properties.Resources.KonfiguracjaZegara, "sgclock", new Obj[]{ 
				objSet.ClockObjGroup.CLOCK_SYNCHONISATION_FROM_GSM, 
				objSet.ClockObjGroup.CLOCK, 
				objSet.ClockObjGroup.CLOCK_SYNCHRONISATION_OFFSET, 
				objSet.ClockObjGroup.TIME_ZONE_OFFSET, 
				objSet.ClockObjGroup.TIME_ZONE_OFFSET_SUMMER, 
				objSet.ClockObjGroup.TIME_ZONE_OFFSET_WINTER, 
				objSet.ClockObjGroup.TIME_ZONE_AUTO_OFFSET, 
			});

			// Matches the installation variant's gas-meter objects except GasmeterChoice, and adds
			// COMMAND_VOLUME_OFFSET and CALORIFIC_VALUE.
			GasMeterGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Gazomierz, SmartGas.Properties.Resources.KonfiguracjaGazomierza, "sggasmeter", new Obj[]{
				objSet.InfoObjGroup.GAS_METER_SERIAL_NBR,
				objSet.CountersUsageObjGroup.UNITS,  
				objSet.CountersUsageObjGroup.VOLUME, 
				objSet.CountersUsageObjGroup.COMMAND_VOLUME_OFFSET,  
				objSet.FlowObjGroup.GAS_METER_Q_MAX,  
				objSet.CountersUsageObjGroup.CALORIFIC_VALUE,  
				objSet.CRS04TempGroup.MAGNETICSENSOR_CURRENTLYWORKGASMETER
			});


			// EVENT_PHONE sits in InformationGroup here rather than in the modem group, which adds
			// SMSC, APN, the GPRS credentials and MODEM_ACTIVE_TIME.
			ModemGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Modem, SmartGas.Properties.Resources.KonfiguracjaModemuGSM, "sgmodem", new Obj[]{
				objSet.ModemObjGroup.SIM_PIN, 
				objSet.ModemObjGroup.SIM_SMSC, 
				objSet.ModemObjGroup.GPRS_APN, 
				objSet.ModemObjGroup.GPRS_USER, 
				objSet.ModemObjGroup.GPRS_PASSWORD,
				objSet.CRS04TempGroup.MODEM_ACTIVE_TIME
			});

			

			// The FTP server and credential objects are kept in their own group.
			UpgradeGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Upgrade, SmartGas.Properties.Resources.KonfiguracjaZdalnejAktualizacjiFirmware, "sgrefresh", new Obj[]{
				objSet.CRS04TempGroup.FTP_SERVER, 
				objSet.CRS04TempGroup.FTP_USER, 
				objSet.CRS04TempGroup.FTP_PASSWORD,
			});

			CurrentDataGroup = new CustomObjListGroup(SmartGas.Properties.Resources.DaneBieżące, SmartGas.Properties.Resources.StrukturyDanychBieżącychZUrządzenia, "sgstatus", new Obj[]{
				objSet.DataStructuresGroup.PERIODIC_VOLUME_DATA_CURRENT, 
				objSet.DataStructuresGroup.PERIODIC_VOLUME_DATA_LATCHED, 
				objSet.DataStructuresGroup.MONTHLY_DATA_CURRENT, 
				objSet.DataStructuresGroup.MONTHLY_DATA_LATCHED, 
			});

			// Counter, volume, energy and monthly archives are grouped together with the alarm and
			// event objects.
			ArchiveGroup = new CustomObjListGroup(SmartGas.Properties.Resources.ArchiwaIAlarmy, SmartGas.Properties.Resources.DaneArchiwalneIOAlarmachPrzechowywaneWUrządzeniu, "sgarchive", new Obj[]{
				objSet.CountersUsageObjGroup.COUNTERS_ARCHIVE, 
				objSet.DataStructuresGroup.PERIODIC_VOLUME_DATA_ARCHIVE, 
				objSet.DataStructuresGroup.PERIODIC_ENERGY_DATA_ARCHIVE, 
				objSet.DataStructuresGroup.MONTHLY_ARCHIVE, 
				objSet.CRS04TempGroup.Alarms, 
				objSet.CRS04TempGroup.Events
			});
		}

		public StdObjListGroup[] GetAll()
		{
			List<StdObjListGroup> tmpOutList = new List<StdObjListGroup>();
			// Group order is whatever GetProperties returns, which .NET does not promise to match
			// the declaration order above.
			PropertyInfo[] infos = this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

			foreach (PropertyInfo info in infos)
			{
				// IsSubclassOf excludes StdObjListGroup itself, so a property counts only if its
				// type derives from it; null groups are skipped.
				if (info.PropertyType.IsSubclassOf(typeof(StdObjListGroup)))
				{
					StdObjListGroup el = (StdObjListGroup)info.GetValue(this, null);
					if (el != null) tmpOutList.Add(el);
				}
			}

			return tmpOutList.Count > 0 ? tmpOutList.ToArray() : new StdObjListGroup[] { };
		}

		public Obj[] GetAllObj()
		{
			List<Obj> tmpOutList = new List<Obj>();
			StdObjListGroup[] fromInternal = this.GetAll();
			foreach (StdObjListGroup el in fromInternal)
			{
				// Objects are concatenated group by group, and duplicates across groups are not
				// removed.
				tmpOutList.AddRange(el.GetAll());
			}

			return tmpOutList.ToArray();

		}


	}
}
