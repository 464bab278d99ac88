/*
 * Exception carrying the header of the object whose body could not be read.
 */
using System;

namespace SmartGas {
	[Serializable()]
	public class UnexpectedPacketLength:Exception{
		public IObjHdr Hdr { get; private set; }
        public UnexpectedPacketLength(IObjHdr hdr)
			: base() {
            Hdr = hdr;
		}
	}
}
