using System;
using System.Collections.Generic;

namespace EvmeLix
{
    /// <summary>
    /// Interfejs ramki danych
    /// </summary>
    public interface IFrame : IBaseFrame
    {
        /// <summary>
        /// Wire layout: start byte, length (2), receiver address (2), sender address (2), code,
        /// data, CRC (2, high byte first), stop byte; 11 bytes plus the data.
        /// </summary>
        byte StartByte { get; }
        UInt16 Length { get; }
        UInt16 ReceiverAddress { get; }
        UInt16 SenderAddress { get; set; }
        byte Code { get; }
        byte[] Data { get; }

        /// <summary>
        /// Pole CRC
        /// </summary>
        UInt16 CRC { get; }

        /// <summary>
        /// Pozystkaj pole StopByte
        /// </summary>
        byte StopByte { get; }
    }

    /// <summary>
    /// Interfejs ramki bazowej systemu GazModem
    /// </summary>
    public interface IBaseFrame
    {
        /// <summary>
        /// Zwraca surową ramkę jako tablicę bajtów
        /// </summary>
        byte[] RawFrame { get; }
    }

    /// <summary>
    /// Ramka odebrana
    /// </summary>
    [Serializable]
    class FrameReceived : IFrame
    {
        /// <summary>
        /// Surowa ramka odebrana
        /// </summary>
        byte[] m_RawFrame;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="rawFrame">surowe dane odebrane</param>
        public FrameReceived(byte[] rawFrame)
        {
            m_RawFrame = rawFrame;
        }

        /// <summary>
        /// Startbyte
        /// </summary>
        public virtual byte StartByte { get { return m_RawFrame[0]; } }

        /// <summary>
        /// Długość
        /// </summary>
        public UInt16 Length { get { return BitConverter.ToUInt16(m_RawFrame, 1); } }

        /// <summary>
        /// Adres odbiorcy
        /// </summary>
        public UInt16 ReceiverAddress { get { return BitConverter.ToUInt16(m_RawFrame, 3); } }

        /// <summary>
        /// Adres nadawcy
        /// </summary>
        public UInt16 SenderAddress { get { return BitConverter.ToUInt16(m_RawFrame, 5); } set { var w = BitConverter.GetBytes(value); m_RawFrame[5] = w[0]; m_RawFrame[6] = w[1]; } }

        /// <summary>
        /// Kod ramki
        /// </summary>
        public byte Code { get { return m_RawFrame[7]; } }

        /// <summary>
        /// Dane
        /// </summary>
        public byte[] Data { get { var list = new List<byte>(m_RawFrame); return list.GetRange(8, m_RawFrame.Length - 8 - 3).ToArray(); } }

        /// <summary>
        /// Pole CRC
        /// </summary>
        public UInt16 CRC { get { byte lsb = m_RawFrame[m_RawFrame.Length - 2]; byte msb = m_RawFrame[m_RawFrame.Length - 3]; return BitConverter.ToUInt16(new byte[] { lsb, msb }, 0); } }

        /// <summary>
        /// Stopbyte
        /// </summary>
        public virtual byte StopByte { get { return m_RawFrame[m_RawFrame.Length - 1]; } }

        /// <summary>
        /// Surowa ramka odebrana
        /// </summary>
        public byte[] RawFrame { get { return m_RawFrame; } }
    }

    /// <summary>
    /// Ramka do wysłania
    /// </summary>
    class FrameToSend : IFrame
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="gmAddress">Adres odbiorcy</param>
        /// <param name="sndAddress">Adres nadawcy</param>
        /// <param name="F">Kod ramki</param>
        /// <param name="data">Dane do wysłania</param>
        public FrameToSend(UInt16 gmAddress, UInt16 sndAddress, byte F, byte[] data)
        {
            ReceiverAddress = gmAddress;
            SenderAddress = sndAddress;
            Code = F;
            Data = data;
        }

        /// <summary>
        /// StartByte
        /// </summary>
        public virtual byte StartByte
        {
            get
            {
                return 0x68;
            }
        }

