/*
 * Decodes a diagnostic byte frame held in one static array into voltages, input states, SMS
 * counters, GSM counters, temperature, battery, signal quality and an IP address text. Field
 * offsets live in bitStart and move with the layout chosen through _setVersionStrucktDiag.
 * FrameLength picks the expected frame size from FirmwareVer.StructVersionID. Assigning DataFrame
 * replaces the array and caches the four input flags, the CSQ byte and the IP text at once. Every
 * other property reads the current array on each call. The layout should be chosen before a frame
 * is assigned, because that setter uses the instate, csq and ipadress offsets.
 */
using System;
using System.Net;

namespace GalmeBex
{
    struct Diagnostic
    {
        public const string Command = "DIAG";

        /// <summary>
        /// Byte offsets of each field inside dataFrame. They are static, so one layout applies to
        /// every read at any given time.
        /// </summary>
        private struct bitStart
        {
            /// <summary>
            /// The five GSM counter offsets and svm start at zero and only get real positions once
            /// _setVersionStrucktDiag assigns them. Until then, the GSM and SVM properties read
            /// from the start of the frame.
            /// </summary>
            public static int gsmWorkingTime, 
                timeoutAfterGprs, 
                timeoutAfterCsd, 
                serverFails,
                gprsStarts,
                v1 = 100, v1c = 102, v2 = 104, v2c = 106, v3 = 108 , v3c = 110,
                vzas = 112, vzasc = 114, vbat = 116, vbatc = 118, vidt = 120 , vpb = 122, temp = 124,
                sms1 = 126, sms2 = 128, sms3 = 130, sms4 = 132, battery = 134, ipadress = 135, csq = 151,
                instate = 152, feferenceFactor = 154, tempSensor30 = 156, tempsensor85 = 158, smsInBuffor = 160,
                svm;
        }

        /// <summary>
        /// Moves the offsets of every field placed after battery (offset 134) to match a frame
        /// layout. Offsets from v1 to battery are the same in every layout.
        /// </summary>
        public static int _setVersionStrucktDiag
        {
            set
            {
                switch (value)
                {
                    // Places the IP text directly after the battery byte. The last field,
                    // smsInBuffor at 160, ends the frame at 162 bytes, which matches FrameLength
                    // for version 1.
                    case 1:
                        bitStart.ipadress = 135;
                        bitStart.csq = 151;
                        bitStart.instate = 152;
                        bitStart.feferenceFactor = 154;
                        bitStart.tempSensor30 = 156;
                        bitStart.tempsensor85 = 158;
                        bitStart.smsInBuffor = 160;

                        break;

                    // Inserts five 4-byte GSM counters at 135 to 154, which pushes the IP text to
                    // 155. smsInBuffor at 180 then ends the frame at 182 bytes.
                    case 2:
                    case 3:
                        bitStart.gsmWorkingTime = 135;
                        bitStart.timeoutAfterGprs = 139;
                        bitStart.timeoutAfterCsd = 143;
                        bitStart.serverFails = 147;
                        bitStart.gprsStarts = 151;

                        bitStart.ipadress = 155;
                        bitStart.csq = 171;
                        bitStart.instate = 172;
                        bitStart.feferenceFactor = 174;
                        bitStart.tempSensor30 = 176;
                        bitStart.tempsensor85 = 178;
                        bitStart.smsInBuffor = 180;
                        break;

                    // Same as versions 2 and 3, plus a 4-byte SVM field at 182 that ends the frame
                    // at 186 bytes.
                    default:
                        bitStart.gsmWorkingTime = 135;
                        bitStart.timeoutAfterGprs = 139;
                        bitStart.timeoutAfterCsd = 143;
                        bitStart.serverFails = 147;
                        bitStart.gprsStarts = 151;

                        bitStart.ipadress = 155;
                        bitStart.csq = 171;
                        bitStart.instate = 172;
                        bitStart.feferenceFactor = 174;
                        bitStart.tempSensor30 = 176;
                        bitStart.tempsensor85 = 178;
                        bitStart.smsInBuffor = 180;

                        bitStart.svm = 182;

                        break;
                }
            }
        }

        /// <summary>
        /// Field widths in bytes. The IP width of 15 fits a dotted IPv4 text of up to 15
        /// characters.
        /// </summary>
        private struct bitsLength
        {
            public static int vLength = 2, ipadress = 15, bootLVersion = 3, svm = 4;
        }

