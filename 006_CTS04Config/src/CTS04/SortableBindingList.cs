using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CTS04
{
    /// <summary>
    /// Kontrolka, która przed usunięciem odpina się od obiektów żyjących dłużej niż ona
    /// </summary>
    public interface IDestroyable
    {
        void Destroy();
    }

    /// <summary>
    /// BindingList sortowana po kliknięciu nagłówka kolumny siatki (po wartości właściwości)
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        bool sorted;
        ListSortDirection direction;
        PropertyDescriptor property;

        public SortableBindingList(IList<T> list) : base(list) { }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return sorted; } }
        protected override ListSortDirection SortDirectionCore { get { return direction; } }
        protected override PropertyDescriptor SortPropertyCore { get { return property; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection dir)
        {
            var items = dir == ListSortDirection.Ascending ? Items.OrderBy(i => prop.GetValue(i)).ToList() : Items.OrderByDescending(i => prop.GetValue(i)).ToList();
            Items.Clear();
            foreach (var i in items) Items.Add(i);
            sorted = true;
            direction = dir;
            property = prop;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore() { sorted = false; }
    }
}
