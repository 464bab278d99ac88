/*
 * Formats bytes as a hex dump with one line per bytesPerLine bytes. Each line has an eight-digit
 * hex offset, the bytes in hex, and a column of the bytes as characters.
 */
using System;
using System.Linq;
using System.Text;

namespace EvmeLix
{
    public class Utils
    {
        static char[] HexChars = "0123456789ABCDEF".ToCharArray();

        public static string HexDump(byte[] bytes, int startLine=0, int bytesPerLine = 16)
        {
            if (bytes == null)
                return "";
            int bytesLength = bytes.Length;
            int hexColumn = 11;
            // With 16 per line, hex starts at column 11 and each byte takes 3 characters, so the
            // text column is 11 + 48 + 2 = 61 and a line is 77 characters plus the newline.
            int asciiColumn = hexColumn + bytesPerLine * 3 + 2;
            int lineLengthOnBuffer = asciiColumn + bytesPerLine + Environment.NewLine.Length;

            char[] lineTemplate = (new string(' ', lineLengthOnBuffer - Environment.NewLine.Length) + Environment.NewLine).ToCharArray();
            // Capacity is whole lines, e.g. 20 bytes at 16 per line gives 2 lines.
            StringBuilder resultBuilder = new StringBuilder((bytesLength + bytesPerLine - 1) / bytesPerLine * lineLengthOnBuffer);
            for (int i = 0; i < bytesLength; i += bytesPerLine)
            {
                // The offset is i + startLine in eight hex digits, e.g. i 32 with startLine 0
                // gives 00000020.
                lineTemplate[0] = HexChars[(i + startLine >> 28) & 0xF];
                lineTemplate[1] = HexChars[(i + startLine >> 24) & 0xF];
                lineTemplate[2] = HexChars[(i + startLine >> 20) & 0xF];
                lineTemplate[3] = HexChars[(i + startLine >> 16) & 0xF];
                lineTemplate[4] = HexChars[(i + startLine >> 12) & 0xF];
                lineTemplate[5] = HexChars[(i + startLine >> 8) & 0xF];
                lineTemplate[6] = HexChars[(i + startLine >> 4) & 0xF];
                lineTemplate[7] = HexChars[(i + startLine >> 0) & 0xF];

                int hexColumnIndex = hexColumn;
                int asciiColumnIndex = asciiColumn;
                for (int j = 0; j < bytesPerLine; j++)
                {
                    // Cells past the end are blanked because the template still holds the previous
                    // line.
                    if (i + j >= bytesLength)
                    {
                        lineTemplate[hexColumnIndex] = ' ';
                        lineTemplate[hexColumnIndex + 1] = ' ';
                        lineTemplate[asciiColumnIndex] = ' ';
                    }
                    else
                    {
                        byte b = bytes[i + j];
                        lineTemplate[hexColumnIndex] = HexChars[b >> 4 & 0xF];
                        lineTemplate[hexColumnIndex + 1] = HexChars[b & 0xF];
                        // Bytes below 32 show as '.', and other values are cast to char unchanged.
                        lineTemplate[asciiColumnIndex] = b < 32 ? '.' : (char)b;
                    }
                    hexColumnIndex += 3;
                    asciiColumnIndex++;
                }
                resultBuilder.Append(lineTemplate);
            }
            return resultBuilder.ToString();
        }
    }
}
