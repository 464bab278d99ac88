/*
 * Wraps the packet control byte and exposes its bits as properties: VER is bit 7, SN bit 6, ENC
 * bit 5, RAD bit 4, the two-bit RLK field bits 3 and 2, DIR bit 1 and ACC bit 0. Each setter
 * rewrites ControlByte and raises change notifications for its own property and for ControlByte,
 * so bound views stay in step. Packet sections read their on/off state from these bits at each use
 * instead of caching it.
 */
using System;
using EvmeLix;

namespace SmartGas.PacketLayer
{
    [Serializable]
    public class PacketControlByte : NotificationBase
    {
        /// <summary>
        /// Sets VER and DIR = ToDevice and clears every other bit, giving 0x82.
        /// </summary>
        public PacketControlByte()
        {
            ControlByte = 0x00;
            VER = true;
            DIR = PacketDir.ToDevice;
            ENC = false;
            ACC = false;
            RAD = false;
            RLK = 0;
            SN = false;
        }

        /// <summary>
        /// Takes the byte as is and raises no notifications. PacketBase.InitBinary uses this form
        /// for received data.
        /// </summary>
        public PacketControlByte(byte ctrlByte)
        {
            ControlByte = ctrlByte;
        }
        
        /// <summary>
        /// Ogólne informacje o pakiecie
        /// </summary>
        public byte ControlByte
        {
            get;
            private set;
        }

        /// <summary>
        /// Wersja pakietu, na razie tylko 1
        /// </summary>
        public bool VER
        {
            get
            {
                return ControlByte.GetBit(7); 
            }
            set
            {
                ControlByte = ControlByte.SetBit(7, value);
                OnPropertyChanged("VER");
                OnPropertyChanged("ControlByte");
            }
        }
        /// <summary>
        /// Flaga: numer seryjny
        /// </summary>
        public bool SN
        {
            get
            {
                return ControlByte.GetBit(6); 
            }
            set
            {
                ControlByte = ControlByte.SetBit(6, value);
                OnPropertyChanged("SN");
                OnPropertyChanged("ControlByte");
            }
        }
        /// <summary>
        /// Flaga: szyfrowanie wiadomości
        /// </summary>
        public bool ENC
        {
            get
            {
                return ControlByte.GetBit(5); 
            }
            set
            {
                ControlByte = ControlByte.SetBit(5, value);
                OnPropertyChanged("ENC");
                OnPropertyChanged("ControlByte");
            }
        }
        /// <summary>
        /// Adresowanie: przekierowanie pakietu
        /// </summary>
        public bool RAD
        {
            get
            {
                return ControlByte.GetBit(4); 
            }
            set
            {
                ControlByte = ControlByte.SetBit(4, value);
                OnPropertyChanged("RAD");
                OnPropertyChanged("ControlByte");
            }
        }
        /// <summary>
        /// Bit 3 pola RLK
        /// </summary>
        public bool RLK1
        {
            get
            {
                return ControlByte.GetBit(3); 
            }
            set
            {
                ControlByte = ControlByte.SetBit(3, value);
                OnPropertyChanged("RLK1");
                // RLK1 is the high bit of the RLK field, so changing it also changes RLK.
                OnPropertyChanged("RLK");
                OnPropertyChanged("ControlByte");
            }
        }
        /// <summary>
        /// Bit 2 pola RLK
        /// </summary>
        public bool RLK2
        {
            get
            {
                return ControlByte.GetBit(2); 
            }
            set
            {
                ControlByte = ControlByte.SetBit(2, value);
                OnPropertyChanged("RLK2");
                // RLK2 is the low bit of the RLK field.
                OnPropertyChanged("RLK");
                OnPropertyChanged("ControlByte");
            }
        }
        public byte RLK
        {
            get
            {
                // Example: 0x8E & 0x0C = 0x0C, and shifting right by 2 gives RLK 3.
                return (byte)((ControlByte & 12) >> 2); //0xC mask & wartosć to pole RLK w sposób bitowy
            }
            set
            {
                // Only the two low bits of value are kept: bit 0 goes to control bit 2 and bit 1
                // to control bit 3. A value of 5 therefore stores the same as 1.
                bool bit0 = value.GetBit(0);
                bool bit1 = value.GetBit(1);
                ControlByte = ControlByte.SetBit(2, bit0);
                ControlByte = ControlByte.SetBit(3, bit1);
                OnPropertyChanged("RLK1");
                OnPropertyChanged("RLK2");
                OnPropertyChanged("RLK");
                OnPropertyChanged("ControlByte");
            }
        }
        /// <summary>
        /// Flaga określająca czy jest pakiet skierowany w odpowiedzi na zapytenie
        /// </summary>
        public PacketDir DIR
        {
            get
            {
                // A set bit 1 means ToDevice and a clear bit means FromDevice.
                return (ControlByte.GetBit(1))? PacketDir.ToDevice : PacketDir.FromDevice; 
            }
            set
            {
                ControlByte = ControlByte.SetBit(1, value == PacketDir.ToDevice);
                OnPropertyChanged("DIR");
                OnPropertyChanged("ControlByte");
            }
        }
        /// <summary>
        /// Flaga: Dostęp: poziom i hasło
        /// </summary>
        public bool ACC
        {
            get
            {
                return ControlByte.GetBit(0); 
            }
            set
            {
                ControlByte = ControlByte.SetBit(0, value);
                OnPropertyChanged("ACC");
                OnPropertyChanged("ControlByte");
            }
        }
        public override string ToString()
        {
            // ControlByte is printed as two lowercase hex digits, for example 82 for a default
            // instance.
            return String.Format("WP_CTRL: 0x{7}\nCTRL_VER: {0} CTRL_SN: {1} CTRL_ENC: {2} CTRL_RAD: {3} CTRL_RLK: {4} CTRL_DIR: {5} CTRL_ACC: {6}", VER ? "1" : "0", SN ? "1" : "0", ENC ? "1" : "0", RAD ? "1" : "0", RLK.ToString(), DIR == PacketDir.ToDevice ? "1 - do rej." : "0 - z rej.", ACC ? "1" : "0", ControlByte.ToString("x2"));
        }
    }
}