        /// <summary>
        /// Raw 16-bit counts read little-endian from two bytes each. The ConvAC factors turn these
        /// counts into scaled values.
        /// </summary>
        public struct Voltage
        {
            public static int V1
            {
                get
                {
                    // Low byte first. For example, 0x34 at offset 100 and 0x12 at offset 101 give
                    // 0x1234, which is 4660.
                    return ((int)dataFrame[bitStart.v1 + 1] << 8 | dataFrame[bitStart.v1]);
                }
            }

            public static int V3
            {
                get
                {
                    return ((int)dataFrame[bitStart.v3 + 1] << 8 | dataFrame[bitStart.v3]);
                }
            }

            public static int V1Count
            {
                get
                {
                    return ((int)dataFrame[bitStart.v1c + 1] << 8 | dataFrame[bitStart.v1c]);
                }
            }
            public static int V3Count
            {
                get
                {
                    return ((int)dataFrame[bitStart.v3c + 1] << 8 | dataFrame[bitStart.v3c]);
                }
            }
            public static int Vzas
            {
                get
                {
                    return ((int)dataFrame[bitStart.vzas + 1] << 8 | dataFrame[bitStart.vzas]);
                }
            }
            public static int VzasMin
            {
                get
                {
                    return ((int)dataFrame[bitStart.vzasc + 1] << 8 | dataFrame[bitStart.vzasc]);
                }
            }
            public static int Vgsm
            {
                get
                {
                    return ((int)dataFrame[bitStart.vbat + 1] << 8 | dataFrame[bitStart.vbat]);
                }
            }
            public static int VgsmMin
            {
                get
                {
                    return ((int)dataFrame[bitStart.vbatc + 1] << 8 | dataFrame[bitStart.vbatc]);
                }
            }
            public static int VIdent
            {
                get
                {
                    return ((int)dataFrame[bitStart.vidt + 1] << 8 | dataFrame[bitStart.vidt]);
                }
            }

            public static int Vpb
            {
                get
                {
                    return ((int)dataFrame[bitStart.vpb + 1] << 8 | dataFrame[bitStart.vpb]);
                }
            }
        }

        /// <summary>
        /// The input flags come from stateGet, which is filled when DataFrame is assigned, so their
        /// setters only change the cached copy. The USB values are read live from the instate byte.
        /// </summary>
        public struct State
        {
            public static bool IN1
            {
                get
                {
                    return stateGet[0];
                }
                set
                {
                    stateGet[0] = value;
                }
            }
            public static bool IN2
            {
                get
                {
                    return stateGet[1];
                }
                set
                {
                    stateGet[1] = value;
                }
            }
            public static bool IN3
            {
                get
                {
                    return stateGet[2];
                }
                set
                {
                    stateGet[2] = value;
                }
            }
            public static bool IN4
            {
                get
                {
                    return stateGet[3];
                }
                set
                {
                    stateGet[3] = value;
                }
            }

            /// <summary>
            /// Returns -1 when the whole instate byte is zero, rather than 0. Otherwise it returns
            /// bit 4. For example, 0x15 gives 1 and 0x05 gives 0.
            /// </summary>
            public static int USBDetect
            {
                get
                {
                    int dataByte = dataFrame[bitStart.instate];

                    if(dataByte == 0)
                        return -1;

                    return ((dataByte >> 4) & 1) == 1 ? 1 : 0;

                }
            }

            public static int USBSleep
            {
                get
                {
                    int dataByte = dataFrame[bitStart.instate];

                    if (dataByte == 0)
                        return -1;

                    return ((dataByte >> 5) & 1) == 1 ? 1 : 0;

                }
            }
            public static int USB_RTS
            {
                get
                {
                    int dataByte = dataFrame[bitStart.instate];

                    if (dataByte == 0)
                        return -1;

                    return ((dataByte >> 6) & 1) == 1 ? 1 : 0;

                }
            }
        }

        /// <summary>
        /// Two-byte little-endian counters at the sms1 to sms4 and smsInBuffor offsets.
        /// </summary>
        public struct SMS
        {
            public static int IN1
            {
                get
                {
                    return (int)dataFrame[bitStart.sms1 + 1] << 8 | dataFrame[bitStart.sms1];
                }
            }

