/*
 * Validates the current solution, ignores what Validate returns and always returns true.
 */
using Galmevan.BeeKit.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class ValidateSolutionCommand : ICommand
    {
        #region ICommand Members

        public bool Execute()
        {
            
            SolutionManager.Instance.Solution.Validate();

            return true;
        }

        #endregion
    }
}
