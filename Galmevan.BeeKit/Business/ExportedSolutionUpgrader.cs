/*
 * Compares a solution that was exported earlier with an upgraded copy of it, then rewrites the
 * exported project directories from that comparison. Call PrepareSolutions first: it opens the
 * exported solution, writes a backup, can import the directory contents, and opens and upgrades a
 * second copy. CompareFiles and Upgrade throw InvalidOperationException until both copies exist.
 * CompareFiles fills the shared UpgradeActions dictionary with a leave or overwrite action per
 * file, keyed by project name and relative path, and PreviewUpgrade and Upgrade read that
 * dictionary. Upgrade reports its progress through solution events and passes on the project
 * exporter's events as project events.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Upgrade;
using Microsoft.ApplicationBlocks.ExceptionManagement;

#endregion

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Upgrades all projects within the exported directory
    /// </summary>
    public sealed class ExportedSolutionUpgrader
    {
        #region SolutionUpgrading

        public event EventHandler<UpgradeSolutionEventArgs> SolutionUpgrading;

        private void OnSolutionUpgrading(UpgradeSolutionEventArgs e)
        {
            // Copying the delegate to a local first means a subscriber that unsubscribes between
            // the null check and the call cannot cause a NullReferenceException; the same pattern
            // is used by every raiser below.
            EventHandler<UpgradeSolutionEventArgs> handler = SolutionUpgrading;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region SolutionUpgraded

        public event EventHandler<UpgradeSolutionEventArgs> SolutionUpgraded;

        private void OnSolutionUpgraded(UpgradeSolutionEventArgs e)
        {
            EventHandler<UpgradeSolutionEventArgs> handler = SolutionUpgraded;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region ProjectUpgrading

        public event EventHandler<UpgradeProjectEventArgs> ProjectUpgrading;

        private void OnProjectUpgrading(UpgradeProjectEventArgs e)
        {
            EventHandler<UpgradeProjectEventArgs> handler = ProjectUpgrading;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region ProjectUpgraded

        public event EventHandler<UpgradeProjectEventArgs> ProjectUpgraded;

        private void OnProjectUpgraded(UpgradeProjectEventArgs e)
        {
            EventHandler<UpgradeProjectEventArgs> handler = ProjectUpgraded;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region ProjectUpgradeProgress

        public event EventHandler<UpgradeProjectProgressEventArgs> ProjectUpgradeProgress;

        private void OnProjectUpgradeProgress(UpgradeProjectProgressEventArgs e)
        {
            EventHandler<UpgradeProjectProgressEventArgs> handler = ProjectUpgradeProgress;
            if (handler != null) handler(this, e);
        }

        #endregion

        #region Variables

        /// <summary>
        /// Only CompareFiles adds entries and nothing clears them. Dictionary.Add throws on an
        /// existing key, so CompareFiles can run only once per instance.
        /// </summary>
        private readonly Dictionary<UpgradeActionKey, UpgradeActionBase> _upgradeActions =
            new Dictionary<UpgradeActionKey, UpgradeActionBase>();

        private readonly string _exportedSolutionFilename;
        private readonly string _exportedSolutionLocation;
        private readonly string _upgradedSolutionFilename;
        /// <summary>
        /// Handed to UpgradedSolution.Upgrade in PrepareSolutions; it is not used anywhere else
        /// here.
        /// </summary>
        private readonly SolutionUpgrader.UpgradeFileInfo _upgradeFileInfo;
        /// <summary>
        /// Both solutions stay null until PrepareSolutions assigns them, and the guards in
        /// CompareFiles and Upgrade rely on that.
        /// </summary>
        private BeeBuilderSolution _exportedSolution;
        private BeeBuilderSolution _upgradedSolution;

        #endregion

        public ExportedSolutionUpgrader(string exportedSolutionFilename, string upgradedSolutionFilename,
            SolutionUpgrader.UpgradeFileInfo upgradeFileInfo)
        {
            _exportedSolutionFilename = exportedSolutionFilename;
            // Reads the property, so it must come after the assignment above. For example,
            // "C:\out\App.sln" gives "C:\out", which is the base for every project export path and
            // the directory Upgrade creates.
            _exportedSolutionLocation = Path.GetDirectoryName(ExportedSolutionFilename);
            _upgradedSolutionFilename = upgradedSolutionFilename;
            _upgradeFileInfo = upgradeFileInfo;
        }

        /// <summary>
        /// Prepares two solutions.  Exported version for storing what was exported and the upgraded version for storing what should export
        /// </summary>
        public void PrepareSolutions(BeeBuilderSolution solution, bool importPropertiesBeforeUpgrade)
        {
            // This instance keeps the versions as they were exported. Only the second copy opened
            // below is upgraded, so the two can be compared file by file.
            ExportedSolution = BeeBuilderSolution.Open(ExportedSolutionFilename);

            // The backup holds the exported file's content but is named after the upgraded
            // filename plus the resource extension. The true argument overwrites a backup left by
            // an earlier run.
            File.Copy(ExportedSolutionFilename,
                      UpgradedSolutionFilename + "." + Properties.Resources.SolutionBackupFileExtension, true);

            //Import properties so that we know the new structure
            if (importPropertiesBeforeUpgrade)
            {
                // Importing reads the exported directory into the exported solution in memory, and
                // saving it under the upgraded filename makes the later Open read that imported
                // structure. Without the import, the later Open reads whatever file already exists
                // at UpgradedSolutionFilename.
                SolutionDirectoryImporter importer = new SolutionDirectoryImporter(ExportedSolution,
                                                                                         ExportedSolutionLocation);
                importer.Import();

                ExportedSolution.SolutionXml.Save(UpgradedSolutionFilename);
            }

            //Upgrade all of it to compare against
            UpgradedSolution = BeeBuilderSolution.Open(UpgradedSolutionFilename);
            // Only the second copy receives the upgrade. This is what lets CompareFiles find
            // version differences.
            UpgradedSolution.Upgrade(UpgradeFileInfo);

        }

        /// <summary>
        /// Builds one action per file that appears in both solutions, walking the upgraded projects
        /// and matching each one to an exported project by name.
        /// </summary>
        public void CompareFiles()
        {
            if (ExportedSolution == null || UpgradedSolution == null)
            {
                throw new InvalidOperationException();
            }

            foreach (BeeBuilderProject project in UpgradedSolution.Projects)
            {
                // A project present only in the upgraded solution stops the comparison with
                // UpgradeException. Actions added before that point remain in the dictionary.
                BeeBuilderProject exportedProject = ExportedSolution.FindProject(project.Name);

                if (exportedProject == null)
                {
                    throw new UpgradeException(string.Format(
                                                   Properties.Resources.ExceptionExportedSolutionUpgradeProjectDoesNotExists,
                                                   project.Name));
                }

                foreach (ComponentFile projectFile in project.Files.Values)
                {
                    // Files are matched by relative destination path. An upgraded file for which
                    // this lookup yields null gets no action.
                    ComponentFile exportedFile = exportedProject.Files[projectFile.RelativeDestinationPath];

                    if (exportedFile != null)
                    {
                        UpgradeActionKey actionKey = new UpgradeActionKey(project.Name, projectFile.RelativeDestinationPath);

                        // Equal versions mean the file is left as it is. Any difference, for
                        // example exported 3 and upgraded 4, produces an OverwriteAction.
                        if (projectFile.Version == exportedFile.Version)
                        {
                            _upgradeActions.Add(actionKey, new LeaveAction(projectFile));
                        }
                        else
                        {
                            _upgradeActions.Add(actionKey, new OverwriteAction(projectFile));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes upgraded content into preview files for overwrite actions that have DoOverwrite
        /// set; leave actions are skipped by the type test.
        /// </summary>
        public void PreviewUpgrade()
        {
            string cachedProject = string.Empty;
            string projectExportPath = string.Empty;

            foreach (KeyValuePair<UpgradeActionKey, UpgradeActionBase> pair in UpgradeActions)
            {
                OverwriteAction action = pair.Value as OverwriteAction;
                if (action != null && action.DoOverwrite)
                {
                    if (cachedProject != pair.Key.ProjectName)
                    {
                        // The project folder is derived from the project name and the exported
                        // solution's directory, so destinations match where the project was
                        // exported.
                        projectExportPath =
                            ProjectExporterBase.BuildValidExportPathName(pair.Key.ProjectName,
                                                                                               ExportedSolutionLocation);
                    }

                    // GetFullPath resolves any ".." segments in the relative path, giving an
                    // absolute destination.
                    string destPath = Path.GetFullPath(Path.Combine(projectExportPath, action.File.RelativeDestinationPath));
                    FileInfo sourceFile = new FileInfo(action.File.CompleteSourcePath);
                    FileInfo overwriteFile = new FileInfo(destPath);
                    // When the upgraded file's source is missing, no preview is produced for it.
                    if (sourceFile.Exists)
                    {
                        // UpgradeFile receives the preview file as its target, not overwriteFile.
                        FileInfo previewFile = ProjectDirectoryUpgrader.CreatePreviewFile(overwriteFile);

                        ProjectDirectoryUpgrader.UpgradeFile(action.File, sourceFile, previewFile);
                    }
                }
            }
        }

        /// <summary>
        /// Iterates through every project in the <see cref="UpgradedSolution"/> and performs
        /// a directory upgrade for the project
        /// </summary>
        public void Upgrade()
        {
            if (ExportedSolution == null || UpgradedSolution == null)
            {
                throw new InvalidOperationException();
            }

            // The same args instance is passed to both the starting and the finished solution
            // events.
            UpgradeSolutionEventArgs e = new UpgradeSolutionEventArgs(ExportedSolutionLocation, UpgradedSolution.Name);

            OnSolutionUpgrading(e);

            // Creates the export root if it was removed, so the solution file and the project
            // directories have somewhere to go.
            DirectoryInfo directory = new DirectoryInfo(ExportedSolutionLocation);
            if (!directory.Exists)
            {
                directory.Create();
            }

            //save the upgraded solution as already exported
            SaveUpgradedSolutionAsExported(UpgradedSolutionFilename);

            foreach (BeeBuilderProject project in UpgradedSolution.Projects)
            {
                // Each project upgrader gets the shared action dictionary. If CompareFiles has not
                // run, that dictionary is empty.
                ProjectDirectoryUpgrader exporter = new ProjectDirectoryUpgrader(project, UpgradeActions);

                // The finally block detaches the handlers even when Export throws. The exception
                // still propagates, and SolutionUpgraded is then not raised.
                try
                {
                    exporter.ProjectExporting += exporter_ProjectExporting;
                    exporter.ProjectExportProgress += exporter_ProjectExportProgress;
                    exporter.ProjectExported += exporter_ProjectExported;
                    exporter.Export(false);
                }
                finally
                {
                    exporter.ProjectExporting -= exporter_ProjectExporting;
                    exporter.ProjectExportProgress -= exporter_ProjectExportProgress;
                    exporter.ProjectExported -= exporter_ProjectExported;
                }
            }

            OnSolutionUpgraded(e);
        }

        /// <summary>
        /// Writes the upgraded solution's XML, indented, over the given file. The using block
        /// flushes and closes the writer.
        /// </summary>
        private void SaveUpgradedSolutionAsExported(string filename)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;

            using (XmlWriter writer = XmlWriter.Create(filename, settings))
            {
                UpgradedSolution.SolutionXml.Save(writer);
            }
        }

        /// <summary>
        /// Passes on the exporter's events with this class's own event args, so subscribers only
        /// need the upgrade types.
        /// </summary>
        private void exporter_ProjectExporting(object sender, ProjectExporterBase.ExportProjectEventArgs e)
        {
            OnProjectUpgrading(new UpgradeProjectEventArgs(e.ProjectDirectory, e.ProjectName));
        }

        private void exporter_ProjectExportProgress(object sender, ProjectExporterBase.ExportProjectProgressEventArgs e)
        {
            OnProjectUpgradeProgress(new UpgradeProjectProgressEventArgs(e.Filename, e.SourceFileExists));
        }

        private void exporter_ProjectExported(object sender, ProjectExporterBase.ExportProjectEventArgs e)
        {
            OnProjectUpgraded(new UpgradeProjectEventArgs(e.ProjectDirectory, e.ProjectName));
        }


        #region Properties

        public string ExportedSolutionFilename
        {
            get { return _exportedSolutionFilename; }
        }

        public string ExportedSolutionLocation
        {
            get { return _exportedSolutionLocation; }
        }

        public string UpgradedSolutionFilename
        {
            get { return _upgradedSolutionFilename; }
        }

        public SolutionUpgrader.UpgradeFileInfo UpgradeFileInfo
        {
            get { return _upgradeFileInfo; }
        }

        public BeeBuilderSolution ExportedSolution
        {
            get { return _exportedSolution; }
            private set
            {
                // Null and the same reference are ignored, so once a solution is set it cannot be
                // cleared back to null.
                if (value != null && !ReferenceEquals(_exportedSolution, value))
                {
                    _exportedSolution = value;
                }
            }
        }

        public BeeBuilderSolution UpgradedSolution
        {
            get { return _upgradedSolution; }
            private set
            {
                if (value != null && !ReferenceEquals(_upgradedSolution, value))
                {
                    _upgradedSolution = value;
                }
            }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes made by callers, such as
        /// setting DoOverwrite, are seen by PreviewUpgrade and Upgrade.
        /// </summary>
        public Dictionary<UpgradeActionKey, UpgradeActionBase> UpgradeActions
        {
            get { return _upgradeActions; }
        }

        #endregion

        #region Embedded Classes

        #region Exceptions

        /// <summary>
        /// Thrown by CompareFiles when a project in the upgraded solution has no match in the
        /// exported one.
        /// </summary>
        public sealed class UpgradeException : BaseApplicationException
        {
            public UpgradeException()
            {
            }

            public UpgradeException(string message) : base(message)
            {
            }

            public UpgradeException(string message, Exception inner) : base(message, inner)
            {
            }
        }

        #endregion

        #region Event Args

        /// <summary>
        /// Carries the export root and the upgraded solution's name.
        /// </summary>
        public sealed class UpgradeSolutionEventArgs : EventArgs
        {
            private string _solutionDirectory;
            private string _solutionName;

            public UpgradeSolutionEventArgs(string solutionDirectory, string solutionName)
            {
                _solutionDirectory = solutionDirectory;
                _solutionName = solutionName;
            }

            public string SolutionDirectory
            {
                get { return _solutionDirectory; }
            }

            public string SolutionName
            {
                get { return _solutionName; }
            }
        }

        public sealed class UpgradeProjectEventArgs : EventArgs
        {
            private readonly string _projectDirectory;
            private readonly string _projectName;

            public UpgradeProjectEventArgs(string projectDirectory, string projectName)
            {
                _projectDirectory = projectDirectory;
                _projectName = projectName;
            }

            public string ProjectDirectory
            {
                get { return _projectDirectory; }
            }

            public string ProjectName
            {
                get { return _projectName; }
            }
        }

        /// <summary>
        /// Reports one file and whether its source file existed.
        /// </summary>
        public sealed class UpgradeProjectProgressEventArgs : EventArgs
        {
            private string _filename;
            private bool _sourceFileExists;

            public UpgradeProjectProgressEventArgs(string filename, bool sourceFileExists)
            {
                _filename = filename;
                _sourceFileExists = sourceFileExists;
            }

            public string Filename
            {
                get { return _filename; }
            }

            public bool SourceFileExists
            {
                get { return _sourceFileExists; }
            }
        }

        #endregion

        #endregion
    }
}
