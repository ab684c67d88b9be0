using System;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Takes a given BeeKit project and exports it to a directory.
    /// </summary>
    public sealed class SolutionDirectoryExporter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionDirectoryExporter"/> class.
        /// </summary>
        /// <param name="solution">The project.</param>
        public SolutionDirectoryExporter(BeeBuilderSolution solution)
        {
            _solution = solution;
        }

        #region Events 
        
        /// <summary>
        /// Occurs when a solution is about to be exported.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<ExportSolutionEventArgs> SolutionExporting;
        
        private void OnSolutionExporting(ExportSolutionEventArgs e)
        {
            // Copying the event to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            EventHandler<ExportSolutionEventArgs> handler = SolutionExporting;
            if (handler != null)
            {
                handler(this, e);
            }
        }
                
        /// <summary>
        /// Occurs when a solution has been exported.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<ExportSolutionEventArgs> SolutionExported;

        private void OnSolutionExported(ExportSolutionEventArgs e)
        {
            EventHandler<ExportSolutionEventArgs> handler = SolutionExported;
            if(handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when a project is about to be exported.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<ProjectExporterBase.ExportProjectEventArgs> ProjectExporting;

        private void OnProjectExporting(ProjectExporterBase.ExportProjectEventArgs e)
        {
            EventHandler<ProjectExporterBase.ExportProjectEventArgs> handler = ProjectExporting;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when a project has been exported.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<ProjectExporterBase.ExportProjectEventArgs> ProjectExported;

        private void OnProjectExported(ProjectExporterBase.ExportProjectEventArgs e)
        {
            EventHandler<ProjectExporterBase.ExportProjectEventArgs> handler = ProjectExported;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs while a project is being exported.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<ProjectExporterBase.ExportProjectProgressEventArgs> ProjectExportProgress;

        private void OnProjectExportProgress(ProjectExporterBase.ExportProjectProgressEventArgs e)
        {
            EventHandler<ProjectExporterBase.ExportProjectProgressEventArgs> handler = ProjectExportProgress;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        
        /// <summary>
        /// Occurs when a project is being exported, and it exists.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<DirectoryExistsEventArgs> ExportDirectoryExists;

        private void OnExportDirectoryExists(DirectoryExistsEventArgs e)
        {
            EventHandler<DirectoryExistsEventArgs> handler = ExportDirectoryExists;
            // Unlike the other raisers, this one throws when nobody listens: with no subscriber
            // there is no one to decide on overwriting, so an existing directory is reported as an
            // IOException with the path formatted into the message.
            if (handler == null)
            {
                throw new IOException(string.Format(Properties.Resources.ExceptionSolutionExportDirectoryExists, e.Directory));
            }
            
            handler(this, e);            
        }

        #endregion

        /// <summary>
        /// Exports the given projects of the solution.
        /// </summary>
        /// <param name="projects">The projects to export.</param>
        public void Export(ReadOnlyCollection<BeeBuilderProject> projects)
        {
            if (!IsDirectoryPrepared(Solution.SolutionPath))
            {
                return;
            }

            ExportSolutionEventArgs eseArgs = new ExportSolutionEventArgs(Solution.SolutionPath, Solution.Name);

            // The same args instance is passed to both the exporting and exported events, so
            // listeners see identical directory and name values at start and finish.
            OnSolutionExporting(eseArgs);

            // Projects are exported one after another; an exception from any project stops the
            // loop, and SolutionExported is then never raised.
            foreach (BeeBuilderProject project in projects)
            {
                // A new exporter per project keeps each project's handler wiring separate; the
                // handlers are detached in the finally block so a failed export does not leave
                // this instance referenced by the project exporter.
                ProjectDirectoryExporter pde = new ProjectDirectoryExporter(project);

                try
                {
                    // Give the caller a chance to do something here
                    pde.ProjectExporting += new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExporting);
                    pde.ProjectExportProgress += new EventHandler<ProjectExporterBase.ExportProjectProgressEventArgs>(exporter_ProjectExportProgress);
                    pde.ProjectExported += new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExported);
                    pde.ExportDirectoryExists += new EventHandler<DirectoryExistsEventArgs>(exporter_ExportDirectoryExists);

                    // The boolean argument is passed through to the project exporter unchanged.
                    pde.Export(true);
                }
                finally
                {
                    // Removing a freshly created delegate works because delegate equality compares
                    // target and method, not the delegate instance.
                    pde.ProjectExporting -= new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExporting);
                    pde.ProjectExportProgress -= new EventHandler<ProjectExporterBase.ExportProjectProgressEventArgs>(exporter_ProjectExportProgress);
                    pde.ProjectExported -= new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExported);
                    pde.ExportDirectoryExists -= new EventHandler<DirectoryExistsEventArgs>(exporter_ExportDirectoryExists);
                }
            }

            SaveSolutionAsExported();
            OnSolutionExported(eseArgs);
        }

        private void SaveSolutionAsExported()
        {
            // Save the solution file in the solution directory
            string projectFilename = Path.ChangeExtension(
                Path.GetFileName(Solution.FullFilename),
                "exported");

            string exportFile = Path.Combine(Solution.SolutionPath, projectFilename);
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            settings.Indent = true;
            // The using block disposes the writer, which flushes the indented XML and releases the
            // file even if Save throws.
            using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(exportFile, settings))
            {
                Solution.SolutionXml.Save(writer);
            }
        }

        void exporter_ProjectExporting(object sender, ProjectExporterBase.ExportProjectEventArgs e)
        {
            // Project events are re-raised with this exporter as the sender, so listeners
            // subscribe once here instead of to each project exporter.
            OnProjectExporting(e);
        }
        void exporter_ProjectExportProgress(object sender, ProjectExporterBase.ExportProjectProgressEventArgs e)
        {
            OnProjectExportProgress(e);
        }

        void exporter_ProjectExported(object sender, ProjectExporterBase.ExportProjectEventArgs e)
        {
            OnProjectExported(e);
        }

        void exporter_ExportDirectoryExists(object sender, DirectoryExistsEventArgs e)
        {
            // Within a solution export every existing project directory is overwritten without
            // asking; the solution-level ExportDirectoryExists event is not consulted for project
            // directories.
            e.Overwrite = true;
        }


        /// <summary>
        /// Determines whether solution export directory has been prepared for export.
        /// </summary>
        private bool IsDirectoryPrepared(string solutionDirectory)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(solutionDirectory);
            if (dirInfo.Exists)
            {
                DirectoryExistsEventArgs de = new DirectoryExistsEventArgs(dirInfo.FullName);
                // A listener may set Overwrite to false to abort; with no listener
                // OnExportDirectoryExists throws instead of returning.
                OnExportDirectoryExists(de);
                if (!de.Overwrite)
                {
                    // user has asked to abort export.
                    return false;
                }
            }
            else
            {
                try
                {
                    // Any failure while creating the directory, such as an invalid path or missing
                    // permission, is rethrown as SolutionDirectoryCreationException naming the
                    // requested path; the original exception is not kept as the inner exception.
                    dirInfo.Create();
                }
                catch (Exception)
                {
                    throw new SolutionDirectoryCreationException(
                       string.Format(Properties.Resources.ExceptionSolutionDirectoryCreation, solutionDirectory));
                }
            }

            // True means the directory either was just created or the listener agreed to overwrite
            // it.
            return true;
        }

        #region Property: Solution

        private readonly BeeBuilderSolution _solution;
        /// <summary>
        /// Gets the Solution being exported by the exporter.
        /// </summary>
        public BeeBuilderSolution Solution
        {
            get { return _solution; }
        }

        #endregion

        #region Custom Exceptions

        /// <summary>
        /// Represents errors that occur when creating a solution directory before exporting a
        /// solution.
        /// </summary>
        public sealed class SolutionDirectoryCreationException : BaseApplicationException
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="SolutionDirectoryCreationException"/> class.
            /// </summary>
            public SolutionDirectoryCreationException()
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="SolutionDirectoryCreationException"/> class.
            /// </summary>
            /// <param name="message">A <see cref="String"/> containing the message describing the exception. </param>
            public SolutionDirectoryCreationException(string message) : base(message) { }

            /// <summary>
            /// Initializes a new instance of the <see cref="SolutionDirectoryCreationException"/> class.
            /// </summary>
            /// <param name="message">A <see cref="String"/> describing the exception. </param>
            /// <param name="inner">The inner exception</param>
            public SolutionDirectoryCreationException(string message, Exception inner) : base(message, inner) { }
        }

        #endregion

        /// <summary>
        /// Represents the Solution Export event arguments.
        /// </summary>
        public sealed class ExportSolutionEventArgs : EventArgs
        {
            private string _solutionDirectory;
            private string _solutionName;

            /// <summary>
            /// Initializes a new instance of the <see cref="ExportSolutionEventArgs"/> class.
            /// </summary>
            /// <param name="solutionDirectory">The solution directory.</param>
            /// <param name="solutionName">Name of the solution.</param>
            public ExportSolutionEventArgs(string solutionDirectory, string solutionName)
            {
                _solutionDirectory = solutionDirectory;
                _solutionName = solutionName;
            }

            /// <summary>
            /// Gets the solution directory.
            /// </summary>
            /// <value>The solution directory.</value>
            public string SolutionDirectory
            {
                get { return _solutionDirectory; }
            }

            /// <summary>
            /// Gets the name of the solution.
            /// </summary>
            /// <value>The name of the solution.</value>
            public string SolutionName
            {
                get { return _solutionName; }
            }
        }
    }
}
