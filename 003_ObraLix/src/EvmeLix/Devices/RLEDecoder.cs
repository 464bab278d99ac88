using System.Collections.Generic;
using System.Linq;

namespace EvmeLix.Devices
{
    public class RLEDecoder : IEncoderDecoder
    {
        #region IEncoderDecoder Members

        /// <summary>
        /// Writes each run as a count byte then the value; runs longer than 255 are split, e.g. 300
        /// bytes of 7 become 255,7,45,7.
        /// </summary>
        public byte[] Encode(byte[] source)
        {
            List<byte> l = new List<byte>();

            /*
             * kodowanie RLE
             * Bajty kodowane do 2-bajtów, gdzie: 
             * bajt I - liczba wystąpień tego samego bajtu w sekwencji (0-nie występuje, 1 - występuje 1 raz, 2 - występuje 2 razy et cetera)
             * bajt II - kodowany bajt
             */
            for (int i = 0; i < source.Length; i++)
            {
                byte counter = 1;
                // i moves with counter, so after the loop it points at the last byte of the run.
                for (; counter < 255; counter++, i++)
                {
                    if(i+1 >= source.Length)
                        break;
                    if (source[i] != source[i + 1])
                        break;

                }
                l.Add(counter);
                l.Add(source[i]);
            }

            return l.ToArray();
        }

        /// <summary>
        /// Reads count/value pairs; a trailing odd byte is ignored and a zero count adds nothing.
        /// </summary>
        public byte[] Decode(byte[] source)
        {
            List<byte> l = new List<byte>();
            /*
             * dekowanie RLE
             * Bajty kodowane do 2-bajtów, gdzie: 
             * bajt I - liczba wystąpień tego samego bajtu w sekwencji (0-nie występuje, 1 - występuje 1 raz, 2 - występuje 2 razy et cetera)
             * bajt II - kodowany bajt
             */

            for (int i = 1; i < source.Length; i += 2)
            {
                for (int k = source[i - 1]; k > 0; k--)
                {
                    l.Add(source[i]);
                }
            }

            return l.ToArray();
        }

        #endregion
    }
}
