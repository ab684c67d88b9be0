/*
 * Export workflow for the open solution. It stops with an error when project names conflict, and
 * asks whether to go on when validation fails. Otherwise it opens the export dialog listing every
 * project. If a project is selected in the solution explorer, only that one starts checked; with
 * no selection all start checked. Execute returns true on every path, even when it stops early.
 */
using System;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.Validation;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class ExportSolutionCommand : ICommand
    {
        public ExportSolutionCommand()
        {

        }

        #region ICommand Members

        public bool Execute()
        {
            if (SolutionManager.Instance.Solution.ConflictingProjectNames)
            {
                UserMessage.Error(String.Format(Resources.MsgProjectNameConflict, SolutionManager.Instance.Solution.ConflictingProjectName));
                return true;
            }

            bool validationSuccess = true;
            if (!SolutionManager.Instance.Solution.Validate())
            {
                // Only a Yes answer continues; any other answer leaves validationSuccess false and
                // skips the dialog.
                validationSuccess = DialogResult.Yes == UserMessage.Warning(Resources.MsgQuestionSolutionValidationFailedContinueExport, SolutionManager.Instance.Solution.Name);
            }

            if (validationSuccess)
            {
                ExportSolutionDialog dialog = new ExportSolutionDialog();
                BeeBuilderProject selectedProject = SolutionManager.Instance.SolutionExplore.GetSelectedProject();
                foreach (BeeBuilderProject project in SolutionManager.Instance.Solution.Projects)
                {
                    bool check = true;
                    if (selectedProject != null)
                    {
                        check = project.Equals(selectedProject);
                    }
                    dialog.AddItem(project, check);
                }
                dialog.ShowDialog();
            }
            return true;
        }

        #endregion
    }
}
