/*
 * Base for object groups: each subclass exposes its objects as public properties, and GetAll
 * collects them by reflection, so no separate list is kept.
 */
using System;
using System.Reflection;

using System.Collections.Generic;
using System.Linq;

namespace SmartGas.Objects
{
	/// <summary>
	/// Klasa bazowa dla grup obiektów
	/// </summary>
	[Serializable]
	public abstract class StdObjListGroup
	{
		public abstract string Name { get; }
		public abstract string Description { get; }
		public abstract string Image { get; }

		/// <summary>
		/// Zwraca wszystkie obiekty
		/// </summary>
		/// <returns></returns>
		public virtual Obj[] GetAll()
		{
			var ret = new List<Obj>();
			// Takes only properties whose type derives from Obj; IsSubclassOf excludes a property
			// typed exactly as Obj. Null values are skipped, and an empty array, never null, is
			// returned.
			foreach (PropertyInfo pi in GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
                if (pi.PropertyType.IsSubclassOf(typeof(Obj)))
				{
					var val = (Obj)pi.GetValue(this, null);
					if (val != null)
						ret.Add(val);
				}
			}
			// Zwróc rezultat
			return ret.Count > 0 ? ret.ToArray() : new Obj[0];			
		}
	}
}
