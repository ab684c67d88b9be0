using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Schema;

using Galmevan.BeeKit.Helpers.Xml;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.CodeBaseAdaptation.Properties;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// A software component: either a definition read from a component definition file of the
    /// code base, or a component of a project, whose XML is a copy of its definition's XML holding
    /// the project's property values.
    /// </summary>
    /// <remarks>
    /// The component element must carry a namespace prefix (e.g. c:component), because its files
    /// look up their properties through it. A component whose element has container="true" is a
    /// <see cref="ContainerComponent"/>.
    /// </remarks>
    public abstract class ComponentBase
        : IDisposable
    {
        /// <summary>
        /// The code base the component comes from.
        /// </summary>
        private readonly CodeBase _codeBase;

        /// <summary>
        /// The directory the component's source paths are relative to: the directory of the
        /// definition file.
        /// </summary>
        private readonly string _directoryPath;

        /// <summary>
        /// The definition a project's component was made from; null for a definition.
        /// </summary>
        private readonly ComponentBase _definition;

        /// <summary>
        /// The component element.
        /// </summary>
        private readonly XmlElement _componentXml;

        /// <summary>
        /// The container holding the component in a project; null for a definition.
        /// </summary>
        private readonly IComponentContainer _container;

        /// <summary>
        /// The id and variation of the component.
        /// </summary>
        private readonly ComponentBaseKey _key;

        /// <summary>
        /// The files of the component.
        /// </summary>
        private readonly List<ComponentFile> _files = new List<ComponentFile>();

        /// <summary>
        /// Creates a <see cref="ComponentBase"/> instance and reads its files.
        /// </summary>
        /// <param name="codeBase"><see cref="CodeBase"/></param>
        /// <param name="directoryPath"><see cref="DirectoryPath"/></param>
        /// <param name="definition">The definition of a project's component; null for a definition.</param>
        /// <param name="componentXml"><see cref="ComponentXml"/></param>
        /// <param name="namespaceManager">The namespace manager of the component's document.</param>
        /// <param name="container"><see cref="Container"/></param>
        protected ComponentBase(CodeBase codeBase, string directoryPath, ComponentBase definition,
            XmlElement componentXml, XmlNamespaceManager namespaceManager, IComponentContainer container)
        {
            _codeBase = codeBase;
            _directoryPath = directoryPath;
            _definition = definition;
            _componentXml = componentXml;
            _container = container;
            _key = new ComponentBaseKey(componentXml.GetAttribute("id"), componentXml.GetAttribute("variation"));

            foreach (XmlNode fileNode in componentXml.SelectNodes(string.Format("./{0}:files/{0}:file", componentXml.Prefix), namespaceManager))
            {
                ComponentFile file = new ComponentFile(this, fileNode, namespaceManager);
                file.ItemChanged += file_ItemChanged;
                _files.Add(file);
            }
        }

        /// <summary>
        /// Reads a component definition file of the code base, checked against the code base's
        /// schema.
        /// </summary>
        /// <param name="codeBase">The code base.</param>
        /// <param name="definitionFilename">The full path of the definition file.</param>
        /// <returns>The component definition.</returns>
        public static ComponentBase CreateComponent(CodeBase codeBase, string definitionFilename)
        {
            XmlLoader loader = new XmlLoader();
            XmlDocument document = loader.LoadDocument(definitionFilename, codeBase.Validator.SchemaSet);
            if (!loader.IsValid)
            {
                throw new XmlSchemaException(string.Format(Resources.ExceptionComponentSchemaViolation,
                    definitionFilename, string.Join(Environment.NewLine, loader.Errors)));
            }

            return Create(codeBase, Path.GetDirectoryName(definitionFilename), null, document.DocumentElement,
                XmlHelper.CreateNamespaceManager(document), null);
        }

        /// <summary>
        /// Builds a project's component from its element, finding its definition in the code base
        /// by id and variation.
        /// </summary>
        /// <param name="codeBase">The code base of the project.</param>
        /// <param name="componentXml">The component element in the solution.</param>
        /// <param name="namespaceManager">The namespace manager of the solution.</param>
        /// <param name="container">The project or container component holding it.</param>
        /// <returns>The component.</returns>
        internal static ComponentBase Load(CodeBase codeBase, XmlElement componentXml,
            XmlNamespaceManager namespaceManager, IComponentContainer container)
        {
            ComponentBase definition = codeBase.GetComponent(
                new ComponentBaseKey(componentXml.GetAttribute("id"), componentXml.GetAttribute("variation")));
            return Create(codeBase, definition.DirectoryPath, definition, componentXml, namespaceManager, container);
        }

        private static ComponentBase Create(CodeBase codeBase, string directoryPath, ComponentBase definition,
            XmlElement componentXml, XmlNamespaceManager namespaceManager, IComponentContainer container)
        {
            if (XmlHelper.ParseBoolean(componentXml.GetAttribute("container")))
            {
                return new ContainerComponent(codeBase, directoryPath, definition, componentXml, namespaceManager, container);
            }
            return new Component(codeBase, directoryPath, definition, componentXml, namespaceManager, container);
        }

        /// <summary>
        /// Adds to a project or container component a copy of a component definition.
        /// </summary>
        /// <param name="container">The project or container component.</param>
        /// <param name="containerXml">Its element; the copy goes into its components element.</param>
        /// <param name="components">Its list of components.</param>
        /// <param name="definition">The component definition.</param>
        /// <returns>The added component.</returns>
        internal static ComponentBase AddChildComponent(IComponentContainer container, XmlElement containerXml,
            List<ComponentBase> components, ComponentBase definition)
        {
            XmlDocument document = containerXml.OwnerDocument;
            XmlElement componentsElement = null;
            foreach (XmlNode node in containerXml.ChildNodes)
            {
                if (node.LocalName == "components")
                {
                    componentsElement = (XmlElement)node;
                }
            }
            if (componentsElement == null)
            {
                componentsElement = (XmlElement)containerXml.AppendChild(
                    document.CreateElement("components", containerXml.NamespaceURI));
            }

            XmlElement componentXml = XmlHelper.ImportElement(document, definition.ComponentXml);
            // The definition file's namespace declarations are declared on the solution's root.
            for (int i = componentXml.Attributes.Count - 1; i >= 0; i--)
            {
                if (componentXml.Attributes[i].NamespaceURI == "http://www.w3.org/2000/xmlns/")
                {
                    componentXml.Attributes.RemoveAt(i);
                }
            }
            componentsElement.AppendChild(componentXml);

            ComponentBase component = Load(definition.CodeBase, componentXml, XmlHelper.CreateNamespaceManager(document), container);
            components.Add(component);
            component.NotifyChanged(true);
            return component;
        }

        /// <summary>
        /// Removes a component from a project or container component and disposes of it.
        /// </summary>
        /// <param name="components">The list of components of the project or container.</param>
        /// <param name="component">The component to remove.</param>
        /// <returns>True when the component was in the list.</returns>
        internal static bool RemoveChildComponent(List<ComponentBase> components, ComponentBase component)
        {
            if (!components.Remove(component))
            {
                return false;
            }

            component.ComponentXml.ParentNode.RemoveChild(component.ComponentXml);
            component.NotifyChanged(true);
            component.Dispose();
            return true;
        }

        /// <summary>
        /// Tells the project holding the component that it changed.
        /// </summary>
        /// <param name="componentsChanged">True when a component was added or removed.</param>
        internal void NotifyChanged(bool componentsChanged)
        {
            IComponentContainer container = Container;
            while (container is ComponentBase)
            {
                container = ((ComponentBase)container).Container;
            }

            IComponentChangedCallback callback = container as IComponentChangedCallback;
            if (callback != null)
            {
                callback.ComponentChanged(componentsChanged);
            }
        }

        private void file_ItemChanged(object sender, ItemChangedEventArgs e)
        {
            NotifyChanged(false);
        }

        /// <summary>
        /// Stops listening to the component's files.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (ComponentFile file in _files)
            {
                file.ItemChanged -= file_ItemChanged;
            }
        }

        #region Properties

        /// <summary>
        /// Gets the code base the component comes from.
        /// </summary>
        public CodeBase CodeBase
        {
            get
            {
                return _codeBase;
            }
        }

        /// <summary>
        /// Gets the directory the component's source paths are relative to.
        /// </summary>
        public string DirectoryPath
        {
            get
            {
                return _directoryPath;
            }
        }

        /// <summary>
        /// Gets the definition a project's component was made from; null for a definition.
        /// </summary>
        internal ComponentBase Definition
        {
            get
            {
                return _definition;
            }
        }

        /// <summary>
        /// Gets the component element.
        /// </summary>
        public XmlElement ComponentXml
        {
            get
            {
                return _componentXml;
            }
        }

        /// <summary>
        /// Gets the container holding the component in a project: the project or a container
        /// component; null for a definition.
        /// </summary>
        public IComponentContainer Container
        {
            get
            {
                return _container;
            }
        }

        /// <summary>
        /// Gets the id and variation of the component.
        /// </summary>
        public ComponentBaseKey Key
        {
            get
            {
                return _key;
            }
        }

        /// <summary>
        /// Gets the name shown to the user.
        /// </summary>
        public string Name
        {
            get
            {
                return _componentXml.GetAttribute("name");
            }
        }

        /// <summary>
        /// Gets the files of the component.
        /// </summary>
        public ReadOnlyCollection<ComponentFile> Files
        {
            get
            {
                return _files.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the properties of all files of the component.
        /// </summary>
        public IEnumerable<IProperty> Properties
        {
            get
            {
                List<IProperty> properties = new List<IProperty>();
                foreach (ComponentFile file in _files)
                {
                    properties.AddRange(file.Properties);
                }
                return properties;
            }
        }
        #endregion
    }
}
