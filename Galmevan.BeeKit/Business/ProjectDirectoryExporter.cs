/*
 * Full project export: each component file is copied into a folder named after the project under
 * the solution path, then its property values are written in and its file actions run on the copy.
 * When that folder already exists, the ExportDirectoryExists subscriber decides through Overwrite
 * whether the export goes on.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Business.Properties;

namespace Galmevan.BeeKit.Business
{
    public sealed class ProjectDirectoryExporter :
        ProjectExporterBase
    {
        /// <summary>
        /// With no subscriber, an existing project directory raises an IOException instead of being
        /// overwritten.
        /// </summary>
        public event EventHandler<DirectoryExistsEventArgs> ExportDirectoryExists;

        void OnExportDirectoryExists(DirectoryExistsEventArgs e)
        {
            EventHandler<DirectoryExistsEventArgs> handler = ExportDirectoryExists;

            if (handler == null)
            {
                throw new IOException(String.Format(
                    Resources.ExceptionProjectExportDirectoryExists, e.Directory));
            }

            handler(this, e);
        }

        public ProjectDirectoryExporter(
            BeeBuilderProject project)
            : base(project)
            { }

        protected override string GetProjectDirectory()
        {
            return Path.Combine(Project.Solution.SolutionPath, Project.Name);
        }

        protected override bool ContinueOnDirectoryExists(DirectoryInfo projectDirectoryInfo)
        {
            DirectoryExistsEventArgs e = new DirectoryExistsEventArgs(projectDirectoryInfo.FullName);
            OnExportDirectoryExists(e);
            // False here makes IsDirectoryPrepared fail, so Export returns without raising any
            // export event.
            return e.Overwrite;
        }

        protected override bool ExportFile(
            ComponentFile componentFile,
            FileInfo sourceFile,
            FileInfo destinationFile)
        {
            try
            {
                // Creates the whole parent chain for nested relative paths; any failure is
                // rethrown as ProjectDirectoryCreationException.
                destinationFile.Directory.Create();
            }
            catch (Exception)
            {
                throw new ProjectDirectoryCreationException(String.Format(
                    Galmevan.BeeKit.Business.Properties.Resources.ExceptionProjectDirectoryCreation,
                    destinationFile.DirectoryName));
            }

            try
            {
                // Overwrites a file already at the destination; copy failures become
                // ProjectFileCreationException.
                sourceFile.CopyTo(destinationFile.FullName, true);
            }
            catch (Exception)
            {
                throw new ProjectFileCreationException(String.Format(
                    Galmevan.BeeKit.Business.Properties.Resources.ExceptionProjectFileCreation,
                    destinationFile.FullName));
            }

            // Cleared so the property editor and file actions can write to the copy even when the
            // source file was read-only.
            destinationFile.IsReadOnly = false;

            ComponentFilePropertyEditor propertyEditor = new ComponentFilePropertyEditor(
                componentFile, destinationFile.FullName);
            propertyEditor.ExportProperties();

            foreach (FileActionBase fileAction in componentFile.FileActions)
            {
                fileAction.Execute(destinationFile.FullName);
            }

            // Always true, so each copied file is reported through progress and allows the IDE
            // project file to be generated.
            return true;
        }
    }
}
