using System.Text;

namespace EvmeLix
{
    /// <summary>
    /// Text command frame; code page 1250 maps each character to one byte, and characters outside
    /// it are replaced.
    /// </summary>
    public class StringFrame : IBaseFrame
    {
        Encoding encodingInfo;

        public StringFrame(string command) {
            Command = command;
            encodingInfo = Encoding.GetEncoding(1250);
        }


        public string Command { get; set; }


        /// <summary>
        /// zamienia informacje o ramce na ciąg bajtów (ramkę do wysłania)
        /// </summary>
        public byte[] RawFrame
        {
            get
            {
                // Encoded again on every read, so later changes to Command show up in the bytes.
                return encodingInfo.GetBytes(Command);
            }
           
        }
    }
}
