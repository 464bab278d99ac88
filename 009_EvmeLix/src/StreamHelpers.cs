using System.IO;

namespace EvmeLix
{
    public static class StreamHelpers
    {
        /// <summary>
        /// Reads the stream to its end.
        /// </summary>
        public static byte[] ReadFully(this Stream input)
        {
            using (var ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
