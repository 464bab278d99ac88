/*
 * Parses, holds and writes a datagram header, which is a length byte followed by a run of
 * information elements. InitBinary reads the length byte and copies that many bytes into a
 * separate stream. It then calls GetIEElement on that stream until it is used up, matching each
 * element's identifier and length bytes against a list of known prototypes, with UnknownIE as the
 * fallback. GetBinary writes the same layout back out. The IEs setter raises change notifications
 * for Length, DTG, Details and IsMultidatagram, since all of them are computed from the element
 * array.
 */
using System;
using System.IO;
using NLog;
using System.Collections.Generic;
using System.Text;
using SmartGas.Common;
using System.Linq;
using EvmeLix;

namespace SmartGas.DatagramLayer.Datagrams
{
    [Serializable]
    public class DatagramHeader : NotificationBase, IDatagramHeader, IBinary
    {
        static Logger logger = LogManager.GetCurrentClassLogger();

        InformationElement[] m_IEs;
        protected List<InformationElement> AvailableElements;

        public DatagramHeader(InformationElement[] ies = null)
        {
            // These are prototype instances: when GetIEElement matches one, it fills and returns
            // that same object rather than a new one.
            AvailableElements = new List<InformationElement>() { new DTG(), new DatagramDetails() };
            if (ies != null)
            {
                IEs = ies;
            }
            else
            {
                IEs = new InformationElement[0];
            }
        }

        public byte Length 
        {
            get 
            {   
                // Sums element sizes, excluding the length byte itself; for example, elements of
                // size 3 and 4 give 7.
                byte headerLength = 0;
                foreach (InformationElement ie in IEs)
                {
                    headerLength += ie.Size;
                }
                return headerLength;
            }
        }
        
        public InformationElement[] IEs 
        {
            get { return m_IEs; } 
            set 
            { 
                m_IEs = value;
                OnPropertyChanged("IEs");
                OnPropertyChanged("Length");
                OnPropertyChanged("DTG");
                OnPropertyChanged("Details");
                OnPropertyChanged("IsMultidatagram");
                     
            } 
        }

        public DTG DTG { get { return FindElement<DTG>(IEs); } }
        public DatagramDetails Details { get { return FindElement<DatagramDetails>(IEs); } }
        public Boolean IsMultidatagram { get { return DTG != null; } }
        
        public static T FindElement<T>(InformationElement[] elements) where T: InformationElement
        {
            // When several elements match T, the last one wins; when none match, the result is
            // null.
            InformationElement result = Array.FindLast(elements, ie => ie is T);
            if (result == null)
            {
                return null;
            }
            return result as T;
        }

        public static InformationElement GetIEElement(Stream inData, List<InformationElement> availableElements)
        {
            BinaryReader reader = new BinaryReader(inData);
            Byte ieI = reader.ReadByte();
            Byte ieL = reader.ReadByte();

            // Steps back over the two peeked bytes so the element's own InitBinary reads its
            // identifier and length again; this needs a seekable stream.
            inData.Position -= 2;
            foreach (var el in availableElements)
            {
                if (el.IE_I == ieI && el.IE_L == ieL)
                {
                    // A prototype whose InitBinary fails does not end the search, so a later
                    // prototype with the same identifier and length still gets a try.
                    if (el.InitBinary(inData))
                    {
                        return el;
                    }
                }
            }
            // Elements with no matching prototype are still consumed, so one unrecognised element
            // does not stop the header from parsing.
            var unknownIE = new UnknownIE(ieI, ieL);
            if (unknownIE.InitBinary(inData))
            {
                return unknownIE;
            }
            // A null result makes InitBinary stop and report failure.
            return null;
        }

        public virtual Boolean InitBinary(Stream inData)
        {
            long start = inData.Position;
            List<InformationElement> ies = new List<InformationElement>();
            bool success = true;
            try
            {
                BinaryReader reader = new BinaryReader(inData);
                Byte headerLength = reader.ReadByte();

                if (headerLength > 0)
                {
                    // Reading the elements from their own bounded stream keeps element parsing
                    // from running past the header. If the source holds fewer bytes than promised,
                    // the shorter buffer leads to the length check below failing.
                    using (MemoryStream iEs = new MemoryStream(reader.ReadBytes(headerLength)))
                    {
                        while (iEs.Position < iEs.Length)
                        {
                            InformationElement ie = GetIEElement(iEs, AvailableElements);
                            if (ie == null)
                            {
                                success = false;
                                break;
                            }
                            ies.Add(ie);
                            // IEs is reassigned after each element, so notifications fire once per
                            // element, and after a failure IEs keeps whatever elements were parsed
                            // up to that point.
                            IEs = ies.Count > 0 ? ies.ToArray() : new InformationElement[0];
                        }
                    }
                }

                // For example, a length byte of 5 over elements totalling 4 bytes marks the header
                // as invalid.
                if (headerLength != Length)
                {
                    success = false;
                }
            }
            catch (Exception ex)
            {
                logger.Warn(ex.Message);
                success = false;
            }
            finally
            {
                if (!success)
                {
                    // Rewinding to the first byte on any failure leaves the source stream where
                    // the caller started, so it can try another parse.
                    inData.Position = start;
                }
            }

            return success;
        }

        public virtual Byte[] GetBinary()
        {
            List<Byte> result = new List<Byte>();
            // The length byte goes first, matching what InitBinary expects to read.
            result.Add(Length);
            foreach (InformationElement ie in IEs)
            {
                result.AddRange(ie.GetBinary());
            }
            return result.ToArray();
        }

        public override string ToString()
        {
            StringBuilder ieStr = new StringBuilder();
            foreach (InformationElement ie in IEs)
            {
                ieStr.Append(ie.ToString());
            }
            StringBuilder str = new StringBuilder(string.Format(" IEs: {0} IsMultidatagram: {1} Length: {2} ", ieStr.ToString(), IsMultidatagram, Length));
            if (Details != null)
            {
                str.Append(string.Format(" Details: {0} ", Details.ToString()));
            }
            if ( DTG != null)
            {
                 str.Append(string.Format(" DTG: {0}", DTG.ToString()));
            }
            return str.ToString();
        }
    }
}
