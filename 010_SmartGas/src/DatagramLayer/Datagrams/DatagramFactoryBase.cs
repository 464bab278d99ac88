using System;
using System.Collections.Generic;
using EvmeLix;
using NLog;

namespace SmartGas.DatagramLayer.Datagrams
{
    /// <summary>
    /// Base class of datagram preparation factory
    /// </summary>
    [Serializable]
    public class DatagramFactoryBase : NotificationBase,IDatagramFacotry
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Information about extra IE field in datagram header
        /// </summary>
        public AdditionalUserIE ExtraIE { get; private set; } = new AdditionalUserIE();

        /// <summary>
        /// Constructor of the class
        /// </summary>
        /// <param name="creationPolicy">datagram creation policy</param>
        /// <param name="maxDatagramSize">max size of the datagram</param>
        public DatagramFactoryBase(DatagramCreationPolicy creationPolicy, ushort maxDatagramSize = 140)
        {
            this.DatagramCreationPolicy = creationPolicy;
            OnlyMultidatagrams = false;
            this.MaxDatagramSize = maxDatagramSize;
            // References start at 1. The meaning of the second argument is defined by
            // ReferenceDatagramNumber.
            this.RefGenerator = new ReferenceDatagramNumber(1, true);
            AcknoledgePolicy = (byte)AckPolicy.NONE;
        }

        private bool m_OnlyMultidatagrams;
        /// <summary>
        /// All datagrams, even small ones, will be sent using combined datagrams
        /// </summary>
        public bool OnlyMultidatagrams
        {
            get { return m_OnlyMultidatagrams; }
            set { m_OnlyMultidatagrams = value; OnPropertyChanged("OnlyMultidatagrams"); }
        }

        private ushort m_MaxDatagramSize;
        /// <summary>
        /// Max size of the datagram 0-65535
        /// </summary>
        public ushort MaxDatagramSize
        {
            get { return m_MaxDatagramSize; }
            set { m_MaxDatagramSize = value; OnPropertyChanged("MaxDatagramSize"); }
        }

        private ReferenceDatagramNumber m_RefGenerator;
        /// <summary>
        /// Reference number generator which is used in combined datagram header
        /// </summary>
        public ReferenceDatagramNumber RefGenerator
        {
            get { return m_RefGenerator; }
            set { m_RefGenerator = value; OnPropertyChanged("RefGenerator"); }
        }

        private byte m_AcknoledgePolicy;
        /// <summary>
        /// Ack policy for combined datagrams, see AckPolicy for more
        /// </summary>
        public byte AcknoledgePolicy
        {
            get { return m_AcknoledgePolicy; }
            set { m_AcknoledgePolicy = value; OnPropertyChanged("AcknoledgePolicy"); }
        }

        /// <summary>
        /// Verifies if the datagram should contain ack, based on acknoledge policy
        /// </summary>
        /// <param name="totalC">total number of datagrams, that will be send</param>
        /// <param name="currN">datagram id</param>
        protected virtual bool IncludeAck(byte totalC, byte currN)
        {
            // OnlyLast requests an ack only on the final part.
            if (AcknoledgePolicy == (byte)AckPolicy.Last)
            {
                if (totalC == currN)
                    return true;
                else
                    return false;
            }
            // Any other policy value is used as a divisor. For example, with 3, parts 3 and 6 ask
            // for an ack, and the last part always does.
            if (AcknoledgePolicy == (byte)AckPolicy.NONE)
                return false;
            // A policy byte of 0 that is neither OnlyLast nor NoAck would cause a division by
            // zero.
            if (((currN) % AcknoledgePolicy) == 0)
                return true;
            else
                if (totalC == currN)
                return true;
            return false;
        }

        /// <summary>
        /// Verifies that data will fit in single datagram or should it be sent like that
        /// </summary>
        /// <param name="dataToSend">data to send</param>
        protected virtual bool shouldSendAsUnidatagram(byte[] dataToSend)
        {
            ushort MaxDatagramSize = this.MaxDatagramSize;
            // The stream header adds one start byte, so one less byte of payload fits.
            if (this.DatagramCreationPolicy == DatagramCreationPolicy.Stream)
                MaxDatagramSize--;
            // The strict < means data of exactly the reduced maximum size goes as a multidatagram.
            // Any ack policy other than NoAck forces a multidatagram, because only its header can
            // carry the ack flag.
            return this.DatagramCreationPolicy == DatagramCreationPolicy.OnlyUnidatagramsWithoutHdr || ((OnlyMultidatagrams == false && dataToSend.Length < MaxDatagramSize) && AcknoledgePolicy == (byte)AckPolicy.NONE);
        }
 
        /// <summary>
        /// Policy used to create datagrams
        /// </summary>
        private DatagramCreationPolicy m_DatagramCreationPolicy;
        public DatagramCreationPolicy DatagramCreationPolicy
        {
            get { return m_DatagramCreationPolicy; }
            set { m_DatagramCreationPolicy = value;  OnPropertyChanged("DatagramCreationPolicy"); }
        }

