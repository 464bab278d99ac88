/*
 * Operator states 1 to 3 as ushort; zero has no name.
 */
namespace SmartGas.Objects
{
    public enum OperatorStatus : ushort
    {
        OperatorAvailable = 0x01,
        CurrentOperator   = 0x02,
        ForbiddenOperator = 0x03
    }
}
