/*
 * An ObservableCollection that can tell bound views an item's contents changed without removing
 * and re-adding it. ReportItemChange raises a Replace event with the same item as both old and new
 * value at its current index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Velteno.Models
{
    public class AmazeObservableCollection<T> : ObservableCollection<T>
    {
        public AmazeObservableCollection() : base()
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor and then adds each item with Add, so the items
        /// keep their order.
        /// </summary>
        public AmazeObservableCollection(IEnumerable<T> items) : this()
        {
            foreach (var item in items)
            {
                this.Add(item);
            }
        }

        public void ReportItemChange(T item)
        {
            // IndexOf finds the first element equal to item under the type's Equals. If item is
            // not in the collection the index is -1.
            NotifyCollectionChangedEventArgs arg = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, item, this.IndexOf(item));
            OnCollectionChanged(arg);
        }
    }
}
