/*
 * Wraps a solution explorer as an ICommand that collapses its tree. The menu states create one on
 * Enter and assign it to the collapse handler.
 */
using Galmevan.BeeKit.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class CollapseSolutionTreeCommand : ICommand
    {
        private readonly ISolutionExplore _solutionExplore;

        public CollapseSolutionTreeCommand(Forms.ISolutionExplore solutionExplore)
        {
            _solutionExplore = solutionExplore;
        }

        #region ICommand Members

        public bool Execute()
        {
            // Always reports success; the return value does not depend on what Collapse did.
            SolutionExplore.Collapse();
            return true;
        }

        private ISolutionExplore SolutionExplore
        {
            get { return _solutionExplore; }
        }

        #endregion
    }
}
