/*
 * Two small adapters over shared objects. AccessLevelService looks up an object's minimum read or
 * write level in a table, and returns 0 if the table, row or cell is missing or is not a byte
 * value. AccessLevelActive reports a boolean flag, and reports false when the flag is absent.
 */
using System;
using SmartGas;
using SmartGas.Objects;
using SmartGas.Common;

namespace SmartGas{
	[Serializable()]
	public class AccessLevelService:IAccessLevelService{
		ObjTabFixed accLevelTab;
		public AccessLevelService(ObjTabFixed accessLvlTab){
			accLevelTab = accessLvlTab;
		}
		#region IAccessLevelService Members

		public byte GetMinAccessLevel(AccessLevelMode mode, ushort objID){
			if(accLevelTab != null && accLevelTab.ObjSaved.Count > objID && accLevelTab.ObjSaved[objID].Length == 2){
				Obj accObj = accLevelTab.ObjSaved[objID][(int)mode];
				if(accObj != null && accObj is ObjVal<byte> )
					return (accObj as ObjVal<byte>).Value;
			}
			return 0;
		}
		#endregion
	}
	[Serializable()]
	public class AccessLevelActive:IAccessLvlActive{
		ObjVal<bool> active;
		public AccessLevelActive(ObjVal<bool> accLvlActive){
			active = accLvlActive;
		}
		#region IAccessLvlActive Members

		public bool IsActive{get{return (active == null)?false:active.Value;}}
		#endregion
	}
	
}
