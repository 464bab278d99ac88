/*
 * Binders attach a command to a source object, either typed or through its runtime SourceType.
 */
namespace  ObraLix
{
    public interface ICommandBinder
    {
        System.Type SourceType { get; }
        void Bind(ICommand command, object source);
    }

    public interface ICommandBinder<T> : ICommandBinder
    {       
        void Bind(ICommand command, T source);
    }
}