        /// <summary>
        /// Długość
        /// </summary>
        public virtual UInt16 Length
        {
            get
            {
                // Length counts the receiver and sender addresses, the code and the data: 2 + 2 +
                // 1 + data, e.g. 4 data bytes give 9.
                return Convert.ToUInt16(5 + Data.Length);
            }
        }

        /// <summary>
        /// Adres odbiorcy
        /// </summary>
        public virtual UInt16 ReceiverAddress
        {
            get;
            protected set;
        }

        /// <summary>
        /// Adres nadawcy
        /// </summary>
        public virtual UInt16 SenderAddress
        {
            get;
            set;
        }

        /// <summary>
        /// KOd ramki
        /// </summary>
        public virtual byte Code
        {
            get;
            protected set;
        }

        /// <summary>
        /// Dane
        /// </summary>
        public virtual byte[] Data
        {
            get;
            protected set;
        }

        /// <summary>
        /// Pole CRC
        /// </summary>
        public virtual UInt16 CRC
        {
            // The CRC covers everything after the start byte up to the end of the data, matching
            // the range CalculateCRC checks on received frames.
            get
            {
                var workingData = new List<byte>();
                workingData.AddRange(BitConverter.GetBytes(Length));
                workingData.AddRange(BitConverter.GetBytes(this.ReceiverAddress));
                workingData.AddRange(BitConverter.GetBytes(this.SenderAddress));
                workingData.Add(Code);
                workingData.AddRange(Data);
                return Crc16Ccitt.ComputeChecksum(workingData.ToArray(), 0, workingData.Count); //zwrca crc
            }
        }

        /// <summary>
        /// Stopbyte
        /// </summary>
        public virtual byte StopByte
        {
            get
            {
                return 0x16;
            }
        }

