/*
 * An object whose value is an array of Obj shaped by an IDefintion.
 */
namespace SmartGas.Objects
{
    public interface IObjDataComposite : IObj, System.ComponentModel.INotifyPropertyChanged
    {
        IDefintion Definition { get; }
        Obj[] Value { set; get; }
    }
}
