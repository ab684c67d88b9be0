/*
 * Holds the application's one current solution, plus the solution exporter, property importer and
 * property exporter working on it, and announces each change through paired events. The setters
 * raise the removing event while the old object is still stored, then the added event once a
 * non-null replacement is in place, so subscribers can detach from the old object and attach to
 * the new one by reading the same property. The class also keeps a capped, most-recent-first list
 * of solution files in the application settings. It creates new solution files by copying a
 * version's template.
 */
using System;
using System.Collections.Generic;
using Galmevan.BeeKit.Business;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.IO;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Windows
{
    /// <summary>
    /// The constructor is private and the one instance is created in a static field, so all callers
    /// share the state reached through Instance.
    /// </summary>
    public class SolutionManager
    {
        #region Constructor
        private SolutionManager()
        {
            
        }
        #endregion

        #region Methods

        public static SolutionManager Instance
        {
            get { return _instance; }
        }

        #region On Item Added overrides
        /// <summary>
        /// Each On... helper raises its event only when it has subscribers, passing this manager as
        /// the sender and empty arguments.
        /// </summary>
        private void OnSolutionAdded()
        {
            if (SolutionAdded != null)
                SolutionAdded(this, EventArgs.Empty);
        }

        private void OnSolutionRemoving()
        {
            if (SolutionRemoving != null)
                SolutionRemoving(this, EventArgs.Empty);
        }

        private void OnExporterAdded()
        {
            if (ExporterAdded != null)
                ExporterAdded(this, EventArgs.Empty);
        }

        private void OnExporterRemoving()
        {
            if (ExporterRemoving != null)
                ExporterRemoving(this, EventArgs.Empty);
        }

        private void OnPropertyImporterAdded()
        {
            if (PropertyImporterAdded != null)
                PropertyImporterAdded(this, EventArgs.Empty);
        }

        private void OnPropertyImporterRemoving()
        {
            if (PropertyImporterRemoving != null)
                PropertyImporterRemoving(this, EventArgs.Empty);
        }

        private void OnPropertyExporterAdded()
        {
            if (PropertyExporterAdded != null)
                PropertyExporterAdded(this, EventArgs.Empty);
        }

        private void OnPropertyExporterRemoving()
        {
            if (PropertyExporterRemoving != null)
                PropertyExporterRemoving(this, EventArgs.Empty);
        }
        #endregion
        #endregion

        #region Properties
        #region Solution
        #region Solution events
        public event EventHandler<EventArgs> SolutionAdded;
        public event EventHandler<EventArgs> SolutionRemoving;
        public event EventHandler<EventArgs> ExporterAdded;
        public event EventHandler<EventArgs> ExporterRemoving;
        public event EventHandler<EventArgs> PropertyImporterAdded;
        public event EventHandler<EventArgs> PropertyImporterRemoving;
        public event EventHandler<EventArgs> PropertyExporterAdded;
        public event EventHandler<EventArgs> PropertyExporterRemoving;
        #endregion

        #region Settings-persisted
        #region RecentSolutionFiles

        private const int MaxRecentSolutionFilesCount = 10;

        /// <summary>
        /// Matching ignores case, and when several entries match, the last one found is the one
        /// removed. The new path then goes to index 0 with the caller's casing. For example, with
        /// 10 entries and a path not in the list, the insert makes 11 and the loop drops the
        /// oldest. Settings are saved on every call.
        /// </summary>
        public void AddRecentSolutionFile(string solutionFile)
        {
            String sameSolutionEntry = "";

            foreach (string item in RecentSolutionFiles)
            {
                if (item.ToLower().Equals(solutionFile.ToLower()))
                {
                    sameSolutionEntry = item;
                }
            }
            if (sameSolutionEntry.Length > 0)
            {
                //empty existing entry and move to top of list
                RecentSolutionFiles.Remove(sameSolutionEntry);
            }

            RecentSolutionFiles.Insert(0, solutionFile);

            while (RecentSolutionFiles.Count > MaxRecentSolutionFilesCount)
            {
                RecentSolutionFiles.RemoveAt(RecentSolutionFiles.Count - 1);
            }
            // Update the settings
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Unlike AddRecentSolutionFile, the match here is case-sensitive, and the settings are
        /// saved even when nothing was removed.
        /// </summary>
        public void RemoveRecentSolutionFile(string solutionFile)
        {
            if (RecentSolutionFiles.Contains(solutionFile))
            {
                RecentSolutionFiles.Remove(solutionFile);
            }
            // Update the settings
            Properties.Settings.Default.Save();
        }

        public StringCollection RecentSolutionFiles
        {
            get
            {
                return Properties.Settings.Default.RecentSolutionFiles;
            }
        }

        #endregion
        #endregion

        #region New Solution
        /// <summary>
        /// Creates a folder named after the solution inside location and copies the template for
        /// the given version into it, overwriting any file already at that path. Returns the full
        /// path of the copy. Exceptions from creating the folder are ignored, while exceptions from
        /// the copy reach the caller.
        /// </summary>
        public string CreateNewSolution(string location, string solutionName, string solutionExtension, GalmevanVersion version)
        {
            location = Path.Combine(location, solutionName);
            try
            {
                Directory.CreateDirectory(location);
            }
            catch (Exception)
            {
                // Cannot create the new directory, most probably it exists
            }
            String sourceFilename = CodeBasePoolManager.Instance.FindCodeBase(version).SolutionTemplateFilename;
            // The extension is appended to the whole name. For example, "My.App" with "bkt" gives
            // "My.App.bkt".
            String destinationFilename = Path.Combine(location, solutionName + "." + solutionExtension);
            File.Copy(sourceFilename, destinationFilename, true);
            return destinationFilename;
        }
        #endregion

        #region Solution declaration
        private static readonly SolutionManager _instance = new SolutionManager();
        private BeeBuilderSolution _solution;
        #endregion

        public BeeBuilderSolution Solution
        {
            get
            {
                return _solution;
            }

            // Assigning the current instance does nothing. SolutionRemoving is raised while the
            // old solution is still stored. Setting null disposes the old solution after those
            // handlers have run, and SolutionAdded is raised only after a non-null solution has
            // been stored.
            set
            {
                if (_solution != value)
                {
                    if (_solution != null)
                        OnSolutionRemoving();
                    if (value == null)
                        _solution.Dispose();
                    _solution = value;
                    if (value != null)
                        OnSolutionAdded();
                }
            }
        }

        #endregion

        #region Solution Exports
        SolutionDirectoryExporter _solutionExporter;

        public SolutionDirectoryExporter SolutionExport
        {
            get
            {
                return _solutionExporter;
            }
            // There is no equality check, so assigning the same exporter again raises
            // ExporterRemoving and then ExporterAdded. Assigning null raises only the removing
            // event. PropertyImporter and PropertyExporter below follow the same rules.
            set
            {
                if (_solutionExporter != null)
                    OnExporterRemoving();
                _solutionExporter = value;
                if (value != null)
                    OnExporterAdded();
            }
        }
        #endregion

        #region PropertyImporter
        ProjectDirectoryImporter _propertyImporter;


        public ProjectDirectoryImporter PropertyImporter
        {
            get
            {
                return _propertyImporter;
            }
            set
            {
                if (_propertyImporter != null)
                    OnPropertyImporterRemoving();
                _propertyImporter = value;
                if (value != null)
                    OnPropertyImporterAdded();
            }
        }
        #endregion

        #region PropertyExporter
        ProjectPropertiesExporter _propertyExporter;


        public ProjectPropertiesExporter PropertyExporter
        {
            get
            {
                return _propertyExporter;
            }
            set
            {
                if (_propertyExporter != null)
                    OnPropertyExporterRemoving();
                _propertyExporter = value;
                if (value != null)
                    OnPropertyExporterAdded();
            }
        }
        #endregion

        #region SolutionExplore

        ISolutionExplore _solutionExplore;



        /// <summary>
        /// Plain storage: setting this raises no events.
        /// </summary>
        internal ISolutionExplore SolutionExplore
        {
            get { return _solutionExplore; }
            set { _solutionExplore = value; }
        }
        #endregion
        #endregion

        /// <summary>
        /// True whenever a solution has been assigned and not yet set back to null.
        /// </summary>
        public bool HasSolution()
        {
            return (Solution != null);
        }
    }
}