        /// <summary>
        /// Min length of the multidatagram
        /// </summary>
        protected virtual byte minMultiLen
        {
            get 
            {
                byte retVal = (byte)0;
                if(this.DatagramCreationPolicy == DatagramCreationPolicy.Stream)
                {
                    // These are the fixed per-part header overheads for stream and non-stream
                    // headers; the values are taken as given.
                    retVal = 12;
                }
                else
                {
                    retVal = (byte)6;
                }
                if (ExtraIE.IsOn)
                    retVal = (byte)(retVal + ExtraIE.GetElement().Size);
                return retVal;
            }
        }


        /// <summary>
        /// Prepares datagrams based on input data and object settings
        /// </summary>
        /// <param name="dataToSend">binary data to send</param>
        /// <returns>datagrams for successful parsing or empty array if there was no data or exception was catched when we were preparing data</returns>
        /// <exception cref="DatagramSizeException">Thrown when datagram length is improper, i.e. lower then min size etc.</exception>
        /// <exception cref="TooManyDatagramsException">Thrown when there are to many datagrams to send</exception>
        public virtual IDatagram[] PreapareDatagrams(byte[] dataToSend)
        {
            List<IDatagram> retVal = new List<IDatagram>();
            if (shouldSendAsUnidatagram(dataToSend))
            {
                IDatagram dtg = null;
                if(this.DatagramCreationPolicy == DatagramCreationPolicy.Stream)
                {
                    dtg = new Datagram(ExtraIE.IsOn ? new DatagramHeaderStream(new InformationElement[] { ExtraIE.GetElement() }) : new DatagramHeaderStream(), dataToSend);
                }
                else
                {
                    dtg = new Datagram(ExtraIE.IsOn ? new DatagramHeader(new InformationElement[] { ExtraIE.GetElement() }) : new DatagramHeader(), dataToSend);
                }
                retVal.Add(dtg);
            }
            else
            {
                UInt16 MaxDatagramSize = this.MaxDatagramSize;
                byte[][] data;
                // The overhead must leave at least one payload byte in each part.
                if (minMultiLen >= MaxDatagramSize)
                {
                    DatagramSizeException ex = new DatagramSizeException(MaxDatagramSize, minMultiLen + 1);
                    logger.Error(ex.Message);
                    throw ex;
                }
                // For example, a maximum of 140 and an overhead of 6 give 134-byte chunks, so 300
                // bytes become 3 parts.
                data = dataToSend.Split((int)(MaxDatagramSize - minMultiLen));
                // The limit of 127 is below 255, so the part count and the 1-based position both
                // fit in a byte.
                if (data.Length > 127)
                {
                    TooManyDatagramsException e = new TooManyDatagramsException(data.Length);
                    logger.Error(e.Message);
                    throw e;
                }

                // All parts of one message share one reference number, which the receiver uses to
                // reassemble them.
                byte refNum = this.RefGenerator.GetNext();
                for(byte i=0;i< data.Length;i++)
                {
                    IDatagramHeader hdr = null;
                    IDatagram dtg = null;

                    if (this.DatagramCreationPolicy == DatagramCreationPolicy.Stream)
                    {
                        hdr = new DatagramHeaderStream(PreapareIEs(refNum,(byte)data.Length, i, data[i]));
                    }
                    else
                    {
                        hdr = new DatagramHeader(PreapareIEs(refNum, (byte)data.Length, i, data[i]));
                    }
                    dtg = new Datagram(hdr, data[i]);
                    retVal.Add(dtg);
                }
            }
            // An empty input in the multi path can yield no chunks, depending on Split, and so an
            // empty array.
            return retVal.Count > 0 ? retVal.ToArray() : new IDatagram[0];
        }

        /// <summary>
        /// Prepares IE data array
        /// </summary>
        protected virtual InformationElement[] PreapareIEs(byte refNum, byte totalLen, byte currentPos, byte[] data)
        {
            List<InformationElement> retVal = new List<InformationElement>();
            // Positions are 1-based in the header. The last part has currentPos+1 equal to
            // totalLen.
            bool shouldIncludeAck = IncludeAck(totalLen, (byte)(currentPos+1));
            retVal.Add(new DTG(refNum, shouldIncludeAck, totalLen, (byte)(currentPos+1)));
            if (DatagramCreationPolicy == DatagramCreationPolicy.Stream)
            {
                // Only the stream header carries a DatagramDetails element built from the chunk
                // itself.
                retVal.Add(new DatagramDetails(data));
            }
            if (ExtraIE.IsOn)
            {
                retVal.Add(ExtraIE.GetElement());
            }
            return retVal.ToArray();
        }

        /// <summary>
        /// ToString method of the class
        /// </summary>
        /// <returns>returns object info</returns>
        public override string ToString()
        {
            return String.Format("DTG_Creation_Pol: {0} ExtraIE: {1} MaxDtgSize: {2} minMultiLen: {3} OnlyMultiDTG: {4} RefGenerator: {5} ReqAckPolicy: {6} ",this.DatagramCreationPolicy.ToString(),
                ExtraIE.ToString(), MaxDatagramSize.ToString(), minMultiLen.ToString(), OnlyMultidatagrams.ToString(), RefGenerator.ToString(), ((AckPolicy)this.AcknoledgePolicy).ToString());
        }
    }
}
