using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TalsaTor.Common
{
    /// <summary>
    /// A binding list over an existing list that a DataGridView can sort by clicking a column
    /// header. Sorting reorders the wrapped list.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        bool m_sorted;
        ListSortDirection m_direction;
        PropertyDescriptor m_property;

        public SortableBindingList(IList<T> list) : base(list)
        {
        }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => m_sorted;
        protected override ListSortDirection SortDirectionCore => m_direction;
        protected override PropertyDescriptor SortPropertyCore => m_property;

        /// <summary>
        /// Orders by the property's values: comparable values by their own order, others by
        /// their text.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            Comparison<T> compare = (a, b) =>
            {
                object x = prop.GetValue(a), y = prop.GetValue(b);
                return x is IComparable || x == null ? Comparer.Default.Compare(x, y) : string.Compare(x.ToString(), y?.ToString());
            };
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(x => x, Comparer<T>.Create(compare)).ToList()
                : Items.OrderByDescending(x => x, Comparer<T>.Create(compare)).ToList();
            for (int i = 0; i < sorted.Count; i++)
                Items[i] = sorted[i];
            m_sorted = true;
            m_direction = direction;
            m_property = prop;
            RaiseListChanged(ListChangedType.Reset);
        }

        protected override void RemoveSortCore() => m_sorted = false;

        /// <summary>Tells bound controls the list changed.</summary>
        public void RaiseListChanged(ListChangedType type) => OnListChanged(new ListChangedEventArgs(type, -1));
    }
}
