/*
 * Drives a project export as a template: the constructor fixes the project directory through the
 * subclass's GetProjectDirectory and derives the IDE project file path from it. Export prepares
 * that directory, raises ProjectExporting, walks the component tree handing each file to the
 * subclass's ExportFile, generates the IDE project file only if some file was exported, then
 * raises ProjectExported. Progress events report each exported file and each missing source file.
 * Exceptions from preparation or file export propagate out of Export, so ProjectExported is not
 * raised in that case.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.IdeIntegration;
using Galmevan.BeeKit.Business.Properties;

namespace Galmevan.BeeKit.Business
{
    public abstract class ProjectExporterBase
    {
        /// <summary>
        /// The same instance is passed to both ProjectExporting and ProjectExported for one Export
        /// call.
        /// </summary>
        public sealed class ExportProjectEventArgs :
            EventArgs
        {
            #region Fields

            readonly string _projectDirectory;
            readonly string _projectName;

            #endregion
            #region Constructors

            public ExportProjectEventArgs(string projectDirectory,
                string projectName)
            {
                _projectDirectory = projectDirectory;
                _projectName = projectName;
            }

            #endregion
            #region Properties

            public string ProjectDirectory
            {
                get
                {
                    return _projectDirectory;
                }
            }

            public string ProjectName
            {
                get
                {
                    return _projectName;
                }
            }

            #endregion
        }

        /// <summary>
        /// Filename is the source path when the source is missing (SourceFileExists false) and the
        /// destination path after a successful export.
        /// </summary>
        public sealed class ExportProjectProgressEventArgs :
            EventArgs
        {
            #region Fields

            string _filename;
            bool _sourceFileExists;

            #endregion
            #region Constructors

            public ExportProjectProgressEventArgs(
                string filename,
                bool sourceFileExists)
            {
                _filename = filename;
                _sourceFileExists = sourceFileExists;
            }

            #endregion
            #region Properties

            public string Filename
            {
                get
                {
                    return _filename;
                }
            }

            public bool SourceFileExists
            {
                get
                {
                    return _sourceFileExists;
                }
            }

            #endregion
        }

        #region Events

        public event EventHandler<ExportProjectEventArgs> ProjectExporting;

        protected void OnProjectExporting(
            ExportProjectEventArgs e)
        {
            EventHandler<ExportProjectEventArgs> handler = ProjectExporting;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<ExportProjectEventArgs> ProjectExported;

        protected void OnProjectExported(
            ExportProjectEventArgs e)
        {
            EventHandler<ExportProjectEventArgs> handler = ProjectExported;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event EventHandler<ExportProjectProgressEventArgs> ProjectExportProgress;

        protected void OnProjectExportProgress(
            ExportProjectProgressEventArgs e)
        {
            EventHandler<ExportProjectProgressEventArgs> handler = ProjectExportProgress;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
        #region Fields

        /// <summary>
        /// Protected so subclasses can read it inside GetProjectDirectory, which runs during base
        /// construction.
        /// </summary>
        protected readonly BeeBuilderProject _project;
        readonly string _projectDirectory;
        readonly string _projectIdeFile;

        #endregion
        #region Exceptions

        /// <summary>
        /// Wraps a failure to create the project directory or a file's parent directory.
        /// </summary>
        public sealed class ProjectDirectoryCreationException :
            BaseApplicationException
        {
            #region Constructors

            public ProjectDirectoryCreationException()
                : base()
            {
            }

            public ProjectDirectoryCreationException(
                string message)
                : base(message)
            {
            }

            public ProjectDirectoryCreationException(
                string message,
                Exception inner)
                : base(message, inner)
            {
            }

            #endregion
        }

        /// <summary>
        /// Wraps a failed copy, or a destination path that resolves outside the project directory.
        /// </summary>
        public sealed class ProjectFileCreationException :
            BaseApplicationException
        {
            #region Constructors

            public ProjectFileCreationException()
                : base()
            {
            }

            public ProjectFileCreationException(
                string message)
                : base(message)
            {
            }

            public ProjectFileCreationException(
                string message,
                Exception inner)
                : base(message, inner)
            {
            }

            #endregion
        }

        #endregion
        #region Constructors

        public ProjectExporterBase(
            BeeBuilderProject project)
        {
            _project = project;
            // _project must be set first because GetProjectDirectory reads it; this virtual call
            // runs before any derived constructor body, so overrides cannot depend on derived
            // fields.
            _projectDirectory = GetProjectDirectory();
            // Uses ProjectDirectory, so it must come after the previous line.
            _projectIdeFile = BuildValidIdeProjectFilename(project, ProjectDirectory);
        }

        #endregion
        #region Methods

        #region Abstract/Virtual

        protected abstract string GetProjectDirectory();

        protected abstract bool ExportFile(
            ComponentFile componentFile,
            FileInfo sourceFile,
            FileInfo destinationFile);

        protected abstract bool ContinueOnDirectoryExists(DirectoryInfo projectDirectoryInfo);

        #endregion

        /// <summary>
        /// Trim removes invalid file-name characters only at the ends of the name, not in the
        /// middle; on Windows "&lt;Demo&gt;" with location "C:\Out" gives "C:\Out\Demo".
        /// </summary>
        public static string BuildValidExportPathName(string exportName, string exportLocation)
        {
            //correcting any invalid path chars in the given export name 
            char[] invalidPathChars = Path.GetInvalidFileNameChars();
            string validExportName = exportName.Trim(invalidPathChars);

            if (string.IsNullOrEmpty(validExportName))
            {
                validExportName = String.Format("AutoGeneratedExportName_{0}", DateTime.Now.ToString("HH_mm_ss"));
            }

            //create the export path
            return Path.Combine(exportLocation, validExportName);
        }

        /// <summary>
        /// Path.GetFileName keeps only the last segment of the trimmed name, so "Tools/Bee" yields
        /// "Bee.xml" inside the project directory.
        /// </summary>
        static string BuildValidIdeProjectFilename(BeeBuilderProject project, string projectDirectory)
        {
            //correcting any invalid path chars in the project name; only its last part names the file
            string filteredName = Path.GetFileName(project.Name.Trim(Path.GetInvalidFileNameChars()));

            if (string.IsNullOrEmpty(filteredName))
            {
                filteredName = String.Format("AutoGeneratedIdeProjectName_{0}", DateTime.Now.ToString("HH_mm_ss"));
            }

            //generate filename of the exported IDE project file
            filteredName = filteredName + ".xml";
            return Path.Combine(projectDirectory, filteredName);
        }

        /// <summary>
        /// With createMissingFolder false and no directory, this returns silently without events; a
        /// refused existing directory also skips all events.
        /// </summary>
        public void Export(bool createMissingFolder)
        {
            if (!createMissingFolder && !Directory.Exists(ProjectDirectory)) return;
            if (IsDirectoryPrepared(ProjectDirectory))
            {
                ExportProjectEventArgs e = new ExportProjectEventArgs(
                    this.ProjectDirectory, this.Project.Name);

                OnProjectExporting(e);

                // The IDE project file is generated only when at least one file, at any depth, was
                // exported.
                if (ExportComponentsRecursively(Project))
                {
                    GenerateIdeProjectFile();
                }

                OnProjectExported(e);
            }
        }

        /// <summary>
        /// Exports each component's files, then recurses into components that are themselves
        /// containers; returns true if any file in the subtree was exported. Null entries are
        /// skipped.
        /// </summary>
        bool ExportComponentsRecursively(IComponentContainer componentContainer)
        {
            bool exported = false;
            FileInfo sourceFile, destinationFile;

            foreach (ComponentBase component in componentContainer.Components)
            {
                if (component != null)
                {
                    foreach (ComponentFile componentFile in component.Files)
                    {
                        sourceFile = new FileInfo(componentFile.CompleteSourcePath);
                        // GetFullPath resolves ".." segments, so the check below sees the real
                        // target; "..\x.cs" resolves outside the project directory and aborts the
                        // export.
                        destinationFile = new FileInfo(Path.GetFullPath(
                            Path.Combine(ProjectDirectory, componentFile.RelativeDestinationPath)));

                        // An escaping path throws and ends the whole export; files already copied
                        // stay in place.
                        if (!IsInsideDirectory(destinationFile.FullName, ProjectDirectory))
                        {
                            throw new ProjectFileCreationException(String.Format(
                                Galmevan.BeeKit.Business.Properties.Resources.ExceptionProjectFileCreation,
                                destinationFile.FullName));
                        }

                        // A missing source is reported and skipped without counting as exported.
                        if (!sourceFile.Exists)
                        {
                            OnProjectExportProgress(
                                new ExportProjectProgressEventArgs(sourceFile.FullName, false));
                            continue;
                        }

                        if (ExportFile(componentFile, sourceFile, destinationFile))
                        {
                            OnProjectExportProgress(
                                new ExportProjectProgressEventArgs(destinationFile.FullName, true));
                            exported = true;
                        }
                    }
                }

                if (component is IComponentContainer)
                {
                    // The |= keeps the result true once any file below has been exported.
                    exported |= ExportComponentsRecursively((IComponentContainer)component);
                }
            }
            return exported;
        }

        /// <summary>
        /// A trailing separator is added so "C:\Proj" does not accept "C:\Project2\a.cs";
        /// comparison ignores case, and an empty directory means the current directory.
        /// </summary>
        private static bool IsInsideDirectory(string fullPath, string directory)
        {
            string basePath = String.IsNullOrEmpty(directory)
                ? Directory.GetCurrentDirectory()
                : Path.GetFullPath(directory);

            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
                !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An existing directory is left to the subclass's decision; otherwise it is created and
        /// true is returned, with creation failures rethrown as ProjectDirectoryCreationException.
        /// </summary>
        bool IsDirectoryPrepared(string projectDirectory)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(projectDirectory);

            if (directoryInfo.Exists)
            {
                return ContinueOnDirectoryExists(directoryInfo);
            }

            try
            {
                directoryInfo.Create();
            }
            catch (Exception)
            {
                throw new ProjectDirectoryCreationException(String.Format(
                    Galmevan.BeeKit.Business.Properties.Resources.ExceptionProjectDirectoryCreation,
                    projectDirectory));
            }

            return true;
        }

        /// <summary>
        /// The overwrite handler is attached only for this call and detached in finally even if
        /// ExportToIdeProject throws. The XSLT file is looked up in the code base directory under
        /// the configured name.
        /// </summary>
        void GenerateIdeProjectFile()
        {
            IdeProjectCreator ideProjectCreator = new IdeProjectCreator();

            try
            {
                ideProjectCreator.OverwritingIdeProjectFile +=
                    ideProjectCreator_OverwritingIdeProjectFile;

                string ideXsltFilePath = Path.Combine(Project.Solution.CodeBase.DirectoryPath,
                    Galmevan.BeeKit.Business.Properties.Settings.Default.IdeXsltFilename);

                ideProjectCreator.ExportToIdeProject(Project.ProjectXml,
                    ideXsltFilePath, ProjectIdeFile);
            }
            finally
            {
                ideProjectCreator.OverwritingIdeProjectFile -=
                    ideProjectCreator_OverwritingIdeProjectFile;
            }
        }

        /// <summary>
        /// Always lets an existing IDE project file be overwritten.
        /// </summary>
        void ideProjectCreator_OverwritingIdeProjectFile(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
        }

        #endregion
        #region Properties

        public BeeBuilderProject Project
        {
            get
            {
                return _project;
            }
        }

        public string ProjectDirectory
        {
            get
            {
                return _projectDirectory;
            }
        }

        public string ProjectIdeFile
        {
            get
            {
                return _projectIdeFile;
            }
        }

        #endregion
    }
}
