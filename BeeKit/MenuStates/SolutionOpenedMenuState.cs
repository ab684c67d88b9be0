using System.Collections.Generic;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;
using System.Collections.ObjectModel;

namespace Galmevan.BeeKit.Windows.MenuStates
{
    /// <summary>
    /// Base of the states that have a solution open. It lists the menus enabled whatever is
    /// selected in the solution explorer; the focus states add their own to the same list.
    /// </summary>
    internal abstract class SolutionOpenedMenuState : MenuStateBase
    {
        /// <summary>
        /// Open, Open Demo, New Solution and Tools are kept from the closed state; Select Codebase
        /// is not, because the open solution holds on to the code base it was loaded with.
        /// </summary>
        protected SolutionOpenedMenuState() : base()
        {
            ToolStripItems.Add(NewSolutionHandler.Instance);
            ToolStripItems.Add(OpenSolutionHandler.Instance);
            ToolStripItems.Add(OpenDemoSolutionHandler.Instance);
            ToolStripItems.Add(CloseSolutionHandler.Instance);
            ToolStripItems.Add(SaveSolutionHandler.Instance);
            ToolStripItems.Add(SaveAsSolutionHandler.Instance);
            ToolStripItems.Add(ValidateSolutionHandler.Instance);
            ToolStripItems.Add(ExportSolutionHandler.Instance);
            ToolStripItems.Add(ExpandSolutionTreeHandler.Instance);
            ToolStripItems.Add(CollapseSolutionTreeHandler.Instance);
            ToolStripItems.Add(ToolHandler.Instance);
        }

        /// <summary>
        /// One list per state object, so each focus state adds its handlers to its own list.
        /// </summary>
        protected override IList<ToolStripItemHandlerBase> ToolStripItems
        {
            get
            {
                return _toolStripItems;
            }
        }

        private readonly Collection<ToolStripItemHandlerBase> _toolStripItems = new Collection<ToolStripItemHandlerBase>();
    }
}
