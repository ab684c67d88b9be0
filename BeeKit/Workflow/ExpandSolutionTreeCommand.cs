/*
 * Wraps a solution explorer as an ICommand that fully expands its tree. The menu states create one
 * on Enter for the expand handler.
 */
using Galmevan.BeeKit.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class ExpandSolutionTreeCommand : ICommand
    {
        private readonly ISolutionExplore _solutionExplore;

        public ExpandSolutionTreeCommand(ISolutionExplore solutionExplore)
        {
            _solutionExplore = solutionExplore;
        }

        #region ICommand Members

        public bool Execute()
        {
            // Always returns true, whatever ExpandAll does.
            SolutionExplore.ExpandAll();
            return true;
        }

        private ISolutionExplore SolutionExplore
        {
            get { return _solutionExplore; }
        }

        #endregion
    }
}
