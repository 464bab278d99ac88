using System;
using System.Collections.Generic;
using System.Linq;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Datagram header object, should be used only in Stream mode ("smart frame")
    /// </summary>
    [Serializable]
    public class DatagramHeaderStream : DatagramHeader
    {
        //Start byte binary value is 0xFE, used only in stream mode
        public byte StartByte
        {
            get
            {
                // A fixed marker byte written before the base header and checked first when
                // parsing.
                return 0xFE;
            }
        }

        /// <summary>
        /// Constructorn of the class
        /// </summary>
        /// <param name="ies">array of information elements that desrcibes header content</param>
        public DatagramHeaderStream(InformationElement[] ies = null)
            : base(ies)
        {

        }

        /// <summary>
        /// Initializes object informations based on binary stream data 
        /// </summary>
        /// <param name="inData">input stream</param>
        /// <returns>returns true if data initialization succeeded</returns>
        public override bool InitBinary(System.IO.Stream inData)
        {
            // Short-circuit: when the first byte is not the start byte, the base header is not
            // read and false is returned. The byte has still been consumed from the stream.
            return inData.ReadByte() == StartByte && base.InitBinary(inData);
        }


        /// <summary>
        /// Prepares binary data from object information
        /// </summary>
        /// <returns>binary data in case of succeeded data preparation</returns>
        public override byte[] GetBinary()
        {
            // The start byte comes first so that InitBinary reads back what this method writes.
            List<byte> data = new List<byte>() { this.StartByte };
            data.AddRange(base.GetBinary());
            return data.ToArray();
        }

        /// <summary>
        /// ToString method of the class
        /// </summary>
        /// <returns>returns object info</returns>
        public override string ToString()
        {
            return String.Format(" {0} StartByte: {1}", base.ToString(), StartByte);
        }
    }
}
