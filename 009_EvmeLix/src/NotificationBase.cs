using System.ComponentModel;

namespace EvmeLix
{
    /// <summary>
    /// Base for classes that report property changes.
    /// </summary>
    [System.Serializable]
    public abstract class NotificationBase : INotifyPropertyChanged
    {
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
