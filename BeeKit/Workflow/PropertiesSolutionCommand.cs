/*
 * Shows the property dialog for the current solution and returns true only when the user confirms
 * with OK.
 */
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class PropertiesSolutionCommand : ICommand
    {
        public PropertiesSolutionCommand()
        {

        }

        #region ICommand Members

        public bool Execute()
        {
            SolutionPropertyDialog dlg = new SolutionPropertyDialog(SolutionManager.Instance.Solution);
            System.Windows.Forms.DialogResult result = dlg.ShowDialog();
            // Disposed before the result is tested; only the saved DialogResult is read afterward.
            dlg.Dispose();
            if (result == System.Windows.Forms.DialogResult.OK)
            { 
                return true;
            }

            return false;
        }

        #endregion
    }
}