            public static int IN2
            {
                get
                {
                    return (int)dataFrame[bitStart.sms2 + 1] << 8 | dataFrame[bitStart.sms2];
                }
            }
            public static int IN3
            {
                get
                {
                    return (int)dataFrame[bitStart.sms3 + 1] << 8 | dataFrame[bitStart.sms3];
                }
            }
            public static int IN4
            {
                get
                {
                    return (int)dataFrame[bitStart.sms4 + 1] << 8 | dataFrame[bitStart.sms4];
                }
            }

            public static int inBuffor
            {
                get
                {
                    return (int)dataFrame[bitStart.smsInBuffor + 1] << 8 | dataFrame[bitStart.smsInBuffor];
                }
            }
        }

        /// <summary>
        /// 32-bit unsigned values built little-endian from four bytes. They only read meaningful
        /// data after the layout setter has placed these offsets for version 2 or later.
        /// </summary>
        public struct GSM
        {
            public static uint Time
            {
                get
                {
                    // Each step shifts the higher bytes left by eight. For example, bytes 0x10,
                    // 0x27, 0x00, 0x00 give 0x2710, which is 10000.
                    return (((uint)dataFrame[bitStart.gsmWorkingTime + 3] << 8 | dataFrame[bitStart.gsmWorkingTime + 2]) << 8 | dataFrame[bitStart.gsmWorkingTime + 1]) << 8 | dataFrame[bitStart.gsmWorkingTime];
                }
            }

            public static uint GPRSTime
            {
                get
                {
                    return (((uint)dataFrame[bitStart.timeoutAfterGprs + 3] << 8 | dataFrame[bitStart.timeoutAfterGprs + 2]) << 8 | dataFrame[bitStart.timeoutAfterGprs + 1]) << 8 | dataFrame[bitStart.timeoutAfterGprs];
                }
            }
            public static uint CSDTime
            {
                get
                {
                    return (((uint)dataFrame[bitStart.timeoutAfterCsd + 3] << 8 | dataFrame[bitStart.timeoutAfterCsd + 2]) << 8 | dataFrame[bitStart.timeoutAfterCsd + 1]) << 8 | dataFrame[bitStart.timeoutAfterCsd];
                }
            }
            public static uint ServerFail
            {
                get
                {
                    return (((uint)dataFrame[bitStart.serverFails + 3] << 8 | dataFrame[bitStart.serverFails + 2]) << 8 | dataFrame[bitStart.serverFails + 1]) << 8 | dataFrame[bitStart.serverFails];
                }
            }
            public static uint GPRSStart
            {
                get
                {
                    return (((uint)dataFrame[bitStart.gprsStarts + 3] << 8 | dataFrame[bitStart.gprsStarts + 2]) << 8 | dataFrame[bitStart.gprsStarts + 1]) << 8 | dataFrame[bitStart.gprsStarts];
                }
            }
        }

        /// <summary>
        /// Multipliers that convert raw counts from Voltage into scaled values.
        /// </summary>
        public struct ConvAC
        {
            private const int p = 1 << 12;
            private const float Vref = 1.5f;

            public static float VzasVbat
            {
                get
                {
                    return 0.001513672f;
                }
            }

            public static float VIdent
            {
                get
                {
                    // Divides the 1.5 reference by 4096 (1 << 12). Because Vref is a float, the
                    // division is done in float rather than integer math, giving about 0.000366
                    // per count.
                    return Vref / p;
                }
            }

            public static float V1V3
            {
                get
                {
                    return 0.0028973748f;
                }
            }

            public static float Vpb
            {
                get
                {
                    return 0.0039332006f;
                }
            }
        }


        /// <summary>
        /// Cached input flags rebuilt on each DataFrame assignment, in the order IN1 to IN4.
        /// </summary>
        private static bool[] stateGet = new bool[4];

        private static string[] infoStr = new string[4];

        /// <summary>
        /// Sized from FrameLength when the type is first initialized, so the size follows whatever
        /// FirmwareVer.StructVersionID is at that moment. Assigning DataFrame replaces the array
        /// with one of any length.
        /// </summary>
        public static byte[] dataFrame = new byte[FrameLength];

        /// <summary>
        /// Expected frame size for each layout. These sizes match where the last field of each
        /// layout ends.
        /// </summary>
        public static int FrameLength
        {
            get
            {
                switch (FirmwareVer.StructVersionID)
                {
                    case 1: return 162;
                    case 2:
                    case 3:  return 182;
                    default: return 186;                    
                }
            }
        }

