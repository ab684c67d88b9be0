/*
 * Saves the current solution in place and returns true unless Save throws.
 */
namespace Galmevan.BeeKit.Windows.Workflow
{
    class SaveSolutionCommand : ICommand
    {
        #region ICommand Members

        public bool Execute()
        {
            SolutionManager.Instance.Solution.Save();
            return true;
        }
        #endregion

    }
}
