/*
 * Upgrades the open solution through a wizard and opens the result. It refuses with a message when
 * the solution has unsaved changes or conflicting project names. When the wizard ends with OK, its
 * upgrader runs, the upgraded file becomes the current solution and the menus switch to the opened
 * state. Execute returns false on every path.
 */
using System;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.Validation;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Windows.Forms.Wizards;
using Galmevan.BeeKit.Windows.Workflow;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class UpgradeSolutionCommand : ICommand
    {
        public UpgradeSolutionCommand()
        {

        }

        #region ICommand Members

        public bool Execute()
        {
            // Check if the solution has been saved
            if (SolutionManager.Instance.Solution.IsDirty)
            {
                UserMessage.Information(Resources.MsgPleaseSaveBeforeUpgrade);
                return false;
            }

            if (SolutionManager.Instance.Solution.ConflictingProjectNames)
            {
                UserMessage.Error(String.Format(Resources.MsgProjectNameConflict, SolutionManager.Instance.Solution.ConflictingProjectName));
                return false;
            }

            UpgradeSolutionWizard wizard = new UpgradeSolutionWizard();
                DialogResult result = wizard.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Execute the upgrader
                    ExportedSolutionUpgrader upgrader = wizard.Upgrader;
                    // Runs before the open below, which loads the file this upgrader names.
                    upgrader.Upgrade();
                    // Open the solution
                    SolutionManager.Instance.Solution = BeeBuilderSolution.Open(upgrader.UpgradedSolutionFilename);
                    MenuStates.MenuStateManager.Instance.State.SolutionOpened();   
                }
                wizard.Dispose();
                return false;
        }

        #endregion
    }
}
