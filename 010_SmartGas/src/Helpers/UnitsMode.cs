/*
 * Selects volume or energy units, stored as 0 and 1.
 */
namespace SmartGas.Helpers
{
    public enum UnitsMode
    {
        Volume = 0,
        Energy = 1
    }
}
