/*
 * Builds outgoing packets from a set of header options and parses incoming ones. The options are
 * change-notifying properties. Create copies them onto a new Packet and advances two counters kept
 * here: the session index on every call, and the IV on calls made with encryption on. Consecutive
 * packets from one creator therefore differ in those fields. Init prepares an empty Packet holding
 * this creator's serial number and key before parsing, and returns null instead of throwing when
 * parsing fails.
 */
using System;
using System.Linq;
using System.Text;
using SmartGas.DatagramLayer.Datagrams;
using System.Runtime.Remoting;
using System.IO;
using EvmeLix;
using NLog;

namespace SmartGas.PacketLayer
{
    [Serializable]
    public class PacketCreator : NotificationBase, ICreator<IPacket>
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
      
        /// <summary>
        /// Prywatny klucz
        /// </summary>
        public byte[] PrivateKey { get; set; }

        private uint serial;
        /// <summary>
        /// true maps to PacketDir.ToDevice in Create, false to FromDevice.
        /// </summary>
        private bool direction = true;
        /// <summary>
        /// GetNextSesid advances this before each Create uses it.
        /// </summary>
        private byte sesid;
        private bool autoincrementSesid = true;
        /// <summary>
        /// The property setters keep this and useTimeUTCasIV from both being true. When both are
        /// false, the IV stays fixed.
        /// </summary>
        private bool autoincrementIV = false;
        private bool serialON = false;
        private bool accessLevelON = false;
        private byte accessLevel = 0;
        private uint accessPass = 0;
        private bool routingON = false;
        private RLK rlk = RLK.NONE;
        private string routingSMS = null;
        private bool encryptionON = false;
        /// <summary>
        /// The last IV handed out; GetNextIV derives the next one from it.
        /// </summary>
        private uint iV = 0;
        private bool useTimeUTCasIV = true;
        private SESO seso = SESO.SC;
        private bool m_CTRL_VER = true;
        /// <summary>
        /// When the matching flag is on, Create passes FakeCRC16 or FakeMAC to the packet;
        /// otherwise it passes null.
        /// </summary>
        private bool fakeCRC16ON = false;
        private ushort fakeCRC16 = 0;
        private bool fakeMACON = false;
        private uint fakeMAC = 0;
        private string ipAddress = null;
        private ushort port;
 
        /// <summary>
        /// A null key is replaced by a new 16-byte array, the size AESEncryptionFunc allocates, so
        /// Create and Init never give a packet a null key.
        /// </summary>
        public PacketCreator(byte[] privateKey = null, uint serial = 0 )
            : base()
        {
            if (privateKey == null)
                privateKey = new byte[16];
            this.PrivateKey = privateKey;
            this.Serial = serial;
        }
        

