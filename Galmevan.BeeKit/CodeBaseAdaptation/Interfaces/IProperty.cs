using System.ComponentModel;

namespace Galmevan.BeeKit.CodeBaseAdaptation.Interfaces
{
    /// <summary>
    /// A property of a component, held by a <see cref="IPropertyContainer"/>.
    /// </summary>
    public interface IProperty
        : INotifyPropertyChanged
    {
        /// <summary>
        /// Sets the property back to its default.
        /// </summary>
        void Reset();

        /// <summary>
        /// Gets the component the property belongs to.
        /// </summary>
        ComponentBase Component { get; }

        /// <summary>
        /// Gets the container holding the property.
        /// </summary>
        IPropertyContainer PropertyContainer { get; }

        /// <summary>
        /// Gets the unique name of the property within its container.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the name shown to the user.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the description shown to the user.
        /// </summary>
        string Description { get; }
    }
}
