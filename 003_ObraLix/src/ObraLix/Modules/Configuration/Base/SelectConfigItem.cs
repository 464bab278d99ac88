using EvmeLix;

namespace ObraLix.Modules.Configuration.Base
{
    /// <summary>
    /// Wraps one item with a check state so it can be picked in a list.
    /// </summary>
    public class SelectConfigItem<T> : NotificationBase
    {
        bool m_Checked;

        public SelectConfigItem(T item, bool selected)
        {
            Item = item;
            Checked = selected;
        }

        public bool Checked { get { return m_Checked; } set { m_Checked = value; OnPropertyChanged("Checked"); } }

        public T Item { get; private set; }
    }
}
