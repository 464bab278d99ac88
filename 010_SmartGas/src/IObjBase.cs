/*
 * Object contract that combines both binary interfaces with a header and extra bytes.
 */
using SmartGas.Common;

namespace SmartGas
{
    public interface IObjBase : IBinary, IObjBinary
    {
        IObjHdr Header { get; }
        byte[] ExtraData { get; }
    }
}
