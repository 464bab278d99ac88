using System;
using System.Text;
using EvmeLix;
using System.Runtime.Remoting;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Additional IE class, may be used to send more than one user element
    /// Output string structure: IE_ID IsOn IE_Data
    /// </summary>
    [Serializable]
    public class AdditionalUserIE:NotificationBase
    {
        /// <summary>
        /// Defaults to the top of the allowed 0x80-0xFF identifier range until set.
        /// </summary>
        private byte m_Id = 0xFF;
        
        private bool m_IsOn;
        /// <summary>
        /// Turns on/off is element(whether we should except/send data)
        /// </summary>
        public bool IsOn
        {
            get { return m_IsOn; }
            set { m_IsOn = value; OnPropertyChanged("IsOn"); }
        }

        private string m_Data;
        /// <summary>
        /// Data content of the element, should be in format: "53 65 06"
        /// </summary>
        public string Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }

        /// <summary>
        /// Identifier of the IE, allowed range is: 0x80-0xFF
        /// </summary>
        public byte Id
        {
            get { return m_Id; }
            set { m_Id = value; OnPropertyChanged("Id"); }
        }
        /// <summary>
        /// Converts class data to information element UnknownIE
        /// </summary>
        /// <returns>UnknownIE if Id and Data are valid and IsOn is ON</returns>
        public InformationElement GetElement()
        {
            // Returns null when switched off, so callers that read Size or add the element must
            // check IsOn first.
            if (IsOn)
            {
                try
                {
                    // Bad hex text may throw an exception other than RemotingException, and that
                    // would propagate to the caller.
                    byte[] data = HexHelpers.GetStringToBytes(Data);
                    return new UnknownIE(this.Id, data);
                }
                catch(RemotingException)
                {
                    
                }
            }
            // Reached when IsOn is false or the conversion threw a RemotingException.
            return null;
        }

        /// <summary>
        /// ToString method of the class
        /// </summary>
        /// <returns>returns object info</returns>
        public override string ToString()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder(String.Format("IE_ID: {0} IsOn: {1} ",Id.ToString(),IsOn.ToString())); 
            if(Data!=null)
            text.Append("IE_Data: " + Data.ToString());
            return text.ToString();
        }
    }
}
