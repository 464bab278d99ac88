/*
 * Exposes an object holding SmartGasUnits and a Format string.
 */
using SmartGas.Objects;

namespace SmartGas.Helpers
{
    public interface IUnitable
    {
        ObjVal<SmartGasUnits> Units { get; }
        string Format { get; }
    }
}
