/*
 * Exposes an ObjErrorCode together with a numeric ushort error code.
 */
using SmartGas.Objects;

namespace SmartGas
{
    public interface IObjError
    {
        ObjErrorCode Error { get; }
        ushort ErrorCode { get; }
    }
}
