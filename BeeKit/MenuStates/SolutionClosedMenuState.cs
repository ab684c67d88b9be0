/*
 * Singleton menu state for when no solution is open. Its constructor registers six handler
 * singletons as the items of this state, among them the new, open and tool handlers.
 */
using System.Collections.Generic;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;
using System.Collections.ObjectModel;

namespace Galmevan.BeeKit.Windows.MenuStates
{
    class SolutionClosedMenuState : MenuStateBase
    {
        /// <summary>
        /// Field initializers run before this body, so _toolStripItems already exists when
        /// ToolStripItems is filled; reading each Instance creates that handler's singleton if it
        /// is not yet created.
        /// </summary>
        private SolutionClosedMenuState() : base()
        {
            ToolStripItems.Add(NewSolutionHandler.Instance);
            ToolStripItems.Add(OpenSolutionHandler.Instance);
            ToolStripItems.Add(OpenDemoSolutionHandler.Instance);
            ToolStripItems.Add(SelectCodeBaseHandler.Instance);
            ToolStripItems.Add(UpgradeExportedSolutionHandler.Instance);
            ToolStripItems.Add(ToolHandler.Instance);
        }

        protected override IList<ToolStripItemHandlerBase> ToolStripItems
        {
            get
            {
                return _toolStripItems;
            }
        }

        private readonly Collection<ToolStripItemHandlerBase> _toolStripItems = new Collection<ToolStripItemHandlerBase>();

        public static SolutionClosedMenuState Instance
        {
            get
            {
                return _instance;
            }
        }

        private static SolutionClosedMenuState _instance = new SolutionClosedMenuState();
    }
}
