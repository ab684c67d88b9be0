/*
 * Rewrites property values in files already present in the project directory, without copying
 * sources or asking about an existing directory; missing destination files are skipped.
 */
using System.IO;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.Business
{
    public sealed class ProjectPropertiesExporter :
        ProjectExporterBase
    {
        public ProjectPropertiesExporter(
            BeeBuilderProject project)
            : base(project)
            { }

        protected override string GetProjectDirectory()
        {
            return Path.Combine(Project.Solution.SolutionPath, Project.Name);
        }

        protected override bool ContinueOnDirectoryExists(DirectoryInfo projectDirectoryInfo)
        {
            //don't ask for an overwrite when exporting only properties

            return true;
        }

        /// <summary>
        /// Returns false for a missing destination file, so it gets no progress event; the IDE
        /// project file is generated only if some file's ExportProperties returned true.
        /// </summary>
        protected override bool ExportFile(
            ComponentFile componentFile,
            FileInfo sourceFile,
            FileInfo destinationFile)
        {
            bool exportedFile = false;

            if (destinationFile.Exists)
            {
                // Cleared so the property editor and file actions can write to the existing file.
                destinationFile.IsReadOnly = false;

                ComponentFilePropertyEditor propertyEditor = new ComponentFilePropertyEditor(
                    componentFile, destinationFile.FullName);

                exportedFile = propertyEditor.ExportProperties();

                foreach (FileActionBase fileAction in componentFile.FileActions)
                {
                    fileAction.Execute(destinationFile.FullName);
                }
            }

            return exportedFile;
        }
    }
}
