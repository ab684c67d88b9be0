using System;

namespace Galmevan.BeeKit.CodeBaseAdaptation.Interfaces
{
    /// <summary>
    /// A collection that tells when one of its items has changed.
    /// </summary>
    public interface IObservableCollection
    {
        /// <summary>
        /// Raised when an item in the collection has changed.
        /// </summary>
        event EventHandler<ItemChangedEventArgs> ItemChanged;
    }
}
