using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Galmevan.BeeKit.CodeBaseAdaptation.Interfaces
{
    /// <summary>
    /// Holds the properties of a component, e.g. the settings of one of its files.
    /// </summary>
    public interface IPropertyContainer
    {
        /// <summary>
        /// Gets a property by name.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The property.</returns>
        IProperty GetProperty(string propertyName);

        /// <summary>
        /// Gets all properties of the container.
        /// </summary>
        ICollection<IProperty> Properties { get; }

        /// <summary>
        /// Gets the component owning the container.
        /// </summary>
        ComponentBase Component { get; }

        /// <summary>
        /// Gets the version of the container.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Gets the complete path of the source file.
        /// </summary>
        string CompleteSourcePath { get; }

        /// <summary>
        /// Gets the destination path relative to the project directory.
        /// </summary>
        string RelativeDestinationPath { get; }

        /// <summary>
        /// Gets the actions performed on the destination file.
        /// </summary>
        ReadOnlyCollection<FileActionBase> FileActions { get; }
    }
}
