/*
 * Keeps a solution file as one XmlDocument and wraps each of its project elements in a
 * BeeBuilderProject that edits nodes of that same document. Open reads the codebase version with a
 * plain XmlDocument, finds a matching CodeBase in the pool, and then the private constructor loads
 * the file with that codebase's schema set. Deserialize then caches the name, description and
 * wizard nodes and builds the project list. Setters and project add/remove write straight into the
 * document, set IsDirty and raise events. Save writes the document to FullFilename, and Upgrade
 * swaps in a transformed document and deserializes again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Collections.ObjectModel;
using System.Xml.Schema;
using System.ComponentModel;

using Microsoft.ApplicationBlocks.ExceptionManagement;

using Galmevan.BeeKit.Helpers.Xml;
using Galmevan.BeeKit.Business.Properties;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Upgrade;
using Galmevan.BeeKit.Business.Interfaces;

namespace Galmevan.BeeKit.Business
{
	/// <summary>
	/// Projects report edits through IChildChangedCallback, and IHasXmlDocument hands out the
	/// shared solution document.
	/// </summary>
	public sealed class BeeBuilderSolution : IChildChangedCallback, IHasXmlDocument, IDisposable
	{
        #region start Events
        public event System.EventHandler NameChanged;

        /// <summary>
        /// Each On* raiser first checks for subscribers, because invoking a null delegate throws
        /// NullReferenceException.
        /// </summary>
        private void OnNameChanged()
        {
            if (NameChanged != null)
            {
                NameChanged(this, EventArgs.Empty);
            }
        }

        public event System.EventHandler DescriptionChanged;

        private void OnDescriptionChanged()
        {
            if (DescriptionChanged != null)
            {
                DescriptionChanged(this, EventArgs.Empty);
            }
        }

        public event System.EventHandler FullFilenameChanged;

        private void OnFullFilenameChanged()
        {
            if (FullFilenameChanged != null)
            {
                FullFilenameChanged(this, EventArgs.Empty);
            }
        }

        public event System.EventHandler Saving;

        private void OnSaving()
        {
            if (Saving != null)
            {
                Saving(this, EventArgs.Empty);
            }
        }

        public event System.EventHandler Saved;

        private void OnSaved()
        {
            if (Saved != null)
            {
                Saved(this, EventArgs.Empty);
            }
        }

        public event System.EventHandler<ProjectEventArgs> ProjectAdded;

        private void OnProjectAdded(ProjectEventArgs e)
        {
            if (ProjectAdded != null)
            {
                ProjectAdded(this, e);
            }
        }

        public event System.EventHandler<ProjectEventArgs> ProjectRemoved;

        private void OnProjectRemoved(ProjectEventArgs e)
        {
            if (ProjectRemoved != null)
            {
                ProjectRemoved(this, e);
            }
        }

        public event System.EventHandler<EventArgs> Validating;

        private void OnValidating()
        {
            if (Validating != null)
            {
                Validating(this, EventArgs.Empty);
            }
        }

        public event System.EventHandler<SolutionValidatedEventArgs> Validated;

        private void OnValidated(SolutionValidatedEventArgs e)
        {
            if (Validated != null)
            {
                Validated(this, e);
            }
        }

        public event System.EventHandler<SolutionUpgradedEventArgs> Upgraded;

        private void OnUpgraded(SolutionUpgradedEventArgs e)
        {
            if (Upgraded != null)
            {
                Upgraded(this, e);
            }
        }
        #endregion

        #region Exceptions
        /// <summary>
        /// Wraps any exception raised while Deserialize reads the loaded document, with the
        /// original kept as the inner exception.
        /// </summary>
        public sealed class SolutionDeserializationException : BaseApplicationException
        {
            public SolutionDeserializationException()
            {
            }

            public SolutionDeserializationException(string message) : base(message)
            {
            }

            public SolutionDeserializationException(string message, Exception inner) : base(message, inner)
            {
            }
        }

        /// <summary>
        /// Thrown by Open when the pool has no CodeBase for the version named in the file.
        /// </summary>
        public sealed class CodebaseVersionNotFoundException : BaseApplicationException
        {
            public CodebaseVersionNotFoundException()
            {
            }

            public CodebaseVersionNotFoundException(string message)
                : base(message)
            {
            }

            public CodebaseVersionNotFoundException(string message, Exception inner)
                : base(message, inner)
            {
            }
        }
        #endregion

        /// <summary>
        /// Carries the project passed to ProjectAdded and ProjectRemoved.
        /// </summary>
        public sealed class ProjectEventArgs : EventArgs
        {
            private BeeBuilderProject _project;

            public ProjectEventArgs(BeeBuilderProject project)
            {
                _project = project;
            }

            public BeeBuilderProject Project
            {
                get { return _project; }
            }
        }

        // Private members
        private readonly List<BeeBuilderProject> _projects = new List<BeeBuilderProject>();

        #region Constructors/Init/Dispose
        /// <summary>
        /// CodeBase must be set before loading, because the schema set handed to the loader comes
        /// from it.
        /// </summary>
        private BeeBuilderSolution(CodeBase codeBase, string solutionFile)
        {
            CodeBase = codeBase;
            // The FullFilename setter marks the solution dirty and raises FullFilenameChanged,
            // though no handler can be attached yet.
            FullFilename = solutionFile;

            // Load file and parse it, first test for required attributes...
            SolutionXml = LoadSolutionXml(FullFilename, CodeBase.Validator.SchemaSet);

            // Rest of deserialization
            Deserialize();

            // Reset last, so a freshly opened solution counts as unchanged even though the
            // FullFilename setter marked it dirty.
            IsDirty = false;
        }

        public void Dispose()
        {
            CodeBase = null;
            SolutionXml = null;
            // Each wrapped project is disposed along with the solution.
            foreach (BeeBuilderProject project in _projects)
            {
                project.Dispose();
            }
        }

        ~BeeBuilderSolution()
        {
        }

        /// <summary>
        /// The existence check gives a FileNotFoundException carrying the path before XmlLoader is
        /// asked to read anything.
        /// </summary>
        private static XmlDocument LoadSolutionXml(string solutionFile, XmlSchemaSet schemaCache)
        {
            if (!File.Exists(solutionFile))
            {
                throw new FileNotFoundException(string.Format(Resources.ExceptionSolutionMissingFile,solutionFile), solutionFile);
            }

            XmlLoader loader = new XmlLoader();
            return loader.LoadDocument(solutionFile, schemaCache);
        }

        /// <summary>
        /// The cached attribute and element references are live nodes of SolutionXml, so the Name
        /// and Description setters edit the document itself.
        /// </summary>
        private void Deserialize()
        {
            try
            {
                XmlNamespaceManager nsmgr = XmlHelper.CreateNamespaceManager(SolutionXml);

                XmlNode rootNode = SolutionXml.DocumentElement;

                _nameAttribute = rootNode.Attributes["displayName"];
                _descriptionElement = (XmlElement)rootNode.SelectSingleNode("./ns:description", nsmgr);
                // The wizard attribute may be absent, in which case this stays null and WizardName
                // returns an empty string.
                _wizardAttribute = rootNode.Attributes["wizard"];

                // Cleared because Deserialize also runs after Upgrade on the replaced document.
                // Without this the project list would keep entries from the old document, which
                // are disposed first.
                foreach (BeeBuilderProject project in _projects)
                {
                    project.Dispose();
                }
                _projects.Clear();

                ProjectsElement = (XmlElement) rootNode.SelectSingleNode("./ns:projects", nsmgr);

                // Only element children become projects, so whitespace and comment nodes between
                // projects are skipped.
                foreach (XmlNode node in ProjectsElement.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        AddLoadedProject((XmlElement) node);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure here, including a missing projects element that surfaces as a
                // NullReferenceException on ChildNodes, is reported as one deserialization
                // exception.
                throw new SolutionDeserializationException(Resources.ExceptionSolutionDeserialization, e);
            }
        }

        /// <summary>
        /// Used only while loading, so it raises no ProjectAdded event and leaves IsDirty alone.
        /// </summary>
        private void AddLoadedProject(XmlElement projectElement)
        {
            BeeBuilderProject project = new BeeBuilderProject(this, projectElement);
            _projects.Add(project);
        }
        #endregion

		// Public members

        public bool Validate()
        {
            // One ProjectErrors entry is built per project. Handlers of Validated get the same
            // args object whose IsValid is returned, so the caller and handlers see the same
            // verdict.
            List<ProjectErrors> errors = new List<ProjectErrors>();
            OnValidating();
            foreach (BeeBuilderProject project in Projects)
            {
                // Each project is checked by the current codebase's validator against its own
                // element within the shared owner document.
                errors.Add(new ProjectErrors(project,CodeBase.Validator.Validate(project.ProjectXml.OwnerDocument, project.ProjectXml, true)));
            }

            SolutionValidatedEventArgs args = new SolutionValidatedEventArgs(errors.AsReadOnly());
            OnValidated(args);
                
            return args.IsValid;
        }

		/// <summary>
		/// Open is the only way to create a solution from outside, because the constructor is
		/// private.
		/// </summary>
		public static BeeBuilderSolution Open(string solutionFile)
		{
			if (!File.Exists(solutionFile))
			{
				throw new FileNotFoundException(string.Format(Resources.ExceptionSolutionMissingFile,solutionFile), solutionFile);
			}
			
			// Find out the codebase version that's used by the solution
			GalmevanVersion version = RetrieveCodeBaseVersion(solutionFile);
			// The CodeBase chosen here fixes the schema set used to load the file and the
			// validator used by Validate.
			CodeBase codeBase = CodeBasePoolManager.Instance.FindCodeBase(version);
			if (codeBase == null)
			{
				throw new CodebaseVersionNotFoundException(string.Format(Resources.ExceptionCodebaseVersionNotFound,version.VersionString,solutionFile));			
			}
			
			// Create an instance of the solution class
			return new BeeBuilderSolution(codeBase, solutionFile);
		}

		/// <summary>
		/// The document is loaded without schemas, and with XmlResolver null no external resources
		/// are fetched. A missing codebaseVersion attribute surfaces as a NullReferenceException
		/// and, like any other failure, is rethrown as an XmlSchemaException naming the file.
		/// </summary>
		public static GalmevanVersion RetrieveCodeBaseVersion(string solutionFile)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(solutionFile);
				return new GalmevanVersion(doc.DocumentElement.Attributes["codebaseVersion"].Value);
			}
			catch (Exception e)
			{
				throw new XmlSchemaException(string.Format(Resources.ExceptionSolutionCodeBaseVersionSchemaViolation,solutionFile),e);
			}
		}

		/// <summary>
		/// Saving is raised before the write and Saved after it. If the write throws, IsDirty keeps
		/// its value and Saved is not raised.
		/// </summary>
		public void Save()
		{
			OnSaving();
	
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // With CloseOutput set, disposing the writer also closes the file stream it opened.
            settings.CloseOutput = true;
            using (XmlWriter writer = XmlWriter.Create(FullFilename, settings))
            {
                SolutionXml.Save(writer);
            }

            // Make sure IsDirty is false
            IsDirty = false;
            OnSaved();
        }

		/// <summary>
		/// The FullFilename setter marks the solution dirty and raises FullFilenameChanged, then
		/// Save clears IsDirty. If Save throws, the new name stays in place.
		/// </summary>
		public void SaveAs(string filename)
		{
			FullFilename = filename;
			Save();
		}

		/// <summary>
		/// The upgrade must start from the solution's current codebase version, and the pool must
		/// hold a CodeBase for the target version. The new CodeBase is assigned before loading so
		/// that the transformed text is loaded with the target version's schema set.
		/// </summary>
		public void Upgrade(SolutionUpgrader.UpgradeFileInfo upgradeFileInfo)
		{
			// Verify that the upgrade is possible and valid
			if (upgradeFileInfo.FromVersion != CodeBase.Version)
			{
				throw new ArgumentException(string.Format(Resources.ExceptionSolutionUpgradeInvalidCodeBaseFromVersion,CodeBase.Version,upgradeFileInfo.FromVersion),"upgradedFileInfo");
			}
			
			CodeBase codeBase = CodeBasePoolManager.Instance.FindCodeBase(upgradeFileInfo.ToVersion);
                
			if (codeBase == null)
			{
				throw new ArgumentException(string.Format(Resources.ExceptionSolutionUpgradeInvalidCodeBaseToVersion,upgradeFileInfo.ToVersion),"upgradedFileInfo");
			}
			
			CodeBase = codeBase;
			XmlLoader loader = new XmlLoader();
			SolutionXml = loader.LoadXml(CodeBasePoolManager.Instance.SolutionUpgrader.TransformSolutionString(upgradeFileInfo,SolutionXml),CodeBase.Validator.SchemaSet);
			
			// Rebuilds the project list from the upgraded document; the earlier project objects
			// are disposed and no longer in the list.
			Deserialize();
			
			OnUpgraded(new SolutionUpgradedEventArgs(upgradeFileInfo.FromVersion.VersionString,upgradeFileInfo.ToVersion.VersionString,true));

			// Set after deserializing, because the upgraded document exists only in memory until
			// it is saved.
			IsDirty = true;
		}

		#region Properties
		/// <summary>
		/// The setter ignores null, so once assigned the property keeps its last non-null CodeBase.
		/// </summary>
		public CodeBase CodeBase
		{
			get { return _codeBase; }
			private set
			{
				if (value != null)
				{
					if (_codeBase != value)
					{
						_codeBase = value;
					}
				}
			}
		}
		private CodeBase _codeBase;

		/// <summary>
		/// Like CodeBase, assigning null is ignored and the current document is kept.
		/// </summary>
		internal XmlDocument SolutionXml
		{
			get { return _solutionXml; }
			private set
			{
				if (value != null)
				{
					if (_solutionXml != value)
					{
						_solutionXml = value;
					}
				}
			}
		}
		private XmlDocument _solutionXml;

		/// <summary>
		/// A new namespace manager is built for the current document on every read, so callers
		/// should keep the one they get rather than read it repeatedly.
		/// </summary>
		public XmlNamespaceManager NamespaceManager
		{
			get { return XmlHelper.CreateNamespaceManager(this._solutionXml); }
		}

		/// <summary>
		/// Assigning the same string is a no-op; any different value sets IsDirty and raises
		/// FullFilenameChanged.
		/// </summary>
		public string FullFilename
		{
			get { return _fullFilename; }
			private set
			{
				if (_fullFilename != value)
				{
					_fullFilename = value;
					IsDirty = true;
					OnFullFilenameChanged();
				}
			}
		}
		private string _fullFilename;
	
		/// <summary>
		/// Returns only the directory part of FullFilename, e.g. "work\\sol.xml" gives "work".
		/// </summary>
		public string SolutionPath
		{
			get { return Path.GetDirectoryName(_fullFilename); }
		}

		/// <summary>
		/// Reads and writes the displayName attribute directly. Null or empty values are rejected,
		/// and assigning the current value neither sets IsDirty nor raises NameChanged.
		/// </summary>
		public string Name // Solution's name
		{
			get { return _nameAttribute.Value; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentException(Resources.ExceptionArgumentIsNullOrEmpty,"name");
				}

				if (_nameAttribute.Value != value)
				{
					_nameAttribute.Value = value;
					IsDirty = true;
					OnNameChanged();
				}
			}
		}
		private XmlAttribute _nameAttribute;

		/// <summary>
		/// Goes through InnerXml, so a value is parsed as markup: "&lt;b&gt;x&lt;/b&gt;" becomes a
		/// child element, and malformed markup makes the setter throw XmlException.
		/// </summary>
		public string Description // Solution's description
		{
			get { return _descriptionElement.InnerXml; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("description");
				}

				if (_descriptionElement.InnerXml != value)
				{
					_descriptionElement.InnerXml = value;
					IsDirty = true;
					OnDescriptionChanged();
				}
			}
		}
		private XmlElement _descriptionElement;

		public string WizardName // Solution's wizard
		{
			get
			{
				if (_wizardAttribute == null)
				{
					return "";
				}
				return _wizardAttribute.Value;
			}
		}
		private XmlAttribute _wizardAttribute;
        
		/// <summary>
		/// Becomes true on any edit, on FullFilename changes, on upgrade or when a project calls
		/// ChildChanged, and false after loading and after Save.
		/// </summary>
		public bool IsDirty
		{
			get { return _isDirty; }
			private set { _isDirty = value; }
		}
		private bool _isDirty;

		/// <summary>
		/// The container element under which every project element sits, and from which
		/// RemoveProject detaches them.
		/// </summary>
		private XmlElement ProjectsElement
		{
			get { return _projectsElement; }
			set { _projectsElement = value; }
        }
        private XmlElement _projectsElement;

        #region Projects Management
        /// <summary>
        /// A linear search using string ==, so matching is ordinal and case-sensitive, and the
        /// first project with the name wins.
        /// </summary>
        public BeeBuilderProject FindProject(string name)
        {
            foreach (BeeBuilderProject project in Projects)
            {
                if (project.Name == name)
                {
                    return project; 
                }
            }
            return null; // not found
        }

        /// <summary>
        /// Walks the projects in list order and returns the first name seen twice, e.g. names A, B,
        /// A return "A" at the third project, and null when all names differ.
        /// </summary>
        public string ConflictingProjectName
        {
            get
            {
                // Create hastable
                Hashtable names = new Hashtable();
                foreach (BeeBuilderProject project in Projects)
                {
                    // Check if the project already stored in the hashtable
                    if (names.Contains(project.Name))
                    {
                        return project.Name;
                    }
                    else
                    {
                        // Add new item to the hash table
                        names.Add(project.Name,null);
                    }
                }
                return null;
            }
        }

        public bool ConflictingProjectNames
        {
            get
            {
                return ConflictingProjectName != null;
            }
        }

        // Allows outside world to add a project
        public BeeBuilderProject AddProject(BeeBuilderProject projectTemplate)
        {
            // The template's solution must use the same CodeBase as this one, or an
            // ArgumentException naming both versions is thrown.
            if (projectTemplate == null)
            {
                throw new ArgumentNullException("projectTemplate");
            }

            if (projectTemplate.Solution.CodeBase != CodeBase)
            {
                throw new ArgumentException(string.Format(Resources.ExceptionProjectWrongCodebaseVersion,projectTemplate.Solution.CodeBase.Version,CodeBase.Version));
            }

            // The new project is built for this solution from the template, under ProjectsElement,
            // and is added to the list and announced.
            BeeBuilderProject project = new BeeBuilderProject(this, ProjectsElement, projectTemplate);
            _projects.Add(project);

            // Make sure IsDirty is true
            IsDirty = true;

            OnProjectAdded(new ProjectEventArgs(project));

            return project;
        }

        // Allows outside world to remove a project
        public bool RemoveProject(BeeBuilderProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            // A project not in the list returns false and leaves the XML, IsDirty and events
            // untouched.
            bool removed = _projects.Remove(project);

            if (removed)
            {
                // Detaching the element keeps the document in step with the list, so a later Save
                // no longer writes the project.
                ProjectsElement.RemoveChild(project.ProjectXml);

                IsDirty = true;
                // Make sure IsDirty is true
                OnProjectRemoved(new ProjectEventArgs(project));
            }

            return removed;
        }

        // Allows outside world to get a list of projects in the solution
        public ReadOnlyCollection<BeeBuilderProject> Projects
        {
            // A read-only view over the live list, so it reflects later adds and removes.
            get { return _projects.AsReadOnly(); }
        }
        #endregion
        #endregion

		// Helpers
		#region IChildChangedCallback Members

        void IChildChangedCallback.ChildChanged()
        {
            // Projects call this when they change, which marks the whole solution as needing a
            // save.
            IsDirty = true;
        }

        #endregion

        #region IHasXmlDocument Members

        XmlDocument IHasXmlDocument.Document
        {
            get { return SolutionXml; }
        }

        #endregion
    }
}
