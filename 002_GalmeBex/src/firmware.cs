/*
 * Turns an encrypted firmware update file into hex text, loads that text into a table of page
 * rows, and hands out pairs of rows as XOR-masked transfer buffers. deCodeFile checks a trailing
 * MD5 and returns the decoded text, which the caller must store in UpgradeDecodeString. CreatePage
 * then parses that text: '@' lines set a target address through getAddrInMsp and the shared static
 * addr cursor, data lines go through writeMemory, and a 'q' line stops the parse. CreatePage also
 * sets maxPage, so it must run before WithOutEmptyPage or a loop over getReadyPage, and
 * getFirmwareVersion reads version bytes from the same text.
 */
using System;
using System.Text;
using System.IO;

using GalmeBex.Properties;

namespace GalmeBex
{
    class firmware
    {
        /// <summary>
        /// Each row holds the hex characters of 512 data bytes, two characters per byte, and column
        /// = byte offset * 2. CreatePage only resets rows 0 to 255 to 'F'; the rest keep whatever
        /// they held.
        /// </summary>
        private static char[,] firmwarePageTab = new char[512, 1024];

        /// <summary>
        /// Decoded update text, read by CreatePage and getFirmwareVersion; nothing here fills it,
        /// so the caller assigns it from deCodeFile.
        /// </summary>
        private static string myupgradedecodeString = "";
        public static string UpgradeDecodeString
        {
            get
            {
                return myupgradedecodeString;
            }
            set
            {
                myupgradedecodeString = value;
            }
        }
        /// <summary>
        /// Number of two-row transfer pages, computed by CreatePage and used as the loop bound in
        /// WithOutEmptyPage.
        /// </summary>
        private static int maxPage = 0;

        private static bool isNewFirmware = false;
        public static bool IsNewFirmware
        {
            get { return isNewFirmware; }
        }

        /// <summary>
        /// The last 16 bytes of dataCode are the MD5 of the decoded payload. Any exception, such as
        /// input shorter than 16 bytes or a failing decoder, is swallowed, so both a bad checksum
        /// and an exception end in the same IncorrectUpdateFile error.
        /// </summary>
        public static string deCodeFile(byte[] dataCode)
        {
            byte[] md5DataCodeBin = new byte[16]; // md5sum new byte[16] == 16 byte long
            try
            {
                byte[] deCodeBin = myLib.myDeCoder(dataCode, 0, dataCode.Length - md5DataCodeBin.Length, myStrings.KeyCode);          
                Array.Copy(dataCode, dataCode.Length - md5DataCodeBin.Length, md5DataCodeBin, 0, md5DataCodeBin.Length);
                if (myLib.ArrayEquals(md5DataCodeBin, myLib.getMD5(deCodeBin)))
                {
                    return Encoding.UTF8.GetString(deCodeBin);
                }
            }
            catch { }
            throw new Exception(lng.MessageBoxText.Errors.IncorrectUpdateFile);

        }

        /// <summary>
        /// Reads the whole file and passes it to the byte overload. A read error is rethrown as a
        /// plain Exception that carries only the original message.
        /// </summary>
        public static string deCodeFile(string fileName)
        {
            FileStream update = null;
            byte[] dataCode;
            try
            {
                update = new FileStream(fileName, FileMode.Open);
                dataCode = new byte[update.Length];
                update.Read(dataCode, 0, (int)update.Length);
                update.Close();
            }
            catch (Exception ex)
            {
                if (update != null) update.Close();
                throw new Exception(ex.Message);
            }

            return deCodeFile(dataCode);
        }

