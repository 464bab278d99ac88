/*
 * Named, executable command whose Enabled state is reported through property change notification.
 */
using System.ComponentModel;

namespace  ObraLix
{
    public interface ICommand : INotifyPropertyChanged
    {        
        void RaisePropChange();

        string Name {get;}

        bool Enabled { get;} 

        void Execute();
    }
}
