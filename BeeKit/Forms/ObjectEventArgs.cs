using System;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Represents an event-arg that has an object stored
    /// </summary>
    /// <typeparam name="TObject">the type of the referenced object</typeparam>
    internal class ObjectEventArgs<TObject> : EventArgs
    {
        #region Variables

        /// <summary>
        /// This holds the object given at construction and never changes it.
        /// </summary>
        private readonly TObject _value;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public ObjectEventArgs (TObject value)
        {
            // Null is accepted, so handlers should check Value before using it.
            _value = value;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the referenced object
        /// </summary>
        public TObject Value
        {
            get
            {
                return _value;
            }
        }

        #endregion
    }
}