        /// <summary>
        /// Builds a 1028-byte buffer from rows page*2 and page*2+1, each as a 2-byte little-endian
        /// row index followed by 512 bytes parsed from hex pairs. For example, page 3 gives
        /// readyPage[0]=6 and readyPage[514]=7, with the data at 2..513 and 516..1027.
        /// </summary>
        public static byte[] getReadyPage(int page)
        {
            page = page * 2; // only if 512 byte, need to send two times

            byte[] readyPage = new byte[1028];

            readyPage[0] = (byte)page;
            readyPage[1] = (byte)((uint)page >> 8);
            int j = 2;
            for (int i = 0; i < 1024; i += 2) // bin*2,char*1
            {
                string value = firmwarePageTab[page, i].ToString() + firmwarePageTab[page, i + 1].ToString();
                uint byteVal = stringbyte2Int("0x" + value);

                readyPage[j] = System.Convert.ToByte(byteVal);
                j++;
            }
             readyPage[j++] = (byte)((page + 1));
             readyPage[j++] = (byte)((uint)(page + 1) >> 8);
             for (int i = 0; i < 1024; i += 2) // bin*2,char*1
             {
                 string value = firmwarePageTab[page + 1, i].ToString() + firmwarePageTab[page + 1, i + 1].ToString();
                 float byteVal = (float)(stringbyte2Int("0x" + value));

                 readyPage[j] = System.Convert.ToByte(byteVal);
                 j++;
             }

            // The all-FF test runs before masking and checks raw values. Unless
            // myLib.checkVersions returns 2 for NoSendFFInBuff, an empty pair gives null so the
            // caller can skip it.
            if (myLib.checkVersions(FirmwareVer.Version, VersionChaged.NoSendFFInBuff) != 2 && buffWasOnlyFF(readyPage))
            {
                return null; // Page is FFFFFF
            }
            // Every byte, row indexes included, is XORed with 0xa1.
            for (int i = 0; i < readyPage.Length; i++)
            {
                int tmp = (readyPage[i]) ^ 0xa1;
                readyPage[i] = Convert.ToByte(tmp);
            }
            return readyPage;
        }

        /// <summary>
        /// Builds every page again just to count those that are not null, so it costs a full
        /// getReadyPage per page.
        /// </summary>
        public static uint WithOutEmptyPage()
        {
            uint withOutEmptyPage = 0;
            for (int i = 0; i < maxPage; i++)
            {
                if (getReadyPage(i) != null)
                    withOutEmptyPage++;
            }
            return withOutEmptyPage;
        }

        /// <summary>
        /// Returns the count of non-empty pages to send. An empty line makes Text[0] throw, and
        /// text with no 'q' line makes Text null. Either way the catch reports IncorrectUpdateFile.
        /// </summary>
        public static uint CreatePage()
        {
            try
            {
                StringReader samp = new StringReader(UpgradeDecodeString);
                string Text = null;
                uint maxPageAddress = 0;
                bool skipData = false;
                for (int i = 0; i < 256; i++)
                {
                    for (int j = 0; j < 1024; j++)
                    {
                        firmwarePageTab[i, j] = 'F';   // nastav pole na FF...
                    }
                }
                do
                {
                    Text = samp.ReadLine();
                    switch (Text[0])
                    {
                        case '@':
                            // An address outside the mapped ranges makes skipData true, so data
                            // lines are ignored until the next valid '@'.
                            skipData = getAddrInMsp(Text) != 0;
                            break;
                        case 'q':
                            break;
                        default:
                            if (!skipData) writeMemory(Text);
                            break;
                    }
                    // This uses addr.page after every line. Because writeMemory advances the row,
                    // the largest row actually reached is tracked.
                    if (maxPageAddress < addr.page)
                    {
                        maxPageAddress = addr.page;
                    }
                } while (Text[0] != 'q');     // zastaveni

                // Converts the highest row index into a row count. For example, highest row 74
                // gives 75 rows and maxPage = 38, with the odd last row paired with a row left as
                // 'F'.
                maxPageAddress++;   // number of pages...

                uint tmp = maxPageAddress / 2;  // now there are 512B long pages
                if ((maxPageAddress % 2) > 0)
                    tmp++;
                maxPage = (int)tmp;

                return WithOutEmptyPage();
            }
            catch
            {
                throw new Exception(lng.MessageBoxText.Errors.IncorrectUpdateFile);
            }
        }

