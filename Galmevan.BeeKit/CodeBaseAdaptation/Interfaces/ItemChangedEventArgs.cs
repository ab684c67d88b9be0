using System;

namespace Galmevan.BeeKit.CodeBaseAdaptation.Interfaces
{
    /// <summary>
    /// The event that is generated when a item in a collection changes.
    /// </summary>
    public sealed class ItemChangedEventArgs
        : EventArgs
    {
        /// <summary>
        /// The item that changed for this event.
        /// </summary>
        private readonly object _item;

        /// <summary>
        /// Creates an ItemChangedEventArgs instance with the given item.
        /// </summary>
        /// <param name="item">The object to set the event argument <see cref="Item"/> to.</param>
        public ItemChangedEventArgs(object item)
        {
            // The item may be null; a component file passes in the sender of the change event.
            _item = item;
        }

        /// <summary>
        /// The item that changed in the collection or null if this event was by another event.
        /// </summary>
        public object Item
        {
            get
            {
                return _item;
            }
        }
    }
}
