using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;

using Galmevan.BeeKit.Helpers.Xml;
using Galmevan.BeeKit.Business.Properties;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Validation;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// A project of a solution: one element under the solution's projects element, with the
    /// attributes name and the optional description and wizard, and a components element holding
    /// copies of component definitions with the project's property values.
    /// </summary>
    public sealed class BeeBuilderProject : IComponentContainer, IComponentChangedCallback, IDisposable
    {
        #region Events
        public event System.EventHandler NameChanged;

        public event System.EventHandler ComponentsChanged;

        public event System.EventHandler<EventArgs> Validating;

        public event System.EventHandler<ValidatedEventArgs> Validated;
        #endregion

        private readonly BeeBuilderSolution _solution;
        private readonly XmlElement _projectXml;
        private readonly List<ComponentBase> _components = new List<ComponentBase>();

        /// <summary>
        /// Loads a project from its element in the solution file.
        /// </summary>
        public BeeBuilderProject(BeeBuilderSolution solution, XmlElement projectElement)
        {
            _solution = solution;
            _projectXml = projectElement;

            XmlNamespaceManager nsmgr = XmlHelper.CreateNamespaceManager(projectElement.OwnerDocument);
            foreach (XmlNode node in projectElement.SelectNodes("./ns:components/ns:component", nsmgr))
            {
                _components.Add(ComponentBase.Load(solution.CodeBase, (XmlElement)node, nsmgr, this));
            }
        }

        /// <summary>
        /// Makes a new project of the solution from a copy of a template project, appended to the
        /// solution's projects element.
        /// </summary>
        public BeeBuilderProject(BeeBuilderSolution solution, XmlElement projectsElement, BeeBuilderProject template)
            : this(solution, (XmlElement)projectsElement.AppendChild(
                XmlHelper.ImportElement(projectsElement.OwnerDocument, template.ProjectXml)))
        {
        }

        public void Dispose()
        {
            foreach (ComponentBase component in _components)
            {
                component.Dispose();
            }
        }

        /// <summary>
        /// Validates the project against the code base's schema and rules.
        /// </summary>
        /// <returns>True when the project has no errors.</returns>
        public bool Validate()
        {
            if (Validating != null)
            {
                Validating(this, EventArgs.Empty);
            }

            ReadOnlyCollection<ValidationErrorBaseType> errors = Solution.CodeBase.Validator.Validate(ProjectXml.OwnerDocument, ProjectXml, true);

            if (Validated != null)
            {
                Validated(this, new ValidatedEventArgs(errors));
            }
            return errors.Count == 0;
        }

        #region Properties
        public BeeBuilderSolution Solution
        {
            get { return _solution; }
        }

        public XmlElement ProjectXml
        {
            get { return _projectXml; }
        }

        public string Name
        {
            get { return _projectXml.GetAttribute("name"); }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException(Resources.ExceptionArgumentIsNullOrEmpty, "name");
                }

                if (Name != value)
                {
                    _projectXml.SetAttribute("name", value);
                    ChildChanged();
                    if (NameChanged != null)
                    {
                        NameChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public string Description
        {
            get { return _projectXml.GetAttribute("description"); }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("description");
                }

                if (Description != value)
                {
                    _projectXml.SetAttribute("description", value);
                    ChildChanged();
                }
            }
        }

        /// <summary>
        /// The wizard run on the project when it is added; empty when it has none.
        /// </summary>
        public string WizardName
        {
            get { return _projectXml.GetAttribute("wizard"); }
        }

        /// <summary>
        /// The files of all components of the project by destination path.
        /// </summary>
        public ComponentFileCollection Files
        {
            get
            {
                ComponentFileCollection files = new ComponentFileCollection();
                AddFiles(files, Components);
                return files;
            }
        }

        private static void AddFiles(ComponentFileCollection files, IEnumerable<ComponentBase> components)
        {
            foreach (ComponentBase component in components)
            {
                foreach (ComponentFile file in component.Files)
                {
                    files.Add(file);
                }
                if (component is IComponentContainer)
                {
                    AddFiles(files, ((IComponentContainer)component).Components);
                }
            }
        }
        #endregion

        #region IComponentContainer Members
        public IEnumerable<ComponentBase> Components
        {
            get { return _components.AsReadOnly(); }
        }

        /// <summary>
        /// The top-level component definitions of the solution's code base.
        /// </summary>
        public ReadOnlyCollection<ComponentBase> PossibleChildComponents
        {
            get { return Solution.CodeBase.PossibleChildComponentsContainer.PossibleChildComponents; }
        }

        public ComponentBase AddComponent(ComponentBase possibleChildComponent)
        {
            return ComponentBase.AddChildComponent(this, ProjectXml, _components, possibleChildComponent);
        }

        public bool RemoveComponent(ComponentBase component)
        {
            return ComponentBase.RemoveChildComponent(_components, component);
        }
        #endregion

        #region IComponentChangedCallback Members
        void IComponentChangedCallback.ComponentChanged(bool componentsChanged)
        {
            ChildChanged();
            if (componentsChanged && ComponentsChanged != null)
            {
                ComponentsChanged(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Marks the solution changed.
        /// </summary>
        private void ChildChanged()
        {
            ((IChildChangedCallback)Solution).ChildChanged();
        }

        /// <summary>
        /// The files of a project by destination path; the first file wins where two components
        /// write the same destination.
        /// </summary>
        public sealed class ComponentFileCollection
        {
            private readonly Dictionary<string, ComponentFile> _files = new Dictionary<string, ComponentFile>();

            internal void Add(ComponentFile file)
            {
                if (!_files.ContainsKey(file.RelativeDestinationPath))
                {
                    _files.Add(file.RelativeDestinationPath, file);
                }
            }

            /// <summary>
            /// Gets the file written to a destination path, or null.
            /// </summary>
            public ComponentFile this[string relativeDestinationPath]
            {
                get
                {
                    ComponentFile file;
                    return _files.TryGetValue(relativeDestinationPath, out file) ? file : null;
                }
            }

            public ICollection<ComponentFile> Values
            {
                get { return _files.Values; }
            }
        }
    }
}
