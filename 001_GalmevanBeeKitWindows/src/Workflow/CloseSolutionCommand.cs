using System;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class CloseSolutionCommand : ICommand
    {
        #region ICommand Members

        /// <summary>
        /// Assumes a solution is loaded; returns false only when the user cancels at the save
        /// prompt.
        /// </summary>
        public bool Execute()
        {


            if (SolutionManager.Instance.Solution.IsDirty)
            {
                System.Windows.Forms.DialogResult result;
                result = UserMessage.WarningWithCancel(String.Format(Resources.MsgSaveSolutionChanges, SolutionManager.Instance.Solution.Name));

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // The save result is not checked; the solution is cleared afterwards in any
                    // case.
                    new SaveSolutionCommand().Execute();
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return false;
                }
            
            }

            SolutionManager.Instance.Solution = null;
            System.GC.Collect();
            MenuStates.MenuStateManager.Instance.State.SolutionClosed();   
            return true;

        }

        #endregion
    }
}