        /// <summary>
        /// Surowa ramka do wysłania
        /// </summary>
        public virtual byte[] RawFrame
        {
            get
            {
                var wyList = new List<byte>();
                var tmp = BitConverter.GetBytes(CRC);
                // Reversed so the CRC goes out high byte first, as FrameReceived.CRC expects.
                Array.Reverse(tmp);

                wyList.Add(StartByte);
                wyList.AddRange(BitConverter.GetBytes(Length));
                wyList.AddRange(BitConverter.GetBytes(ReceiverAddress));
                wyList.AddRange(BitConverter.GetBytes(SenderAddress));
                wyList.Add(Code);
                wyList.AddRange(Data);
                wyList.AddRange(tmp);
                wyList.Add(StopByte);
                return wyList.ToArray();
            }
        }

    }

    /// <summary>
    /// Walidator ramek (raw)
    /// </summary>
    class GazModemFrameValidator : IFrameValidator
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public GazModemFrameValidator()
        { }

        /// <summary>
        /// Wykonuje walidację ramki (sprawdza czy CRC, StartByte, StopByte i Length są poprawne)
        /// </summary>
        /// <param name="frame">ramka do walidacji</param>
        /// <returns>Czy poprawna</returns>
        public virtual bool Validate(IFrame frame)
        {

            if (frame == null) return false;
            // Checks run cheapest first and short-circuit, so the CRC is computed only for frames
            // whose framing and length already agree.
            return CheckStartByte(frame) && CheckStopByte(frame) && CheckLength(frame) && CheckCRC(frame);

        }

        /// <summary>
        /// Sprawdza czy CRC poprawne
        /// </summary>
        /// <param name="frameToValidate">ramka do sprawdzenia</param>
        /// <returns>czy CRC poprawne</returns>
        public virtual bool CheckCRC(IFrame frameToValidate)
        {
            return (frameToValidate.CRC == CalculateCRC(frameToValidate));
        }

        /// <summary>
        /// Sprawdza czy <paramref name="frameToValidate"/> poprawne
        /// </summary>
        /// <param name="frameToValidate">ramka do sprawdzenia</param>
        /// <returns>czy poprawne</returns>
        public virtual bool CheckLength(IFrame frameToValidate)
        {
            return (frameToValidate.Length == this.CalculateLength(frameToValidate));
        }

        /// <summary>
        /// Sprawdza czy startbyte  ramki <paramref name="frameToValidate"/> poprawne
        /// </summary>
        /// <param name="frameToValidate">ramka do sprawdzenia</param>
        /// <returns>czy poprawne</returns>
        public virtual bool CheckStartByte(IFrame frameToValidate)
        {
            return (frameToValidate.StartByte == 0x68);
        }

        /// <summary>
        /// Sprawdza czy StopByte ramki <paramref name="frameToValidate"/> poprawne
        /// </summary>
        /// <param name="frameToValidate">ramka do sprawdzenia</param>
        /// <returns>czy poprawne</returns>
        public virtual bool CheckStopByte(IFrame frameToValidate)
        {
            return (frameToValidate.StopByte == 0x16);
        }

        /// <summary>
        /// Oblicza CRC ramki <paramref name="frameToValidate"/> poprawne
        /// </summary>
        /// <param name="frameToValidate">ramka do obliczenia</param>
        /// <returns>obliczone CRC</returns>
        public virtual UInt16 CalculateCRC(IFrame frameToValidate)
        {
            List<byte> workingData = new List<byte>(frameToValidate.RawFrame);
            // Skips the start byte and drops the last three bytes (CRC and stop byte); e.g. a
            // 15-byte frame gives 11 bytes from index 1.
            var dataToCalc = workingData.GetRange(1, frameToValidate.RawFrame.Length - 4).ToArray();
            return Crc16Ccitt.ComputeChecksum(dataToCalc, 0, dataToCalc.Length); //zwrca crc
        }

        /// <summary>
        /// Oblicza długość ramki <paramref name="frameToValidate"/>
        /// </summary>
        /// <param name="frameToValidate">ramka do obliczenia</param>
        /// <returns>obliczona długość</returns>
        public virtual UInt16 CalculateLength(IFrame frameToValidate)
        {
            // Removes the six bytes not counted by Length: start byte, the two length bytes, two
            // CRC bytes and the stop byte.
            return Convert.ToUInt16(frameToValidate.RawFrame.Length - 6);
        }
    }

    /// <summary>
    /// Ramka do testu
    /// </summary>
    class TestFrame : IFrame
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="startByte">startbyte</param>
        /// <param name="length">długość</param>
        /// <param name="da">odbiorca</param>
        /// <param name="sa">nadawca</param>
        /// <param name="code">kod ramki</param>
        /// <param name="data">dane</param>
        /// <param name="crc">crc</param>
        /// <param name="stopByte">stopbyte</param>
        public TestFrame(byte startByte, UInt16 length, UInt16 da, UInt16 sa, byte code, byte[] data, UInt16 crc, byte stopByte)
        {
            StartByte = startByte;
            Length = length;
            ReceiverAddress = da;
            SenderAddress = sa;
            Code = code;
            Data = data;
            CRC = crc;
            StopByte = stopByte;
        }

        public byte StartByte
        {
            get;
            private set;
        }

        public UInt16 Length
        {
            get;
            private set;
        }

        public UInt16 ReceiverAddress
        {
            get;
            private set;
        }

        public UInt16 SenderAddress
        {
            get;
            set;
        }

        public byte Code
        {
            get;
            private set;
        }

        public byte[] Data
        {
            get;
            private set;
        }

        public UInt16 CRC
        {
            get;
            private set;
        }

        public byte StopByte
        {
            get;
            private set;
        }

        /// <summary>
        /// Serialised like FrameToSend but with the stored Length and CRC, so malformed frames can
        /// be built for validator tests.
        /// </summary>
        public byte[] RawFrame
        {
            get
            {
                var wyList = new List<byte>();
                var tmp = BitConverter.GetBytes(CRC);
                Array.Reverse(tmp);

                wyList.Add(StartByte);
                wyList.AddRange(BitConverter.GetBytes(Length));
                wyList.AddRange(BitConverter.GetBytes(ReceiverAddress));
                wyList.AddRange(BitConverter.GetBytes(SenderAddress));
                wyList.Add(Code);
                wyList.AddRange(Data);
                wyList.AddRange(tmp);
                wyList.Add(StopByte);
                return wyList.ToArray();
            }
        }
    }
}
