/*
 * Gathers selected CRS04ObjSet objects into four titled CustomObjListGroup sections (information,
 * gas meter, modem and clock) behind the IStdObjList interface. The constructor fills every group
 * once from the supplied set. GetAll finds the groups by reflection, GetAllObj flattens them into
 * one object array, and SaveValueStateForAllObj works on that flattened array. A new group only
 * needs a public instance property of a StdObjListGroup-derived type, assigned in the constructor.
 */
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SmartGasSender
{
	[Serializable]
	public class InstalationSimpleCRS04Configuration : IStdObjList
	{
		private CRS04ObjSet objSet;

		public CustomObjListGroup GasMeterGroup { get; private set; }
		public CustomObjListGroup ModemGroup { get; private set; }
		public CustomObjListGroup InformationGroup { get; private set; }
		public CustomObjListGroup ClockGroup { get; private set; }


		public InstalationSimpleCRS04Configuration(CRS04ObjSet allObjs)
		{
			objSet = allObjs;

			InformationGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Ogólna, SmartGas.Properties.Resources.KonfiguracjaOgólna, "sginfo", new Obj[]{
				objSet.InfoObjGroup.CLIENT_ID,
				objSet.InfoObjGroup.LATITUDE,
				objSet.InfoObjGroup.LONGITUDE
			}); 

			GasMeterGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Gazomierz, SmartGas.Properties.Resources.KonfiguracjaGazomierza, "sggasmeter", new Obj[]{
				objSet.CRS04TempGroup.GasmeterChoice,
				objSet.InfoObjGroup.GAS_METER_SERIAL_NBR,
				objSet.CRS04TempGroup.MAGNETICSENSOR_CURRENTLYWORKGASMETER,
				objSet.CountersUsageObjGroup.UNITS,  
				objSet.CountersUsageObjGroup.VOLUME, 
				objSet.FlowObjGroup.GAS_METER_Q_MAX,  
			});


			ModemGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Modem, SmartGas.Properties.Resources.KonfiguracjaModemuGSM, "sgmodem", new Obj[]{
				objSet.ModemObjGroup.SIM_PIN, 
				objSet.EventCfgObjGroup.EVENT_PHONE 
			});

			ClockGroup = new CustomObjListGroup(SmartGas.Properties.Resources.Zegar2, SmartGas.Properties.Resources.KonfiguracjaZegara, "sgclock", new Obj[]{ 
				objSet.ClockObjGroup.CLOCK_SYNCHONISATION_FROM_GSM, 
				objSet.ClockObjGroup.CLOCK, 
				objSet.ClockObjGroup.CLOCK_SYNCHRONISATION_OFFSET, 
				objSet.ClockObjGroup.TIME_ZONE_OFFSET, 
				objSet.ClockObjGroup.TIME_ZONE_OFFSET_SUMMER, 
				objSet.ClockObjGroup.TIME_ZONE_OFFSET_WINTER, 
				objSet.ClockObjGroup.TIME_ZONE_AUTO_OFFSET, 
			});

		}

		public StdObjListGroup[] GetAll()
		{
			List<StdObjListGroup> tmpOutList = new List<StdObjListGroup>();
			// Groups are found by scanning public instance properties, so their order is whatever
			// GetProperties returns, and .NET does not promise that this is declaration order.
			PropertyInfo[] infos = this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

			foreach (PropertyInfo info in infos)
			{
				// IsSubclassOf is false for StdObjListGroup itself, so only properties typed as a
				// derived class such as CustomObjListGroup count, and null groups are skipped.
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
				// Objects are appended group by group, with no removal of duplicates.
				tmpOutList.AddRange(el.GetAll());
			}

			return tmpOutList.ToArray();

		}

		public void SaveValueStateForAllObj()
		{
			// Only objects placed in one of the groups get SaveValueState2 called, because the
			// list comes from GetAllObj and not from the whole objSet.
			Obj[] thingsToSave = GetAllObj();
			foreach (Obj rec in thingsToSave)
			{
				rec.SaveValueState2();
			}
		}


	}
}
