/*
 * Initializes from a stream together with a separate IObjHdr, returning a success flag.
 */
using System.IO;

namespace SmartGas
{
    public interface IObjBinary
    {
        bool InitBinary(IObjHdr hdr, Stream inData);
    }
}
