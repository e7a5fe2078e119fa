using System.Collections.Generic;
using System.Collections.Specialized;

namespace Pellanex.Core.Query
{
    /// <summary>
    /// A simple ComboQueryItem List with Collection Changed Event.
    /// </summary>
    public class ComboQueryList : List<ComboQueryItem>, INotifyCollectionChanged
    {
        /// <summary>
        /// A Collection Changed Event that forces the Grid to update.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        /// <summary>
        /// Adds an Item and raises a Collection Changed Event.
        /// </summary>
        /// <param name="item">The ComboQueryItem that is going to be added.</param>
        public new void Add(ComboQueryItem item)
        {
            // These methods hide the List methods rather than override them. Only calls made
            // through a ComboQueryList reference raise CollectionChanged; calls through
            // List<ComboQueryItem> or IList change the list without notice.
            base.Add(item);
            RaiseCollectionChanged(NotifyCollectionChangedAction.Add, item);
        }
        /// <summary>
        /// Removes an Item and raises a Collection Changed Event.
        /// </summary>
        /// <param name="item">The ComboQueryItem that is going to be removed.</param>
        public new void Remove(ComboQueryItem item)
        {
            base.Remove(item);
            RaiseCollectionChanged(NotifyCollectionChangedAction.Remove, item);
        }
        /// <summary>
        /// Clears the List and raises a Collection Changed Event.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            RaiseCollectionChanged(NotifyCollectionChangedAction.Reset);
        }
        /// <summary>
        /// Raises the Collection Changed Event.
        /// </summary>
        /// <param name="action">The Collection Changed Action</param>
        /// <param name="item">The item added or removed; null for Reset.</param>
        private void RaiseCollectionChanged(NotifyCollectionChangedAction action, ComboQueryItem item = null)
        {
            // The event arguments carry the action and, for Add and Remove, the item. They are
            // built only when a handler is attached.
            CollectionChanged?.Invoke(
                this,
                new NotifyCollectionChangedEventArgs(action, item));
        }
    }

}
