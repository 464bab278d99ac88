using System;

namespace SmartGas.Layers.Objects.StdList.Helpers
{
	/// <summary>
	/// Access levels needed to read and to write one object.
	/// </summary>
	[Serializable]
	public class PermissionObj
	{
		public UInt16 Id { get; set; }
		public byte ReadLvl { get; set; }
		public byte WriteLvl { get; set; }

		public PermissionObj(UInt16 id, byte readLvl, byte writeLvl)
		{
			Id = id;
			ReadLvl = readLvl;
			WriteLvl = writeLvl;
		}

		public PermissionObj()
		{
		}
	}
}
