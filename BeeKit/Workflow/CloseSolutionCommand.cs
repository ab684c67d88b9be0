using System;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class CloseSolutionCommand : ICommand
    {
        #region ICommand Members

        /// <summary>
        /// Assumes a solution is loaded; returns false when the user cancels at the save prompt
        /// or the save does not succeed, and the solution then stays open.
        /// </summary>
        public bool Execute()
        {


            if (SolutionManager.Instance.Solution.IsDirty)
            {
                System.Windows.Forms.DialogResult result;
                result = UserMessage.WarningWithCancel(String.Format(Resources.MsgSaveSolutionChanges, SolutionManager.Instance.Solution.Name));

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!new SaveSolutionCommand().Execute())
                    {
                        return false;
                    }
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
