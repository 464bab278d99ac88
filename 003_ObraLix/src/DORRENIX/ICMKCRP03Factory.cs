/*
 * Builds an ICRP03ID from device info, a protocol, an address and credentials.
 */
using EvmeLix;
using EvmeLix.Devices;

namespace DORRENIX
{
    public interface ICMKCRP03Factory
    {
        ICRP03ID CreateID(DeviceInfo09 info09, IDataProtocol<IFrame> protocol, ushort gmAddress, string user, string pass);
    }
}
