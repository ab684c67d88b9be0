/*
 * Upgrades an existing project folder: files already present are passed to the upgrade action
 * registered for the pair of project name and relative destination path, and files not yet present
 * are copied fresh through UpgradeFile. An existing project directory is always accepted without
 * asking.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Business.Properties;

namespace Galmevan.BeeKit.Business
{
    public sealed class ProjectDirectoryUpgrader :
        ProjectExporterBase
    {
        #region Constants

        /// <summary>
        /// Suffix added by CreatePreviewFile, so "Main.cs" becomes "Main.cs.preview".
        /// </summary>
        public const string FilePreviewExtension = "preview";

        #endregion
        #region Fields

        /// <summary>
        /// The constructor replaces this empty dictionary with the one passed in.
        /// </summary>
        readonly Dictionary<UpgradeActionKey, UpgradeActionBase> _upgradeActions = 
            new Dictionary<UpgradeActionKey, UpgradeActionBase>();

        #endregion
        #region Constructors

        public ProjectDirectoryUpgrader(
            BeeBuilderProject project,
            Dictionary<UpgradeActionKey, UpgradeActionBase> upgradeActions)
            : base(project)
        {
            _upgradeActions = upgradeActions;
        }

        #endregion
        #region Properties

        public Dictionary<UpgradeActionKey, UpgradeActionBase> UpgradeActions
        {
            get
            {
                return _upgradeActions;
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Runs from the base constructor, before this class's constructor body, so it uses only
        /// the base _project field.
        /// </summary>
        protected override string GetProjectDirectory()
        {
            return Path.Combine(_project.Solution.SolutionPath, Project.Name);
        }

        protected override bool ContinueOnDirectoryExists(DirectoryInfo projectDirectoryInfo)
        {
            //don't ask for an overwrite when upgrading

            return true;
        }

        protected override bool ExportFile(
            ComponentFile componentFile, 
            FileInfo sourceFile, 
            FileInfo destinationFile)
        {
            if (destinationFile.Exists)
            {
                // The Dictionary indexer throws KeyNotFoundException if no action is registered
                // for this project name and relative path, which aborts the whole export.
                UpgradeActionBase upgradeAction =
                    UpgradeActions[new UpgradeActionKey(
                        Project.Name, 
                        componentFile.RelativeDestinationPath)];
                upgradeAction.Execute(sourceFile, destinationFile);
            }
            else
            {
                UpgradeFile(componentFile, sourceFile, destinationFile);
            }

            return true;
        }

        /// <summary>
        /// Same copy, clear read-only, write properties and run file actions sequence as
        /// ProjectDirectoryExporter, but IO failures propagate unwrapped.
        /// </summary>
        public static void UpgradeFile(
            ComponentFile componentFile,
            FileInfo sourceFile,
            FileInfo destinationFile)
        {
            destinationFile.Directory.Create();
            // Reassigned to the FileInfo that CopyTo returns for the new file.
            destinationFile = sourceFile.CopyTo(destinationFile.FullName, true);
            destinationFile.IsReadOnly = false;

            ComponentFilePropertyEditor propertyEditor = new ComponentFilePropertyEditor(
                componentFile, destinationFile.FullName);
            propertyEditor.ExportProperties();

            foreach (FileActionBase fileAction in componentFile.FileActions)
            {
                fileAction.Execute(destinationFile.FullName);
            }
        }

        /// <summary>
        /// Builds only the name beside the destination file; no file is created.
        /// </summary>
        public static FileInfo CreatePreviewFile(FileInfo destinationFile)
        {
            return new FileInfo(String.Format("{0}.{1}",
                destinationFile.FullName, FilePreviewExtension));
        }

        #endregion
    }
}