        public static string getFirmwareVersion()
        {
            StringReader samp = new StringReader(UpgradeDecodeString);
            string Text = "";
            do
            {
                Text = samp.ReadLine();
                if (Text == "@10000")
                {
                    string line = samp.ReadLine();

                    samp.Close();

                    return stringbyte2Int("0x" + line.Substring(0, 2)).ToString() + "." + stringbyte2Int("0x" + line.Substring(3, 2)).ToString()
                        + "." +
                    stringbyte2Int("0x" + line.Substring(6, 2)).ToString();
                }
            } while (Text[0] != 'q');     // stop
            throw new ArgumentException(lng.MessageBoxText.Errors.IncorrectUpdateFile);
        }

        /// <summary>
        /// Write cursor shared between getAddrInMsp and writeMemory. page is the table row and
        /// offset is the character column, twice the byte offset.
        /// </summary>
        private struct addr
        {
            public static uint page;
            public static uint offset;
        }

        private static int getAddrInMsp(string line)
        {
            uint address = stringbyte2Int("0x" + line.Substring(1, line.Length - 1)); //hex

            if ((address >= 0x5C00) && (address < 0xF000))
            {
                addr.page = (address - 0x5C00) / 512; // integer divides 
                addr.offset = (address - 0x5C00) - (addr.page * 512);
                addr.offset *= 2;
            }
            else if ((address >= 0x10000) && (address < 0x10200)) // segment D
            {
                addr.page = 74;
                addr.offset = (address - 0x10000) % 512;
                addr.offset *= 2;
            }
            else if ((address >= 0x10400) && (address < 0x26000)) // one FF between D and E
            {
                addr.page = 75 + (address - 0x10400) / 512; // integer divides 
                addr.offset = (address - 0x10400) % 512;
                addr.offset *= 2;
            }
            else return -1;
            return 0;
        }

        /// <summary>
        /// Stores only characters with codes 48 to 122, so spaces and line-end characters are
        /// dropped. After column 1023, writing continues at column 0 of the next row.
        /// </summary>
        private static int writeMemory(string line)
        {
            int i;
            char b;
            i = 0;
            do
            {
                b = line[i];
                i++;

                if ((b > 47) && (b < 123))
                {
                    firmwarePageTab[addr.page, addr.offset] = b;
                    addr.offset++;

                    if (addr.offset == 1024)
                    {
                        addr.offset = 0;
                        addr.page++;
                    }
                }
            } while (i < line.Length);
            return 0;
        }

        /// <summary>
        /// Shifts in one hex digit per character after the "0x" prefix. For example, "0x5C00" gives
        /// 0x5C00. Beyond eight digits, the high bits shift out.
        /// </summary>
        private static uint stringbyte2Int(string value)
        {
            if (value.Substring(0, 2) != "0x")
            {
                throw new Exception("Error format of string");
            }
            char[] ch = value.ToCharArray();
            uint val = 0;
            for (int i = 2; i < ch.Length; i++)
            {
                uint digit = byteValue(ch[i]);
                val = val << 4;
                val = val | digit;
            }
            return val;
        }

        /// <summary>
        /// A-F in either case map to 10-15. Any other character returns its code minus '0' without
        /// being rejected, so only '0' to '9' give digit values.
        /// </summary>
        private static uint byteValue(char ch)
        {
            if ((ch == 'A') || (ch == 'a'))
                return 10;
            else if ((ch == 'B') || (ch == 'b'))
                return 11;
            else if ((ch == 'C') || (ch == 'c'))
                return 12;
            else if ((ch == 'D') || (ch == 'd'))
                return 13;
            else if ((ch == 'E') || (ch == 'e'))
                return 14;
            else if ((ch == 'F') || (ch == 'f'))
                return 15;
            else
            {
                ushort val = Convert.ToUInt16(ch);
                uint val0 = Convert.ToUInt16('0');
                return val - val0;
            }
        }

        /// <summary>
        /// Checks data bytes only, skipping the row index at 0-1 and the second row index at
        /// 514-515.
        /// </summary>
        private static bool buffWasOnlyFF(byte[] buff)
        {
            for (int i = 2; i < buff.Length; i++)  // not count Addr
            {
                if ((i != 514) && (i != 515))
                {
                    if (buff[i] != 0xff)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
