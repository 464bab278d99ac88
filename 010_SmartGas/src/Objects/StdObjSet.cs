/*
 * Builds one instance of every object group and exposes each as a property, with reflection-based
 * listing of the groups and of all their objects. The constructor wires groups together by passing
 * shared objects, so its order matters. GetAllObj flattens the groups returned by GetAll into a
 * single array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.Objects
{
	using System.Reflection;

	[Serializable]
	public class StdObjSet : IStdObjList
	{
		/// <summary>
		/// Builds a new array on each access, holding the serial number and two protocol parameters
		/// read from this instance's groups.
		/// </summary>
		public Obj[] ObjThatCanBeReadWihoutEncryption => new Obj[] { InfoObjGroup.SERIAL_NBR, ProtocolParamsGroup.WPP_CRYPTOGRAPHY_OBLIGATORY, ProtocolParamsGroup.WPP_IV_IN }; 
		public InfoObjGroup InfoObjGroup { get; private set; }
		public CountersUsageObjGroup CountersUsageObjGroup { get; private set; }
		public FlowObjGroup FlowObjGroup { get; private set; }
		public ClockObjGroup ClockObjGroup { get; private set; }
		public IngerentionObjGroup IngerentionObjGroup { get; private set; }
		public DiagnosticsObjGroup DiagnosticsObjGroup { get; private set; }
		public ModemObjGroup ModemObjGroup { get; private set; }
		public EventCfgObjGroup EventCfgObjGroup { get; private set; }
		public ValveObjGroup ValveObjGroup { get; private set; }
		public PrepaidObjGroup PrepaidObjGroup { get; private set; }
		public StatusObjGroup StatusObjGroup { get; private set; }
		public ScheduleObjGroup ScheduleObjGroup { get; private set; }
		public DataStructuresGroup DataStructuresGroup { get; private set; }
		public ProtocolParamsGroup ProtocolParamsGroup { get; private set; }
		public ArchiveTimeObjGroup ArchiveTimeObjGroup { get; private set; }

		/// <summary>
		/// Clock must exist before counters, which take its CLOCK. Counters must exist before the
		/// flow, IngerentionObjGroup, valve and archive-time groups, which take its UNITS.
		/// DataStructuresGroup comes last because it receives this whole set. nameService, null by
		/// default, is passed to every group.
		/// </summary>
		internal StdObjSet(IObjDefinitions nameService = null)
		{
			InfoObjGroup = new InfoObjGroup(nameService);
			ClockObjGroup = new ClockObjGroup(nameService);
			CountersUsageObjGroup = new CountersUsageObjGroup(nameService, ClockObjGroup.CLOCK);
			FlowObjGroup = new FlowObjGroup(nameService, CountersUsageObjGroup.UNITS);
			IngerentionObjGroup = new IngerentionObjGroup(nameService, CountersUsageObjGroup.UNITS);
			DiagnosticsObjGroup = new DiagnosticsObjGroup(nameService);
			ModemObjGroup = new ModemObjGroup(nameService);
			EventCfgObjGroup = new EventCfgObjGroup(nameService);
			ValveObjGroup = new ValveObjGroup(nameService, CountersUsageObjGroup.UNITS);
			PrepaidObjGroup = new PrepaidObjGroup(nameService);
			StatusObjGroup = new StatusObjGroup(nameService);
			ProtocolParamsGroup = new ProtocolParamsGroup(nameService);
			ArchiveTimeObjGroup = new ArchiveTimeObjGroup(nameService, CountersUsageObjGroup.UNITS);
			ScheduleObjGroup = new ScheduleObjGroup(nameService);
			DataStructuresGroup = new DataStructuresGroup(nameService, this);
		}

		/// <summary>
		/// Pobiera wszystkie grupy obiektów
		/// </summary>
		/// <returns></returns>
		public virtual StdObjListGroup[] GetAll()
		{
			var ret = new List<StdObjListGroup>();
			// Pobierz wszystkie grupy obiektów
			foreach (PropertyInfo pi in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				if (pi.PropertyType.IsSubclassOf(typeof(StdObjListGroup)))
				{
					StdObjListGroup val = (StdObjListGroup)pi.GetValue(this, null);

					if (val != null)
						ret.Add(val);
				}
			}
			// Zwróc rezultat
			return ret.Count > 0 ? ret.ToArray() : new StdObjListGroup[0];
		}

		/// <summary>
		/// Pobiera wszystkie definicje obiektów
		/// </summary>
		/// <returns></returns>
		public Obj[] GetAllObj()
		{
			var ret = new List<Obj>();
			// Pobierz wszystkie grupy obiektów
			foreach (StdObjListGroup grp in GetAll())
			{ ret.AddRange(grp.GetAll());	}
			// Zwróc rezultat
			return ret.ToArray();
		}
	}
}
