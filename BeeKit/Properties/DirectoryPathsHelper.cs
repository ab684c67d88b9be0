/*
 * Singleton wrapper over the application Settings for four remembered directory paths. When the
 * stored value equals the marker "MyDocuments", each getter returns the user's Personal folder
 * path instead; otherwise it returns the stored text unchanged. Each setter stores the value as
 * given and saves the settings immediately, so every assignment writes the settings to disk. It
 * works on its own Settings instance rather than Settings.Default.
 */
using System;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.HelperTools.Reporting;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Galmevan.BeeKit.Windows.Properties
{
    internal class DirectoryPathsHelper
    {
        static DirectoryPathsHelper _instance = new DirectoryPathsHelper();

        /// <summary>
        /// A marker value stored in settings, never a real path. The getters replace it with the
        /// Personal folder at read time.
        /// </summary>
        const string _myDocuments = "MyDocuments";

        DirectoryPathsHelper() { }

        internal static DirectoryPathsHelper Instance                           { get { return _instance; } }

        /// <summary>
        /// This is a separate instance from the Settings.Default that AppEntry reads.
        /// </summary>
        Settings _settings = new Settings();

        internal Settings       Settings                                        { get { return _settings; } }

        internal string         SolutionDirectory
        {
            get
            {
                // With "MyDocuments" stored, the getter returns the user's Personal folder path;
                // with "D:\Work" stored, it returns "D:\Work".
                if (Settings.SolutionDirectory == _myDocuments)
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                return this.Settings.SolutionDirectory;
            }

            // Assigning a real path replaces the marker, and assigning MyDocuments restores it.
            // Each assignment calls Save.
            set
            {
                this.Settings.SolutionDirectory = value;
                this.Settings.Save();
            }
        }

        /// <summary>
        /// Exposes the marker, so callers can store it and have the path resolve to the Personal
        /// folder.
        /// </summary>
        internal string         MyDocuments
        {
            get { return _myDocuments; }
        }

        internal string          DefaultSolutionDirectory
        {
            get
            {
                if (Settings.DefaultSolutionDirectory == _myDocuments)
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                return this.Settings.DefaultSolutionDirectory;
            }

            set
            {
                this.Settings.DefaultSolutionDirectory = value;
                this.Settings.Save();
            }
        }

        internal string          LastImportProject
        {
            get
            {
                // LastImportProject is resolved and saved exactly like the directory properties.
                if (this.Settings.LastImportProject == _myDocuments)
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                return this.Settings.LastImportProject;
            }

            set
            {
                this.Settings.LastImportProject = value;
                this.Settings.Save();
            }
        }

        /// <summary>
        /// ExportDirectory follows the same marker rule and save-on-set behavior as the properties
        /// above.
        /// </summary>
        internal string         ExportDirectory
        {
            get
            {
                if (Settings.ExportDirectory == _myDocuments)
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                return this.Settings.ExportDirectory;
            }

            set
            {
                this.Settings.ExportDirectory = value;
                this.Settings.Save();
            }
        }
    }
}
