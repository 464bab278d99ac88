/*
 * Extends IObjBase with a settable ValueData byte array.
 */
using SmartGas.Common;

namespace SmartGas
{
    public interface IObjDataBase : IObjBase
    {
        byte[] ValueData { get; set; }
    }
}
