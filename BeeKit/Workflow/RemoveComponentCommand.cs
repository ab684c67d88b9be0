using System.Windows.Forms;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Workflow
{
    /// <summary>
    /// Removes the component selected in the solution explorer from the project or component that
    /// holds it, after the user confirms.
    /// </summary>
    class RemoveComponentCommand : ICommand
    {
        public RemoveComponentCommand()
        {
        }

        #region ICommand Members

        /// <summary>
        /// True only when a component was removed.
        /// </summary>
        public bool Execute()
        {
            ComponentBase component = SolutionManager.Instance.SolutionExplore.GetSelectedComponent();
            if (component == null || component.Container == null)
            {
                return false;
            }

            if (UserMessage.Question("Do you want to remove the software component '{0}'?", component.Name) == DialogResult.Yes)
            {
                return component.Container.RemoveComponent(component);
            }
            return false;
        }

        #endregion
    }
}