        public static byte[] DataFrame
        {
            set
            {
                // Later reads of every property use this array, so it must be at least as long as
                // the largest offset in use plus that field's width.
                dataFrame = value;

                Byte _byte = dataFrame[bitStart.instate];

                // The input bits do not follow input order: IN1 is bit 1, IN2 bit 0, IN3 bit 3 and
                // IN4 bit 2. For example, instate 0x05 sets IN2 and IN4 and clears IN1 and IN3.
                if (((_byte >> 1) & 1) == 1)
                {
                    stateGet[0] = true;
                }
                else
                {
                    stateGet[0] = false;
                }

                if ((_byte & 1) == 1)
                {
                    stateGet[1] = true;
                }
                else
                {
                    stateGet[1] = false;
                }

                if (((_byte >> 3) & 1) == 1)
                {
                    stateGet[2] = true;
                }
                else
                {
                    stateGet[2] = false;
                }

                if (((_byte >> 2) & 1) == 1)
                {
                    stateGet[3] = true;
                }
                else
                {
                    stateGet[3] = false;
                }

                
                // Caches the CSQ byte and the IP text taken from the frame. Writing the field
                // directly skips the format check in the AdressIP setter.
                csq = dataFrame[bitStart.csq];
                adressIP = AdressIPFromData;
            }
        }

        public static int csq = 0;

        public static int CSQ
        {
            get
            {
                return csq;
            }
            set
            {
                csq = value;
            }
        }

        private static string adressIP = "";

        public static string AdressIP
        {
            get
            {
                return adressIP;
            }
            set
            {
                // Accepts only text that IPAddress.TryParse can parse and otherwise throws,
                // leaving the stored address unchanged.
                IPAddress ipAddress;
                if (IPAddress.TryParse(value, out ipAddress))
                {
                    adressIP = value;
                    return;
                }

                throw new Exception("Niepoprawny format IP");

                
            }
        }

        /// <summary>
        /// Builds the IP text one character per byte, reading at most 15 bytes.
        /// </summary>
        private static string AdressIPFromData
        {
            get
            {

                int bitStartAddress = bitStart.ipadress;
                int bitLength = bitsLength.ipadress;

                string tmpAddressIp = "";

                for (int i = 0; i < bitLength; i++)
                {
                    // A zero byte ends the text early. If the first byte is zero, the result is an
                    // empty string.
                    if (dataFrame[bitStartAddress + i] == 0)
                        break;

                    tmpAddressIp += Convert.ToChar(dataFrame[bitStartAddress + i]);
                }

                return tmpAddressIp;
                
            }
        }

        public static short Temp
        {
            get
            {
                // Signed little-endian 16-bit value. For example, bytes 0xFF and 0xFF give -1 once
                // the result is cast to short.
                return (short)((short)dataFrame[bitStart.temp + 1] << 8 | dataFrame[bitStart.temp]);
            }
        }

        public static int Battery
        {
            get
            {
                return dataFrame[bitStart.battery];
            }
        }

        /// <summary>
        /// Reads four bytes from the highest down, shifting the sum left each time, which yields a
        /// little-endian value. For example, 0x01, 0x02, 0x00, 0x00 give 0x0201, which is 513.
        /// </summary>
        public static uint SVM
        {
            get
            {
                uint sum = 0;
                for (int i = 3; i >= 0; i--)
                {
                    sum <<= 8;
                    sum |= dataFrame[bitStart.svm + i];
                }
                
                return sum;
            }
        }

        public static float Irs_gaz
        {
            get {
                // Converts the V1 minus V3 count difference with the V1V3 factor, then divides by
                // the prefix-dependent constant. For example, a difference of 1000 counts with
                // prefix 'P' gives 1000 × 0.0028973748 / 20, about 0.145.
                return (float)((Voltage.V1 - Voltage.V3) * ConvAC.V1V3 / ImpedancyRSGaz);
                
            }

        }

        private static float ImpedancyRSGaz
        {
            get
            {
                try
                {
                    // Uses only the first character of the prefix. An empty or null prefix throws
                    // here, and the catch below absorbs it.
                    char prefixChar = FirmwareVer.Prefix[0];
                    switch (prefixChar)
                    {
                        case 'P' : return 20;
                        case 'T' : return 15.8f;
                        case 'U' : return 24;
                    }

                }
                catch { }

                // For unknown prefixes or a failed read, the divisor is uint.MaxValue, which
                // drives Irs_gaz to nearly zero instead of throwing.
                return uint.MaxValue;
            }
        }
    }
}
