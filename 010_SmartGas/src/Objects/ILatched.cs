/*
 * Pairs a Latch action with an IsInitialised flag.
 */
namespace SmartGas.Objects
{
    public interface ILatched
    {
        bool IsInitialised { get; }
        void Latch();
    }
}