        #region Public
        /// <summary>
        /// Dodawanie i odczytywanie numeru seryjnego (Usi:0)
        /// </summary>
        public uint Serial
        {
            // Create copies this into every packet, and Init presets it on every packet it builds.
            get
            {
                return serial;
            }
            set
            {
                serial = value;
                OnPropertyChanged("Serial");
            }
        }
        /// <summary>
        /// Do czy z danych. Do Rej. dane to true, z rej. to false. (NP)
        /// </summary>
        public bool Direction
        {
            get
            {
                return direction;
            }
            set
            {
                direction = value;
                OnPropertyChanged("Direction");
            }
        }
        /// <summary>
        /// Określenie indeksu sesji
        /// </summary>
        public byte Sesid
        {
            get
            {
                return sesid;
            }
            // Setting this moves the counter; the next Create with autoincrement on uses the value
            // after it.
            set
            {
                sesid = value;
                OnPropertyChanged("Sesid");
            }
        }
        /// <summary>
        /// Increments before returning, so from the default 0 the first packet gets 1. After 127
        /// the index wraps to 0, which keeps it within 0..127 as long as it starts there. With
        /// autoincrement off, the current value is reused.
        /// </summary>
        protected byte GetNextSesid()
        {
            if (AutoincrementSesid)
            {
                if (Sesid == 127)
                    Sesid = 0;
                else
                    Sesid ++;
                return Sesid;
            }
            else
                return Sesid;
        }
        /// <summary>
        /// In time mode the IV is the current UTC value from SmartGasTimeHelpers, unless the last
        /// IV is not older; then the last IV is incremented instead. Example: IV 1000 with clock
        /// 1000 gives 1001, a second call in the same second gives 1002, and once the clock passes
        /// 1002 the IV jumps to the clock.
        /// </summary>
        protected uint GetNextIV()
        {
            if (UseTimeUTCasIV)
            {
                uint lastIV = IV;
                uint dateIV = Helpers.SmartGasTimeHelpers.GetSecondsFrom1970(DateTime.UtcNow);
                if (lastIV >= dateIV)
                {
                    IV++;
                }
                else
                {
                    IV = dateIV;
                }
                
                return IV;
            }
            // Counter mode wraps from UInt32.MaxValue to 0. With neither mode on, the stored IV is
            // returned unchanged.
            if (AutoincrementIV)
            {
                if (IV == UInt32.MaxValue)
                    IV = 0;
                else
                    IV ++;
                return IV;
            }
            else
                return IV;
        }
        /// <summary>
        /// Określa nadawanie i odpowiedź
        /// </summary>
        public SESO Seso
        {
            get
            {
                return seso;
            }
            // Create passes this to the Packet constructor.
            set
            {
                seso = value;
                OnPropertyChanged("Seso");
            }
        }
        /// <summary>
        /// Włączony numer seryjny
        /// </summary>
        public bool SerialON
        {
            get
            {
                return serialON;
            }
            set
            {
                serialON = value;
                OnPropertyChanged("SerialON");
            }
        }
        /// <summary>
        /// Włączona możliwość wysyłania access level
        /// </summary>
        public bool AccessLevelON
        {
            get
            {
                return accessLevelON;
            }
            set
            {
                accessLevelON = value;
                OnPropertyChanged("AccessLevelON");
            }
        }
        /// <summary>
        /// Poziom dostępu do dancyh
        /// </summary>
        public byte AccessLevel
        {
            get
            {
                return accessLevel;
            }
            set
            {
                accessLevel = value;
                OnPropertyChanged("AccessLevel");
            }
        }
        /// <summary>
        /// Hasło do poziomu dostępu (42)
        /// </summary>
        public uint AccessPass
        {
            get
            {
                return accessPass;
            }
            set
            {
                accessPass = value;
                OnPropertyChanged("AccessPass");
            }
        }
        /// <summary>
        /// Włączone routing
        /// </summary>
        public bool RoutingON
        {
            get
            {
                return routingON;
            }
            set
            {
                routingON = value;
                OnPropertyChanged("RoutingON");
            }
        }
        /// <summary>
        /// Typ przekierowania
        /// </summary>
        public RLK RLK
        {
            get
            {
                return rlk;
            }
            set
            {
                rlk = value;
                OnPropertyChanged("RLK");
            }
        }
        /// <summary>
        /// Adres IP przekierowania
        /// </summary>
        public string RoutingIPAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = value;
                OnPropertyChanged("RoutingIPAddress");
            }
        }
        /// <summary>
        /// Port przekierowania
        /// </summary>
        public ushort RoutingPort
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
                OnPropertyChanged("RoutingPort");
            }
        }
        /// <summary>
        /// Routing przekierowanie SMS
        /// </summary>
        public string RoutingSMS
        {
            get
            {
                return routingSMS;
            }
            set
            {
                routingSMS = value;
                OnPropertyChanged("RoutingSMS");
            }
        }
        /// <summary>
        /// Szyfrowanie włączone (ENC)
        /// </summary>
        public bool EncryptionON
        {
            get
            {
                return encryptionON;
            }
            set
            {
                encryptionON = value;
                OnPropertyChanged("EncryptionON");
            }
        }
        /// <summary>
        /// Wektor szyfrowania (DC55 )
        /// </summary>
        public uint IV
        {
            // Reading this gives the last IV issued; Create takes the next one through GetNextIV.
            get
            {
                return iV;
            }
            set
            {
                iV = value;
                OnPropertyChanged("IV");
            }
        }

        public bool AutoincrementSesid
        {
            get
            {
                return autoincrementSesid;
            }
            set
            {
                autoincrementSesid = value;
                OnPropertyChanged("AutoincrementSesid");
            }
        }

        public bool AutoincrementIV
        {
            get
            {
                return autoincrementIV;
            }
            set
            {
                // Turning this on switches time mode off; turning it off leaves time mode as it
                // is. The nested setter receives false, so it does not call back into this one.
                if (value == true)
                    UseTimeUTCasIV = false;
                autoincrementIV = value;
                OnPropertyChanged("AutoincrementIV");
            }
        }

        public bool UseTimeUTCasIV
        {
            get
            {
                return useTimeUTCasIV;
            }
            set
            {
                // Mirror of AutoincrementIV: enabling time mode disables counter mode.
                if (value == true)
                    AutoincrementIV = false;
                useTimeUTCasIV = value;
                OnPropertyChanged("UseTimeUTCasIV");
            }
        }
        /// <summary>
        /// Create writes this to the VER bit of each packet, and PacketBase.InitBinary rejects data
        /// without that bit.
        /// </summary>
        public bool CTRL_VER
        {
            get
            {
                return m_CTRL_VER;
            }
            set
            {
                m_CTRL_VER = value;
                OnPropertyChanged("CTRL_VER");
            }
        }
        public bool FakeCRC16ON
        {
            get
            {
                return fakeCRC16ON;
            }
            set
            {
                fakeCRC16ON = value;
                OnPropertyChanged("FakeCRC16ON");
            }
        }
        public ushort FakeCRC16
        {
            get
            {
                return fakeCRC16;
            }
            set
            {
                fakeCRC16 = value;
                OnPropertyChanged("FakeCRC16");
            }
        }

        public bool FakeMACON
        {
            get
            {
                return fakeMACON;
            }
            set
            {
                fakeMACON = value;
                OnPropertyChanged("FakeMACON");
            }
        }
        public uint FakeMAC
        {
            get
            {
                return fakeMAC;
            }
            set
            {
                fakeMAC = value;
                OnPropertyChanged("FakeMAC");
            }
        }
        #endregion

        #region ICreator<IPacket> Members

        public IPacket Create(byte[] data)
        {
            // GetNextSesid runs on every call, so the session index advances even for packets that
            // are never sent.
            var packet = new Packet(Direction ? PacketDir.ToDevice : PacketDir.FromDevice, Seso, GetNextSesid(), data);
            packet.ControlByte.VER = CTRL_VER;

            packet.Encryption.PrivateKey = PrivateKey;
            packet.SerialNumber.IsOn = SerialON;
            packet.SerialNumber.SerialNumber = Serial;
            packet.AccessLevel.IsOn = AccessLevelON;
            packet.AccessLevel.Level = AccessLevel;
            packet.AccessLevel.Pass = AccessPass;
            packet.Routing.IsOn = RoutingON;
            // Mode is assigned whether or not routing is on; only the address fields depend on
            // RoutingON and the mode.
            packet.Routing.Mode = RLK;
            if (RoutingON)
            {
                // SMS uses the phone string, both GPRS modes use IP and port, and NONE sets no
                // address.
                if (RLK == PacketLayer.RLK.SMS)
                    packet.Routing.Phone = routingSMS;
                else if (RLK == PacketLayer.RLK.GPRS_TCP || RLK == PacketLayer.RLK.GPRS_UDP)
                {
                    packet.Routing.IP = RoutingIPAddress;
                    packet.Routing.Port = RoutingPort;
                }
            }
            packet.Encryption.IsOn = EncryptionON;
            // The IV counter advances only for encrypted packets; unencrypted ones leave it
            // untouched.
            if (EncryptionON)
            {
                packet.Encryption.IV = Helpers.SmartGasHelpers.GetIV(GetNextIV());
            }

            if (!FakeCRC16ON)
                packet.FakeCRC16 = null;
            else
                packet.FakeCRC16 = FakeCRC16;

            if (!FakeMACON)
                packet.FakeMAC = null;
            else
                packet.FakeMAC = FakeMAC;

            return packet;
        }

        public IPacket Init(byte[] rawPacket)
        {
            // Serial and key are set before parsing so that the packet has them even when the
            // received bytes do not carry them.
            Packet packet = new Packet();
            packet.SerialNumber.SerialNumber = Serial;
            packet.Encryption.PrivateKey = PrivateKey;
            using (MemoryStream stream = new MemoryStream(rawPacket))
            {
                try
                {
                    // A false result and any exception are both logged as warnings and turned into
                    // null, so callers must check for null.
                    if (packet.InitBinary(stream))
                        return packet;
                    else
                    {
                        logger.Warn("Nie udało utworzyć się pakietu z danych");
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    logger.Warn(ex.Message);
                    return null;
                }
            }
        }

        #endregion
        /// <summary>
        /// The CRC override is appended only when it is enabled, and the SMS target only when it is
        /// non-null; the routing flag is always appended last.
        /// </summary>
        public override string ToString()
		{
			StringBuilder toReturn = new StringBuilder(String.Format("AccLvl: {0} AccOn: {1} AccPass: {2} AutoIncIV: {3} AutoIncSesId {4} CtrlVer: {5} Direction: {6} Encryption: {7} FakeMac: {8} IV: {9} Pkey: {10} RLK: {11} Serial: {12} SerialON: {13} SESID: {14} SESO: {15} UseTimeUTC: {16} ", AccessLevel.ToString(), AccessLevelON.ToString(), AccessPass.ToString(), AutoincrementIV.ToString(), AutoincrementSesid.ToString(), CTRL_VER.ToString(), Direction.ToString(), EncryptionON.ToString(), FakeMAC.ToString(), IV.ToString(), HexHelpers.GetBytesToString(PrivateKey), RLK.ToString(), Serial.ToString(), SerialON.ToString(), Sesid.ToString(), Seso.ToString(), UseTimeUTCasIV.ToString()));
			if (FakeCRC16ON)
				toReturn.Append("Fake CRC: " + FakeCRC16.ToString());
			if (RoutingSMS != null)
				toReturn.Append("RoutingSMS: " + RoutingSMS.ToString());
			toReturn.Append("RoutingOn: " + RoutingON.ToString());
			return toReturn.ToString();
		}
    }
}
