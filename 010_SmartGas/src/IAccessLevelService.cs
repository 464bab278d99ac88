/*
 * Returns a minimum access level byte for reading or writing an object id.
 */
namespace SmartGas
{
    public interface IAccessLevelService
    {
        byte GetMinAccessLevel(AccessLevelMode mode, ushort objID);
    }
}
