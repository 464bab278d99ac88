/*
 * Read or write mode passed to IAccessLevelService.GetMinAccessLevel for an object id.
 */
namespace SmartGas
{
    public enum AccessLevelMode
    {
        Read,
        Write
    }
}
