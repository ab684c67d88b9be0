using System;
using System.IO;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Business.Properties;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Reads the property values back from the files of an exported project: those changed in the
    /// files are counted, and taken into the project when asked to.
    /// </summary>
    public sealed class ProjectDirectoryImporter
    {
        public sealed class ImportProjectEventArgs : EventArgs
        {
            readonly string _projectName;

            public ImportProjectEventArgs(string projectName)
            {
                _projectName = projectName;
            }

            public string ProjectName
            {
                get { return _projectName; }
            }
        }

        public sealed class ImportProjectProgressEventArgs : EventArgs
        {
            readonly string _filename;
            readonly bool _fileExists;

            public ImportProjectProgressEventArgs(string filename, bool fileExists)
            {
                _filename = filename;
                _fileExists = fileExists;
            }

            public string Filename
            {
                get { return _filename; }
            }

            public bool FileExists
            {
                get { return _fileExists; }
            }
        }

        #region Events

        public event EventHandler<ImportProjectEventArgs> ProjectImporting;

        public event EventHandler<ImportProjectEventArgs> ProjectImported;

        public event EventHandler<ImportProjectProgressEventArgs> ProjectImportProgress;

        public event EventHandler<InvalidValueEventArgs> InvalidValue;

        #endregion
        #region Fields

        readonly BeeBuilderProject _project;
        readonly string _projectDirectory;
        int _changedPropertyCount;

        #endregion

        /// <summary>
        /// Imports from the project's export directory beside the solution file.
        /// </summary>
        public ProjectDirectoryImporter(BeeBuilderProject project)
            : this(project, project.Solution.SolutionPath)
        {
        }

        /// <summary>
        /// Imports from the project's export directory in the given solution directory.
        /// </summary>
        internal ProjectDirectoryImporter(BeeBuilderProject project, string solutionDirectory)
        {
            _project = project;
            _projectDirectory = Path.Combine(solutionDirectory, project.Name);
        }

        /// <summary>
        /// Reads the property values from the exported files.
        /// </summary>
        /// <param name="updateProject">False only counts the changed values; true takes them into the project.</param>
        /// <exception cref="DirectoryNotFoundException">The project was never exported.</exception>
        public void Import(bool updateProject)
        {
            if (!Directory.Exists(_projectDirectory))
            {
                throw new DirectoryNotFoundException(string.Format(Resources.ExceptionProjectNotExported, _project.Name, _projectDirectory));
            }

            _changedPropertyCount = 0;
            ImportProjectEventArgs e = new ImportProjectEventArgs(_project.Name);
            if (ProjectImporting != null)
            {
                ProjectImporting(this, e);
            }

            foreach (ComponentFile file in _project.Files.Values)
            {
                string filename = Path.GetFullPath(Path.Combine(_projectDirectory, file.RelativeDestinationPath));
                bool fileExists = File.Exists(filename);
                if (ProjectImportProgress != null)
                {
                    ProjectImportProgress(this, new ImportProjectProgressEventArgs(filename, fileExists));
                }
                if (fileExists)
                {
                    ComponentFilePropertyEditor editor = new ComponentFilePropertyEditor(file, filename);
                    editor.InvalidValue += editor_InvalidValue;
                    editor.ImportProperties(updateProject);
                    _changedPropertyCount += editor.ChangedPropertyCount;
                }
            }

            if (ProjectImported != null)
            {
                ProjectImported(this, e);
            }
        }

        void editor_InvalidValue(object sender, InvalidValueEventArgs e)
        {
            if (InvalidValue != null)
            {
                InvalidValue(this, e);
            }
        }

        /// <summary>
        /// The number of values found changed by the last import.
        /// </summary>
        public int ChangedPropertyCount
        {
            get { return _changedPropertyCount; }
        }
    }
}
