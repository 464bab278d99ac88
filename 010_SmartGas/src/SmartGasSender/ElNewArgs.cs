/*
 * Event arguments carrying one SmartGas.ObjArgs, set once at construction.
 */
using System;

namespace SmartGasSender
{
	public class ElNewArgs : EventArgs
	{
		public SmartGas.ObjArgs Element { get; private set; }
		public ElNewArgs(SmartGas.ObjArgs obj)
		{
			this.Element = obj;
		}
	}
}
