/*
 * Exposes a single read-only IsActive flag.
 */
namespace SmartGas
{
    public interface IAccessLvlActive
    {
        bool IsActive { get; }
    }
}
