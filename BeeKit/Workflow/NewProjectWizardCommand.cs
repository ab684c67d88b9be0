/*
 * Holds the ICommand implementations for project-level actions: adding, importing, removing,
 * validating and editing projects, and importing or exporting their properties. Every command
 * reaches the current solution and the explorer selection through the SolutionManager singleton.
 * The property import and export commands store their worker on SolutionManager while each project
 * is processed and set it back to null afterwards. Those commands and TrialCheck share one licence
 * gate. It first requires an exact identity match for the licence assembly, then tries to acquire
 * a licence, and on failure falls back to upgrade verification and then to the demo dialog.
 */
using System;
using System.Windows.Forms;

using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Windows.Workflow
{
    /// <summary>
    /// Sets the dialog's project name on the chosen project and runs the wizard on it before adding
    /// it to the current solution; returns false on cancel or when no project was chosen.
    /// </summary>
    class NewProjectWizardCommand : ICommand
    {
        public NewProjectWizardCommand()
        {
        }

        public bool Execute()
        {
            NewProjectDialog dlg = new NewProjectDialog(NewProjectDialog.DialogMode.AddProject);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                BeeBuilderProject newProject = dlg.SelectedProject;
                if (newProject != null)
                {
                    newProject.Name = dlg.ProjectName;
                    WizardManager.Instance.RunWizard(newProject);
                    SolutionManager.Instance.Solution.AddProject(newProject);
                    return true;
                }
            }
            return false;
        }
    }

    class ImportProjectCommand : ICommand
    {
        public ImportProjectCommand()
        {
        }
        public bool Execute()
        {
            NewProjectDialog dlg = new NewProjectDialog(NewProjectDialog.DialogMode.ImportProject);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                BeeBuilderSolution curSolution = SolutionManager.Instance.Solution;
                BeeBuilderProject newProject = dlg.SelectedProject;
                // The wizard runs on the project before it joins the solution, matching the order
                // used by the new-project command.
                newProject.Name = dlg.ProjectName;
                WizardManager.Instance.RunWizard(newProject);
                curSolution.AddProject(dlg.SelectedProject);
            }
            // Returns true whether or not the dialog was confirmed.
            return (true);
        }
    }

    /// <summary>
    /// Returns true when a licence can be acquired, when upgrade verification passes for the given
    /// projects, or when the demo dialog allows export; every other path returns false, including
    /// after an error has been reported.
    /// </summary>
    class TrialCheck
    {
        public static bool checkTrial(System.Collections.ObjectModel.ReadOnlyCollection<Galmevan.BeeKit.Business.BeeBuilderProject> prjs)
        {
            try
            {
                UpgradeSolutionDialog dlgu = new UpgradeSolutionDialog();
                // The full assembly name must match exactly, including version, culture and public
                // key token; any other build of the licence library takes the error branch
                // instead.
                if (typeof(cll.FLEXlmLicenseServer).Assembly.FullName == "cll, Version=1.0.0.0, Culture=neutral, PublicKeyToken=3a678ae96aaf17a3")
                {
                    try
                    {
                        cll.FLEXlmLicenseServer server = new cll.FLEXlmLicenseServer();
                        // Acquiring the licence is enough to pass; the using block disposes it as
                        // the method returns.
                        using (cll.License license = server.AcquireLicense(1, 0))
                        {
                            return true;
                        }
                    }
                    catch (cll.Exception)
                    {
                        // When verification fails, the demo dialog appears only if the licence
                        // file reports demo, expired, or a turned-back clock with an ExpireMode
                        // other than "N"; if none of these holds, the method falls through to
                        // false.
                        if ((dlgu.VerifyUpgrade(prjs)) == false)
                        {
                            if (AppEntry.objMainForm.lFile1.IsDemo || AppEntry.objMainForm.lFile1.IsExpired || (AppEntry.objMainForm.lFile1.IsClockTurnedBack && AppEntry.objMainForm.lFile1.ExpireMode != "N"))
                            {
                                CDemo dialog = new CDemo();
                                dialog.LFile1 = AppEntry.objMainForm.lFile1;
                                dialog.ShowDialog();
                                if (dialog.allowExport)
                                    return true;
                            }
                        }
                        else return true;
                    }
                }
                else
                {
                    UserMessage.Error("BeeKit returned an error while trying to access cll.dll\r\n");
                }
            }
            catch (Exception e)
            {
                // Reports the inner exception when there is one, so a wrapping exception shows the
                // underlying type and message.
                Exception inner = e.InnerException ?? e;
                UserMessage.Error("BeeKit returned an error: " + inner.GetType().ToString() + " " + inner.Message);
            }
            return (false);
        }
    }

    class ImportPropertiesCommand : ICommand
    {
        /// <summary>
        /// Incremented by the two event handlers at the end of this class.
        /// </summary>
        int _errorCounter;
        public ImportPropertiesCommand()
        {
        }

        public bool Execute()
        {
            // Refuses to run while project names conflict, before any dialog is built.
            if (SolutionManager.Instance.Solution.ConflictingProjectNames)
            {
                UserMessage.Error(string.Format(Resources.MsgProjectNameConflict, SolutionManager.Instance.Solution.ConflictingProjectName));
                return (false);
            }

            ImportPropertiesDialog dlg = new ImportPropertiesDialog();
            BeeBuilderProject selectedProject = SolutionManager.Instance.SolutionExplore.GetSelectedProject();
            // If a project is selected in the explorer, only that project starts checked; with no
            // selection, every project starts checked.
            foreach (BeeBuilderProject project in SolutionManager.Instance.Solution.Projects)
            {
                bool check = true;
                if (selectedProject != null)
                    check = project.Equals(selectedProject);
                dlg.AddItem (project, check);
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (ListViewItem item in dlg.Items)
                {
                    if (item.Checked)
                    {
                        ProjectDirectoryImporter importer = new ProjectDirectoryImporter((BeeBuilderProject)item.Tag);
                        // The importer stays published on SolutionManager for this project only;
                        // it is reset to null after the try/catch, so it is cleared even when a
                        // caught exception ends the import.
                        SolutionManager.Instance.PropertyImporter = importer;
                        try
                        {
                            UpgradeSolutionDialog dlgu = new UpgradeSolutionDialog();
                            if (typeof(cll.FLEXlmLicenseServer).Assembly.FullName == "cll, Version=1.0.0.0, Culture=neutral, PublicKeyToken=3a678ae96aaf17a3")
                            {
                                // If the pool manager already reports the licence as acquired, the
                                // import runs without asking the server for another licence.
                                if (Galmevan.BeeKit.CodeBaseAdaptation.CodeBasePoolManager.Instance.Acquired)
                                    importer.Import(true);
                                else
                                {
                                    try
                                    {
                                        cll.FLEXlmLicenseServer server = new cll.FLEXlmLicenseServer();
                                        using (cll.License license = server.AcquireLicense(1, 0))
                                        {
                                            importer.Import(true);
                                        }
                                    }
                                    catch (cll.Exception)
                                    {
                                        // Upgrade verification is done for this single project,
                                        // not for the whole solution.
                                        if ((dlgu.VerifyUpgrade((BeeBuilderProject)item.Tag)) == true)
                                            importer.Import(true);
                                        else
                                            if (AppEntry.objMainForm.lFile1.IsDemo || AppEntry.objMainForm.lFile1.IsExpired || (AppEntry.objMainForm.lFile1.IsClockTurnedBack && AppEntry.objMainForm.lFile1.ExpireMode != "N"))
                                        {
                                            CDemo dialog = new CDemo();
                                            dialog.LFile1 = AppEntry.objMainForm.lFile1;
                                            // for non "time bombed" version clockturnedback does not matter
                                            // because first run dialog was already displayed on start
                                            if (dialog.IsExpired() || !CDemo.CurrentRun)
                                                dialog.ShowDialog();

                                            // allowExport is read even when the dialog was not
                                            // shown on this run, so an earlier decision by the
                                            // user still decides whether the import goes ahead.
                                            if (dialog.allowExport)
                                                importer.Import(true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                UserMessage.Error("BeeKit returned an error while trying to access cll.dll\r\n");
                            }
                        }
                        catch (System.IO.DirectoryNotFoundException d)
                        {
                            UserMessage.Error(d.Message);
                        }
                        catch (Exception e)
                        {
                            Exception inner = e.InnerException ?? e;
                            UserMessage.Error("BeeKit returned an error: " + inner.GetType().ToString() + " " + inner.Message);
                        }
                        SolutionManager.Instance.PropertyImporter = null;
                    }
                }
                return (true);
            }
            return (false);
        }
        /// <summary>
        /// Counts a progress report as an error only when the reported file does not exist.
        /// </summary>
        void importer_ProjectImportProgress(object sender, ProjectDirectoryImporter.ImportProjectProgressEventArgs e)
        {
            if (!e.FileExists)
                _errorCounter++;
        }

        /// <summary>
        /// Counts every invalid value reported by the importer.
        /// </summary>
        void importer_InvalidValue(object sender, InvalidValueEventArgs e)
        {
            _errorCounter++;
        }

    }

    /// <summary>
    /// Mirrors ImportPropertiesCommand: it uses the same name-conflict check, pre-check rule and
    /// licence gate, but calls Export(false) and reports all failures through one general handler.
    /// </summary>
    class ExportPropertiesCommand : ICommand
    {
        public ExportPropertiesCommand()
        {
        }

        public bool Execute()
        {
            if (SolutionManager.Instance.Solution.ConflictingProjectNames)
            {
                UserMessage.Error(string.Format(Resources.MsgProjectNameConflict, SolutionManager.Instance.Solution.ConflictingProjectName));
                return (false);
            }

            ExportPropertiesDialog dlg = new ExportPropertiesDialog();
            BeeBuilderProject selectedProject = SolutionManager.Instance.SolutionExplore.GetSelectedProject();
            foreach (BeeBuilderProject project in SolutionManager.Instance.Solution.Projects)
            {
                    // With no explorer selection every project is checked; otherwise only the
                    // selected one is.
                    bool check = true;
                    if (selectedProject != null)
                        check = project.Equals(selectedProject);
                    dlg.AddItem (project, check);
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                foreach (ListViewItem item in dlg.Items)
                {
                    if (item.Checked)
                    {
                        ProjectPropertiesExporter exporter = new ProjectPropertiesExporter((BeeBuilderProject)item.Tag);
                        // Published for the duration of this project's export and reset to null
                        // after the try/catch.
                        SolutionManager.Instance.PropertyExporter = exporter;
                        try
                        {
                            UpgradeSolutionDialog dlgu = new UpgradeSolutionDialog();
                            if (typeof(cll.FLEXlmLicenseServer).Assembly.FullName == "cll, Version=1.0.0.0, Culture=neutral, PublicKeyToken=3a678ae96aaf17a3")
                            {
                                // An acquisition already held by the pool manager skips the
                                // licence server request.
                                if (Galmevan.BeeKit.CodeBaseAdaptation.CodeBasePoolManager.Instance.Acquired)
                                    exporter.Export(false);
                                else
                                {
                                    try
                                    {
                                        cll.FLEXlmLicenseServer server = new cll.FLEXlmLicenseServer();
                                        using (cll.License license = server.AcquireLicense(1, 0))
                                        {
                                            exporter.Export(false);
                                        }
                                    }
                                    catch (cll.Exception)
                                    {
                                        if ((dlgu.VerifyUpgrade((BeeBuilderProject)item.Tag)) == true)
                                            exporter.Export(false);
                                        else
                                            if (AppEntry.objMainForm.lFile1.IsDemo || AppEntry.objMainForm.lFile1.IsExpired || (AppEntry.objMainForm.lFile1.IsClockTurnedBack && AppEntry.objMainForm.lFile1.ExpireMode != "N"))
                                            {
                                                CDemo dialog = new CDemo();
                                                dialog.LFile1 = AppEntry.objMainForm.lFile1;
                                                // for non "time bombed" version clockturnedback does not matter
                                                // because first run dialog was already displayed on start
                                                if (dialog.IsExpired() || !CDemo.CurrentRun)
                                                    dialog.ShowDialog();

                                                // Export goes ahead only if the demo dialog's
                                                // allowExport is set, whether or not the dialog was
                                                // shown this time.
                                                if (dialog.allowExport)
                                                    exporter.Export(false);
                                            }
                                    }
                                }
                            }
                            else
                            {
                                UserMessage.Error("BeeKit returned an error while trying to access cll.dll\r\n");
                            }
                        }
                        catch (Exception e)
                        {
                            Exception inner = e.InnerException ?? e;
                            UserMessage.Error("BeeKit returned an error: " + inner.GetType().ToString() + " " + inner.Message);
                        }
                        // Runs after both the success path and the caught-exception path.
                        SolutionManager.Instance.PropertyExporter = null;
                    }
                }
                return (true);
            }
            return (false);
        }
    }

    /// <summary>
    /// Removes the selected project from its own Solution after a Yes answer to a confirmation that
    /// names the project.
    /// </summary>
    class RemoveProjectCommand : ICommand
    {
        public RemoveProjectCommand()
        {
        }

        ISolutionExplore Selection
        {
            get { return SolutionManager.Instance.SolutionExplore; }
        }

        public bool Execute()
        {
            BeeBuilderProject project = Selection.GetSelectedProject();
            // With nothing selected, this throws an application exception instead of returning
            // false.
            if (project == null) throw new BaseApplicationException(Resources.ExceptionNoProjectSelected);
            DialogResult result = UserMessage.Question(string.Format(Resources.MsgDeleteProject, project.Name));
            if (result == DialogResult.Yes)
            {
                // The project is removed through its Solution property rather than through
                // SolutionManager's current solution.
                project.Solution.RemoveProject(project);
                return (true);
            }
            return (false);
        }
    }

    class ValidateProjectCommand : ICommand
    {
        public ValidateProjectCommand()
        {
        }

        ISolutionExplore Selection
        {
            get { return SolutionManager.Instance.SolutionExplore; }
        }

        /// <summary>
        /// Throws when no project is selected; otherwise it runs the project's own validation and
        /// always returns true.
        /// </summary>
        public bool Execute()
        {
            BeeBuilderProject project = Selection.GetSelectedProject();
            if (project == null) throw new BaseApplicationException(Resources.ExceptionNoProjectSelected);
            project.Validate();
            return (true);
        }
    }

    class PropertiesProjectCommand : ICommand
    {
        public PropertiesProjectCommand()
        {
        }

        public bool Execute()
        {
            // The current selection is passed on unchecked and may be null; the method returns
            // true only if the dialog closes with OK.
            ProjectPropertiesDialog ppd = new ProjectPropertiesDialog(SolutionManager.Instance.SolutionExplore.GetSelectedProject());
            DialogResult dr = ppd.ShowDialog();
            if (dr == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
    }
}
