using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Xml;
using System.Xml.Schema;

using Galmevan.BeeKit.Helpers.Xml;
using Galmevan.BeeKit.CodeBaseAdaption;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.CodeBaseAdaptation.Properties;
using Galmevan.BeeKit.Validation;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.Utilities.Reflection;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// Represents the main entry point to the CodeBase, the one true wrapper around its
    /// functionality and properties.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is the main control class that interacts with most other elements of the code base.")]
    public sealed class CodeBase
    {
        /// <summary>File filter for building the list of all Demo solutions.</summary>
        private const string SolutionDemoFilter = "*.bksln";
        /// <summary>File filter for building the list of all Template solutions.</summary>
        private const string TemplateFilter = "*.bksln";

        /// <summary>
        /// Set to true after the set of components and possible child components
        /// have been loaded. This variable therefore should never be reset to false
        /// once it is set to true for the first time.
        /// </summary>
        private bool _areComponentsLoaded;

        /// <summary>
        /// The XmlDocument representing the CodeBase.xml file.
        /// </summary>
        private readonly XmlDocument _codeBaseXml;

        /// <summary>
        /// The validation handler for the CodeBase.xml file for this specific process session.
        /// </summary>
        private readonly ValidationHandler _validator;

        /// <summary>
        /// A dictionary of all of the components in the CodeBase.
        /// The ComponentBaseKey is the main key and the ComponentBase
        /// is the variation for the key.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2000:DisposeObjectsBeforeLosingScope", Justification="All components contained in the dictionary are appropriately disposed of")]
        private readonly Dictionary<ComponentBaseKey, ComponentBase> _componentDictionary = new Dictionary<ComponentBaseKey, ComponentBase>();

        /// <summary>
        /// Collection of all regular expressions.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "All components contained in the dictionary are appropriately disposed of")]
        private readonly Dictionary<string, RegularExpressionEntry> _regularExpressions = new Dictionary<string, RegularExpressionEntry>();

        /// <summary>
        /// A list of all of the solution demo files contained in the CodeBase's Demos folder.
        /// </summary>
        private readonly List<string> _solutionDemoFiles = new List<string>();

        /// <summary>
        /// A list of all of the template files contained in the CodeBase's Templates folder.
        /// </summary>
        private readonly List<string> _templateFiles = new List<string>();

        #region from CodeBase.xml
        /// <summary>
        /// Identifies a unique version of the CodeBase.
        /// </summary>       
        private GalmevanVersion _uniqueId;

        /// <summary>
        /// The description of the CodeBase.
        /// </summary>
        private string _description;

        /// <summary>
        /// The formatted text to be displayed in a successful New Solution Dialog.
        /// </summary>
        private string _gettingStartedText;

        /// <summary>
        /// The Url to use for the online help. This Url may need to be appended with a '#' along
        /// with another Url to access a specific topic within the help.
        /// </summary>
        private string _onlineHelpUrl;

        /// <summary>
        /// The required version of the builder for this CodeBase.
        /// </summary>
        private Version _requiredBuilderVersion;

        /// <summary>
        /// Holds the top level container of possible child components.
        /// </summary>
        private readonly PossibleChildComponentsContainer _possibleChildComponentsContainer;
        #endregion

        /// <summary>
        /// The full path of the empty project template file.
        /// </summary>
        private readonly string _emptyProjectTemplateFilename;

        /// <summary>
        /// The full path of the solution template.
        /// </summary>
        private readonly string _solutionTemplateFilename;

        /// <summary>
        /// The path of the directory holding the CodeBase.xml file.
        /// </summary>
        private readonly string _directoryPath;

        /// <summary>
        /// The path of the CodeBase.xml file this object represents.
        /// </summary>
        private readonly string _fullFilename;

        /// <summary>
        /// Building a CodeBase performs the necessary validation and setup of the CodeBase for
        /// later use.
        /// </summary>
        /// <param name="codeBasePath">The containing path of the CodeBase.xml file this
        /// CodeBase should represent.</param>
        public CodeBase(string codeBasePath)
        {
            // The directory is checked first so a missing code base gives a clear error instead of
            // a failure further down.
            if (!System.IO.Directory.Exists(codeBasePath))
            {
                string message = String.Format(Resources.ExceptionCodeBaseVersionDirectoryNotFound, codeBasePath);
                throw new System.IO.DirectoryNotFoundException(message);
            }

            _directoryPath = codeBasePath;
            // The description file name is fixed: it is always "CodeBase.xml" in the given
            // directory.
            _fullFilename = System.IO.Path.Combine(DirectoryPath, "CodeBase.xml");

            _validator = new ValidationHandler(DirectoryPath, "CodeBase.xsd");
            // Schema validation happens here, so by the time Deserialize runs the document already
            // matches CodeBase.xsd.
            _codeBaseXml = LoadCodeBaseXml(FullFilename, _validator.SchemaSet);


            // The Demos and Templates directories are both required; if either is missing,
            // construction fails even when it would be empty.
            string demoDirectory = System.IO.Path.Combine(DirectoryPath, "Demos");
            if (!System.IO.Directory.Exists(demoDirectory))
            {
                string message = String.Format(Resources.ExceptionCodeBaseDemosDirectoryNotFound, demoDirectory);
                throw new System.IO.DirectoryNotFoundException(message);
            }

            // Only the top-level directory is searched, so solutions in subfolders are not listed.
            foreach (string demoSolutionFile in System.IO.Directory.GetFiles(demoDirectory, SolutionDemoFilter, System.IO.SearchOption.TopDirectoryOnly))
            {
                _solutionDemoFiles.Add(demoSolutionFile);
            }

            string templateDirectory = System.IO.Path.Combine(DirectoryPath, "Templates");
            if (!System.IO.Directory.Exists(templateDirectory))
            {
                string message = String.Format(Resources.ExceptionCodeBaseTemplatesDirectoryNotFound, templateDirectory);
                throw new System.IO.DirectoryNotFoundException(message);
            }

            // This uses the same filter as the demos, so any .bksln file counts as a template.
            foreach (string templateSolutionFile in System.IO.Directory.GetFiles(templateDirectory, TemplateFilter, System.IO.SearchOption.TopDirectoryOnly))
            {
                _templateFiles.Add(templateSolutionFile);
            }
            // These paths are built without checking that the files exist.
            _emptyProjectTemplateFilename = System.IO.Path.Combine(templateDirectory, "PrjEmpty.prjtemp");
            _solutionTemplateFilename = System.IO.Path.Combine(templateDirectory, "Solution.slntemp");

            // The container is created before Deserialize. The components themselves are filled in
            // later by LoadComponents, not by the constructor.
            _possibleChildComponentsContainer = new PossibleChildComponentsContainer(this);
            Deserialize();
        }

        /// <summary>
        /// Loads the CodeBase.xml file, represented by the <paramref name="codeBaseFile"/>, deserializing
        /// it into an XmlDocument object.
        /// </summary>
        /// <param name="codeBaseFile">The location of the CodeBase.xml file this CodeBase should represent.</param>
        /// <param name="schemaCache">The set of schemas against which the CodeBase.xml document will be validated.</param>
        /// <returns>The validated CodeBase.xml as an XmlDocument.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", Justification = "The exception(s) thrown indicates any error and the bool return value is redundant.")]
        private static XmlDocument LoadCodeBaseXml(string codeBaseFile, XmlSchemaSet schemaCache)
        {
            if (!System.IO.File.Exists(codeBaseFile))
            {
                string message = String.Format(Resources.ExceptionCodeBaseMissingDescriptionFile, codeBaseFile);
                throw new System.IO.FileNotFoundException(message, codeBaseFile);
            }

            XmlLoader loader = new XmlLoader();
            XmlDocument codeBaseXmlDocument = loader.LoadDocument(codeBaseFile, schemaCache);
            // The document may load and still be marked invalid; this check turns validation
            // problems into an exception.
            if (!loader.IsValid)
            {
                string message = String.Format(Resources.ExceptionCodeBaseSchemaViolation, codeBaseFile);
                throw new XmlSchemaException(message);
            }

            return codeBaseXmlDocument;
        }

        /// <summary>
        /// Deserializes the the CodeBase.xml file in this CodeBase version.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "The exception is re-thrown as a CodeBaseDeserializationException that can then be more easily ignored to allow the reporting of more descriptive error messages.")]
        private void Deserialize()
        {
            try
            {
                XmlNamespaceManager namespaceManager = XmlHelper.CreateNamespaceManager(_codeBaseXml);
                XmlNode codeBaseNode = _codeBaseXml.DocumentElement;

                // CodeBase Element
                XmlNode element = null;

                element = codeBaseNode.SelectSingleNode("./ns:release", namespaceManager);
                // The release element is required; if it is missing, element is null and the
                // NullReferenceException gets wrapped as a deserialization error.
                Version = new GalmevanVersion(element.Attributes["version"].Value);
                RequiredBuilderVersion = new Version(element.Attributes["requiredBuilderVersion"].Value);

                // Check the required version here.
                if (RequiredBuilderVersion > AssemblyAttributeAccessor.AssemblyVersion)
                {
                    string message = string.Format(Thread.CurrentThread.CurrentCulture, Resources.ExceptionRequiredBuilderVersion, Version.VersionString, RequiredBuilderVersion.ToString());
                    throw new RequiredBuilderVersionException(message, Version, RequiredBuilderVersion);
                }

                element = codeBaseNode.SelectSingleNode("./ns:description", namespaceManager);
                Description = element.InnerXml;

                element = codeBaseNode.SelectSingleNode("./ns:onlineHelpUrl", namespaceManager);
                OnlineHelpUrl = element.InnerText;

                element = codeBaseNode.SelectSingleNode("./ns:gettingStartedText", namespaceManager);
                GettingStartedText = element.InnerXml;

                // Library entry names must be unique; a duplicate name throws, and the error is
                // wrapped below.
                foreach (XmlNode expressionNode in codeBaseNode.SelectNodes("./ns:regExLibrary/ns:regEx", namespaceManager))
                {
                    AddRegularExpression((XmlElement)expressionNode);
                }
            }
            catch (RequiredBuilderVersionException re)
            {
                // Rethrowing with "throw re" resets the exception's stack trace to this point.
                throw re;
            }
            catch (Exception e)
            {
                throw new CodeBaseDeserializationException(Resources.ExceptionCodeBaseDeserialization, e);
            }
        }

        /// <summary>
        /// Adds a regular expression entry to the code base's list of expressions.
        /// </summary>
        /// <param name="expressionElement">The element representing the expression.</param>
        private void AddRegularExpression(XmlElement expressionElement)
        {
            RegularExpressionEntry regEx = new RegularExpressionEntry(expressionElement);
            _regularExpressions.Add(regEx.Name, regEx);
        }

        /// <summary>
        /// Loads all components in the versions codeBase. Handles the placement of the
        /// first component.
        /// </summary>
        internal void LoadComponents()
        {
            XmlNamespaceManager namespaceManager = XmlHelper.CreateNamespaceManager(_codeBaseXml);
            XmlNode codeBaseNode = _codeBaseXml.DocumentElement;

            // Both collections are cleared first, so LoadComponents can be called again without
            // creating duplicates.
            _possibleChildComponentsContainer.ClearComponents();
            _componentDictionary.Clear();

            AddComponentsRecursively(PossibleChildComponentsContainer, codeBaseNode, namespaceManager);

            AreComponentsLoaded = true;
            // Schemas are compiled only after all components are loaded.
            _validator.CompileSchemas();
        }

        /// <summary>
        /// Recursively adds all possible components to the container as instances
        /// of <see cref="ComponentBase"/>.
        /// </summary>
        /// <param name="container">The container holding all the possible components.</param>
        /// <param name="xmlNode">The node whose component entries are added.</param>
        /// <param name="namespaceManager">The namespace manager.</param>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        private void AddComponentsRecursively(IPossibleChildComponentsContainer container,
            XmlNode xmlNode, XmlNamespaceManager namespaceManager)
        {
            // Each component element is searched relative to its parent, so nesting in the XML is
            // mirrored in the container tree.
            foreach (XmlNode node in xmlNode.SelectNodes("./ns:components/ns:component", namespaceManager))
            {
                string definitionFilename = BuildComponentFilename(node.Attributes["definition"].Value);

                // Every entry is added to the container, including duplicates, but the dictionary
                // keeps only the first entry for each key.
                ComponentBase componentBase = ComponentBase.CreateComponent(this, definitionFilename);
                container.AddPossibleChildComponent(componentBase);

                // This is false for duplicate entries in the CodeBase.xml
                // If the dictionary already contains the key the second value will be ignored.
                // This means that the variation coming later in the CodeBase.xml will be treated
                // as though it was the same variation of the first. You can never have the same
                // variation entered twice.
                if (!_componentDictionary.ContainsKey(componentBase.Key))
                {
                    _componentDictionary.Add(componentBase.Key, componentBase);
                }

                // Recursion goes only into components that can hold children; it searches beneath
                // the same XML node.
                if (componentBase is IPossibleChildComponentsContainer)
                {
                    AddComponentsRecursively((IPossibleChildComponentsContainer)componentBase, node, namespaceManager);
                }
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.IO.Directory")]
        private string BuildComponentFilename(string relativeFilename)
        {
            // GetFullPath normalizes paths. For example, "C:\cb" and "..\x\c.xml" give
            // "C:\x\c.xml".
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(DirectoryPath, relativeFilename));
        }

        #region Properties

        /// <summary>
        /// Determines whether or not the components have already been loaded for this
        /// instance of the CodeBase. Once set to true it should never be set to false
        /// again.
        /// </summary>
        public bool AreComponentsLoaded
        {
            get
            {
                return _areComponentsLoaded;
            }
            private set
            {
                _areComponentsLoaded = value;
            }
        }

        /// <summary>
        /// The XmlDocument representing the CodeBase.xml for this CodeBase instance.
        /// </summary>
        public XmlDocument CodeBaseXml
        {
            get
            {
                return _codeBaseXml;
            }
        }

        /// <summary>
        /// The validation handler for this version's CodeBase.xml file.
        /// </summary>
        public ValidationHandler Validator
        {
            get
            {
                return _validator;
            }
        }

        /// <summary>
        /// The directory path of the versions CodeBase.xml file.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Version")]
        public string DirectoryPath
        {
            get
            {
                return _directoryPath;
            }
        }

        /// <summary>
        /// The complete filename of the CodeBase.xml file represented by this instance.
        /// </summary>
        public string FullFilename
        {
            get
            {
                return _fullFilename;
            }
        }
        #endregion

        #region Released Version Release
        /// <summary>
        /// Identifies the version of the CodeBase and thus indentifies its specific
        /// CodeBase.xml file.
        /// </summary>
        public GalmevanVersion Version
        {
            get
            {
                return _uniqueId;
            }
            private set
            {
                _uniqueId = value;
            }
        }

        /// <summary>
        /// The description of the version.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            private set
            {
                _description = value;
            }
        }

        /// <summary>
        /// A string representing what the get started region should look like if a new solution
        /// based on this CodeBase is successfully created.
        /// </summary>
        public string GettingStartedText
        {
            get
            {
                return _gettingStartedText;
            }
            private set
            {
                _gettingStartedText = value;
            }
        }

        /// <summary>
        /// The Url for the online help.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "CodeBase class is sealed. This is not a problem.")]
        public string OnlineHelpUrl
        {
            get
            {
                return _onlineHelpUrl;
            }
            private set
            {
                _onlineHelpUrl = value;
            }
        }

        /// <summary>
        /// The required version of the Builder to run this version of the CodeBase.
        /// </summary>
        public Version RequiredBuilderVersion
        {
            get
            {
                return _requiredBuilderVersion;
            }
            private set
            {
                _requiredBuilderVersion = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets the container of all of the possible child components.
        /// </summary>
        public IPossibleChildComponentsContainer PossibleChildComponentsContainer
        {
            get
            {
                return _possibleChildComponentsContainer;
            }
        }

        /// <summary>
        /// Gets the <see cref="ComponentBase"/> from the dictionary of all components.
        /// </summary>
        /// <param name="componentKey">The <see cref="ComponentBaseKey"/> to look up.</param>
        /// <returns>The corresponding <see cref="ComponentBase"/> if one exists.</returns>
        /// <exception cref="KeyNotFoundException">If the key is not found this exception is thrown. The exception inner
        /// message contains details as to what key was being searched for.</exception>
        public ComponentBase GetComponent(ComponentBaseKey componentKey)
        {
            try
            {
                // The caught exception is wrapped so the failing key appears in the message; the
                // original exception is not kept as the inner exception.
                return _componentDictionary[componentKey];
            }
            catch (KeyNotFoundException e)
            {
                throw new KeyNotFoundException(string.Format("{0}\nKey: {1}", e.Message, componentKey.ToString()));
            }
        }

        /// <summary>
        /// Returns the dictionary of all components contained in the CodeBase for the caller
        /// to enumerate through. Currently you cannot modify this dictionary. That means that
        /// once the component is created it is guaranteed to remain in the dictionary until the
        /// CodeBase object is destroyed.
        /// </summary>
        public ICollection<ComponentBase> ComponentDictionary
        {
            get
            {
                // Values gives a live, read-only view, so a later call to LoadComponents changes
                // what earlier holders see.
                return _componentDictionary.Values;
            }
        }

        /// <summary>
        /// Gets a specific <see cref="RegularExpressionEntry"/>.
        /// </summary>
        /// <param name="expressionName">The name of the expression to retrieve.</param>
        /// <returns>The <see cref="RegularExpressionEntry"/> with the given name.</returns>
        public RegularExpressionEntry GetRegularExpressionEntry(string expressionName)
        {
            // An unknown name throws KeyNotFoundException.
            return _regularExpressions[expressionName];
        }

        /// <summary>
        /// Gets access to all regular expressions in the code base.
        /// </summary>
        public ICollection<RegularExpressionEntry> RegularExpressions
        {
            get
            {
                return _regularExpressions.Values;
            }
        }

        /// <summary>
        /// Gets a list of all the files in the CodeBase Demo folder.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification="You can perform a copy of an IList")]
        public ReadOnlyCollection<string> SolutionDemoFiles
        {
            get
            {
                return _solutionDemoFiles.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the empty project template file name.
        /// </summary>
        public string EmptyProjectTemplateFilename
        {
            get
            {
                return _emptyProjectTemplateFilename;
            }
        }

        /// <summary>
        /// Gets the solution template file name.
        /// </summary>
        public string SolutionTemplateFilename
        {
            get
            {
                return _solutionTemplateFilename;
            }
        }

        /// <summary>
        /// Gets a list of all the files in the CodeBase Templates folder.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "You can perform a copy of an IList")]
        public ReadOnlyCollection<string> TemplateFiles
        {
            get
            {
                return _templateFiles.AsReadOnly();
            }
        }

        /// <summary>
        /// It checks if create or upgrade operation of the code base is valid
        /// </summary>
        public bool Verify()
        {
            NewUpgradeDialog newDialog = new NewUpgradeDialog();

            return newDialog.Verify(this);       
        }

        /// <summary>
        /// Thrown when requested version of builder is newer than
        /// its version.
        /// </summary>
        public sealed class RequiredBuilderVersionException : BaseApplicationException
        {
            private GalmevanVersion _codebaseVersion;
            private Version _builderVersion;

            public GalmevanVersion CodebaseVersion
            {
                get { return _codebaseVersion; }
            }

            public Version BuilderVersion
            {
                get { return _builderVersion; }
            }

            public RequiredBuilderVersionException(string message, GalmevanVersion codebaseVersion, Version builderVersion)
                : base(message)
            {
                _codebaseVersion = codebaseVersion;
                _builderVersion = builderVersion;
            }
        }

        /// <summary>
        /// Thrown when deserializing the CodeBase.xml for the CodeBase
        /// fails.
        /// </summary>
        public sealed class CodeBaseDeserializationException : BaseApplicationException
        {
            /// <summary>
            /// Creates a <see cref="CodeBaseDeserializationException"/> instance.
            /// </summary>
            public CodeBaseDeserializationException()
            {
            }

            /// <summary>
            /// Creates a <see cref="CodeBaseDeserializationException"/> instance.
            /// </summary>
            public CodeBaseDeserializationException(string message)
                : base(message)
            {
            }

            /// <summary>
            /// Creates a <see cref="CodeBaseDeserializationException"/> instance.
            /// </summary>
            public CodeBaseDeserializationException(string message, Exception inner)
                : base(message, inner)
            {
            }
        }

    }
}
