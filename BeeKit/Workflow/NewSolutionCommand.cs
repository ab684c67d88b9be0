/*
 * Creates a solution. It closes any open one first, shows the new-project dialog, creates the
 * solution file and opens it. It then names the chosen project, runs its wizard, adds the project
 * and saves. Returns false if closing is cancelled, the dialog is not confirmed or the open fails;
 * otherwise it returns the save's result.
 */
using System;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Validation;
using Galmevan.BeeKit.Windows.Forms;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class NewSolutionCommand : ICommand
    {
        public NewSolutionCommand()
        {
        }

        public bool Execute()
        {
            //Close current solution if any first
            if (SolutionManager.Instance.HasSolution())
            {
                if (!new CloseSolutionCommand().Execute())
                    return false;
            }
                       
            NewProjectDialog dialog = new NewProjectDialog(NewProjectDialog.DialogMode.NewProject);
            DialogResult result = dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                string fileName = SolutionManager.Instance.CreateNewSolution(dialog.LocationPath, dialog.SolutionName, Resources.GuiSolutionFileExtension, dialog.CodeBaseInfo.Version);
                // A non-null name with string.Empty makes the open command overwrite the loaded
                // solution's name and set its description to empty.
                if (new OpenSolutionCommand(fileName, dialog.SolutionName, string.Empty).Execute())
                {
                    BeeBuilderProject project = dialog.SelectedProject;
                    project.Name = dialog.ProjectName;
                    // Disposed only after the selected project and project name have been read
                    // from it.
                    dialog.Dispose();

                    WizardManager.Instance.RunWizard(project);

                    SolutionManager.Instance.Solution.AddProject(project);
                    return (new SaveSolutionCommand().Execute());
                }
            }
            dialog.Dispose();
            return false;
        }        
    }
}
