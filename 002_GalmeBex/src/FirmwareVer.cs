/*
 * Decodes a 37-byte firmware identification frame into read-only strings. It also caches the
 * frame's structure version byte and passes it to Diagnostic and GSM2 each time a new frame is
 * assigned.
 */
using System;
using System.Text;

namespace GalmeBex
{
    struct FirmwareVer
    {
        public const string Command = "FVER";

        enum bitStart
        {
            length = 0,
            structVersionID = 1,
            version = 2,
            prefix = 14,
            number = 21,
            year = 28,
            bootLVersion = 33,
        }
        enum bitsLength
        {
            version = 11,
            prefix = 6,
            number = 6,
            year = 4,
            bootLVersion = 3,
        }

        /// <summary>
        /// Cached copy of frame byte 1; it is zero until a frame arrives, and zero makes
        /// GSM2.FrameLength choose its 99-byte layout.
        /// </summary>
        private static byte structID = 0;

        public static byte[] dataFrame = new byte[FrameLength];

        #region Setters-Getters
        public static int FrameLength
        {
            get
            {
                return 37;
            }
        }

        public static byte[] DataFrame
        {
            get { return dataFrame; }
            set 
            {
                dataFrame = value;
                // structID must be updated before GSM2 is notified. GSM2's setter resizes its send
                // buffer from GSM2.FrameLength, which reads StructVersionID.
                structID = dataFrame[(int)bitStart.structVersionID];
                byte idStruct = StructVersionID;
                Diagnostic._setVersionStrucktDiag = idStruct;
                GSM2._setVersionStrucktDiag = idStruct;
            }
        }

        public static byte StructVersionID
        {
            get { return structID; }
            set { structID = value; }
        }

        /// <summary>
        /// Version, Prefix and Number copy bytes as characters up to their field width or the first
        /// zero byte, whichever comes first.
        /// </summary>
        public static string Version
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.version; i++)
                {
                    if (dataFrame[(int)bitStart.version + i] == 0) break;
                    str = str + (char)dataFrame[(int)bitStart.version + i];
                }
                return str;
            }
        }

        public static string Prefix
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.prefix; i++)
                {
                    if (dataFrame[(int)bitStart.prefix + i] == 0) break;
                    str = str + (char)dataFrame[(int)bitStart.prefix + i];
                }
                return str;
            }
        }

        public static string Number
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.number; i++)
                {
                    if (dataFrame[(int)bitStart.number + i] == 0) break;
                    str = str + (char)dataFrame[(int)bitStart.number + i];
                }
                return str;
            }
        }

        /// <summary>
        /// Decodes all four bytes at offset 28 as UTF-8 without stopping at zeros, so unused bytes
        /// appear as '\0' characters in the result.
        /// </summary>
        public static string Year
        {
            get
            {
                return System.Text.Encoding.UTF8.GetString(dataFrame, (int)FirmwareVer.bitStart.year, (int)FirmwareVer.bitsLength.year);
            }
        }

        /// <summary>
        /// Joins the bytes at offsets 33, 34 and 35 with dots, so bytes '1', '0', '2' give "1.0.2";
        /// zero bytes stay in as '\0' characters.
        /// </summary>
        public static string BootLVersion
        {
            get
            {
                string str = "";
                for (int i = 0; i < (int)bitsLength.bootLVersion-1; i++)
                {
                    str = str + (char)dataFrame[(int)bitStart.bootLVersion+i] + ".";
                }
                str = str + (char)dataFrame[(int)bitStart.bootLVersion + 2];
                return str;
            }
        }
        #endregion
    }
}
