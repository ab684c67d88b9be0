using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// Represents an file provided with the default variation of a <see cref="ComponentBase"/> that
    /// may need to be copied into the project.
    /// </summary>
    public sealed class ComponentFile
         : IPropertyContainer, IObservableCollection
    {
        /// <summary>
        /// The <see cref="ComponentBase"/> that owns this file.
        /// </summary>
        private readonly ComponentBase _component;

        /// <summary>
        /// Dictionary of all properties contained within the component file.
        /// </summary>
        private readonly Dictionary<string, IProperty> _properties = new Dictionary<string, IProperty>();

        /// <summary>
        /// List of all actions to be performed on the destination file.
        /// </summary>
        private readonly List<FileActionBase> _fileActions = new List<FileActionBase>();

        /// <summary>
        /// The version of the file.
        /// </summary>
        private string _version;

        /// <summary>
        /// The complete path of the source file to be copied if that file in the destination doesn't already exist.
        /// </summary>
        private string _completeSourcePath;

        /// <summary>
        /// The path of the destination file relative to the root folder of the solution.
        /// </summary>
        private string _relativeDestinationPath;

        /// <summary>
        /// Creates a <see cref="ComponentFile"/> instance related to the
        /// given <see cref="ComponentBase"/>.
        /// </summary>
        /// <param name="component"><see cref="_component"/></param>
        /// <param name="componentFileNode">The file node that is being deserialized.</param>
        /// <param name="namespaceManager">The namespace manager for XML handling.</param>
        internal ComponentFile(ComponentBase component, XmlNode componentFileNode, XmlNamespaceManager namespaceManager)
        {
            // The owner has to be set before Deserialize runs, because Deserialize reads
            // Component.DirectoryPath and Component.ComponentXml.
            _component = component;

            Deserialize(componentFileNode, namespaceManager);
        }

        /// <summary>
        /// Deserializes the file node of the XML document.
        /// </summary>
        /// <param name="componentFileNode">The file node to be deserialized.</param>
        /// <param name="namespaceManager">The namespace manager for XML handling.</param>
        private void Deserialize(XmlNode componentFileNode, XmlNamespaceManager namespaceManager)
        {
            // The version, source and destination attributes are required here; if one is missing,
            // indexing it gives null and reading Value throws.
            Version = componentFileNode.Attributes["version"].Value;
            CompleteSourcePath = Path.Combine(Component.DirectoryPath, componentFileNode.Attributes["source"].Value);
            RelativeDestinationPath = componentFileNode.Attributes["destination"].Value;

            // Deserialize properties
            XmlNode fileProperties = componentFileNode.SelectSingleNode(string.Format("./{0}:properties", Component.ComponentXml.Prefix), namespaceManager);
            if ((fileProperties != null) && fileProperties.HasChildNodes)
            {
                // Every child is cast to XmlElement, so a comment or text node among the
                // properties makes the loop throw.
                foreach (XmlElement propertyElement in fileProperties.ChildNodes)
                {
                    AddFileProperty(propertyElement, namespaceManager);
                }
            }

            // A missing or empty actions node just leaves the file with no actions.
            XmlNode fileActions = componentFileNode.SelectSingleNode("./temp:actions", namespaceManager);
            if ((fileActions != null) && fileActions.HasChildNodes)
            {
                // As with properties, a non-element child here makes the cast fail.
                foreach (XmlElement actionElement in fileActions.ChildNodes)
                {
                    AddFileAction(actionElement, namespaceManager);
                }
            }
        }

        /// <summary>
        /// Adds a <see cref="IProperty"/> for a file to operate on.
        /// </summary>
        /// <param name="propertyElement">The property element that is being deserialized.</param>
        /// <param name="namespaceManager">The namespace manager for XML handling.</param>
        private void AddFileProperty(XmlElement propertyElement, XmlNamespaceManager namespaceManager)
        {
            AddProperty(ComponentPropertyBase.Create(Component, this, propertyElement, namespaceManager));
        }

        /// <summary>
        /// Adds a <see cref="FileActionBase"/> for the file to perform.
        /// </summary>
        /// <param name="actionElement">The action element that is being deserialized.</param>
        /// <param name="namespaceManager">The namespace manager for XML handling.</param>
        private void AddFileAction(XmlElement actionElement, XmlNamespaceManager namespaceManager)
        {
            // Actions are kept in document order, which FileActions also exposes.
            _fileActions.Add(FileActionBase.Create(this, actionElement, namespaceManager));
        }

        /// <summary>
        /// Gets a specific <see cref="IProperty"/> by name.
        /// </summary>
        /// <param name="propertyName">The name of the property to look up.</param>
        /// <returns>The <see cref="IProperty"/> if one exists.</returns>
        public IProperty GetProperty(string propertyName)
        {
            // An unknown name throws KeyNotFoundException rather than returning null.
            return _properties[propertyName];
        }

        /// <summary>
        /// Gets access to all properties in the <see cref="ComponentFile"/>.
        /// </summary>
        public ICollection<IProperty> Properties
        {
            get
            {
                return _properties.Values;
            }
        }

        /// <summary>
        /// Helper method that adds a specific <see cref="IProperty"/> to the
        /// <see cref="ComponentFile"/>.
        /// </summary>
        /// <param name="property">The <see cref="IProperty"/> that should be added.</param>
        private void AddProperty(IProperty property)
        {
            // The handler is hooked before the property is added. If the name is a duplicate, Add
            // throws, but the handler stays attached to that rejected property.
            property.PropertyChanged += property_PropertyChanged;
            // Property names must be unique within one file; a second property with the same name
            // throws ArgumentException.
            _properties.Add(property.Name, property);
        }

        /// <summary>
        /// Raised when an item in the collection has changed.
        /// </summary>
        public event EventHandler<ItemChangedEventArgs> ItemChanged;

        /// <summary>
        /// Raised when and item in the collection has changed.
        /// </summary>
        /// <param name="e">Information about the event.</param>
        private void OnItemChanged(ItemChangedEventArgs e)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="ItemChanged"/> event.
        /// </summary>
        private void property_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The changed property itself, taken from sender, becomes the event's item, and the
            // property name in e is not passed on.
            OnItemChanged(new ItemChangedEventArgs(sender));
        }

        /// <summary>
        /// The <see cref="ComponentBase"/> that this properties file belongs to.
        /// </summary>
        public ComponentBase Component
        {
            get
            {
                return _component;
            }
        }

        /// <summary>
        /// The version of this properties file.
        /// </summary>
        public string Version
        {
            get
            {
                return _version;
            }
            private set
            {
                _version = value;
            }
        }

        /// <summary>
        /// The complete path to the source properties file that should be copied to the destination properties file if it does not already exist.
        /// This path is complete in the sense that the <see cref="ComponentBase.DirectoryPath"/> has been joined to the relative path.
        /// </summary>
        public string CompleteSourcePath
        {
            get
            {
                return _completeSourcePath;
            }
            private set
            {
                _completeSourcePath = value;
            }
        }

        /// <summary>
        /// The path to the destination file relative to the root directory of the solution.
        /// </summary>
        public string RelativeDestinationPath
        {
            get
            {
                return _relativeDestinationPath;
            }
            private set
            {
                _relativeDestinationPath = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="ReadOnlyCollection{T}"/> of all contained <see cref="FileActionBase"/>.
        /// </summary>
        public ReadOnlyCollection<FileActionBase> FileActions
        {
            get
            {
                // Callers get a read-only view of the live list, so they cannot add or remove
                // actions.
                return _fileActions.AsReadOnly();
            }
        }
    }
}
