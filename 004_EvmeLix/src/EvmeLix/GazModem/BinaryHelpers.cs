using System.Text;

namespace EvmeLix.GazModem
{
    public static class BinaryHelpers
    {
        /// <summary>
        /// The text from start up to the terminator byte (or the end of the data), in code page
        /// 1250; end is the index just after the terminator.
        /// </summary>
        public static string GetString(byte[] data, int start, out int end, byte terminator)
        {
            int i = start;
            while (i < data.Length && data[i] != terminator)
                i++;
            end = i < data.Length ? i + 1 : i;
            return Encoding.GetEncoding(1250).GetString(data, start, i - start);
        }
    }
}
