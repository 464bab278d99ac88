/*
 * Binary-serializable header exposing an Id and the IsError and IsGet flags.
 */
using SmartGas.Common;

namespace SmartGas
{
    public interface IObjHdr: IBinary
    {
        bool IsError { get; }
        bool IsGet { get; }
        ushort Id { get; }
    }
}
