/*
 * Validate returns a ushort result code for a value; And combines this validator with another of
 * the same type.
 */
namespace SmartGas.Objects.Validators
{
    public interface IValidator<T>
    {
        ushort Validate(T val);

        IValidator<T> And(IValidator<T> valid);
    }
}
