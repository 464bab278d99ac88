/*
 * Exposes an array of Obj making up a definition, with change notification.
 */
namespace SmartGas.Objects
{
    public interface IDefintion : System.ComponentModel.INotifyPropertyChanged
    {
        Obj[] Definition { get; }
    }
}
