using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;

namespace Galmevan.BeeKit.Windows.MenuStates
{
    /// <summary>
    /// Implements the menu state machine - supports global actions
    /// (solution and project actions) even with properties, help or about
    /// have the focus
    /// </summary>
    internal abstract class MenuStateBase
    {
        #region Public Interface
        /// <summary>
        /// This is sperately implemented by inheriting classes
        /// and resolve to all menu-commands that should be active during
        /// the current state
        /// </summary>
        protected abstract IList<ToolStripItemHandlerBase> ToolStripItems
        {
            // Inheriting states return the handlers to enable; ActiveMenus wraps this list, so it
            // must not be null.
            get;
        }

        /// <summary>
        /// Exits the old and enters the new menu state
        /// </summary>
        /// <param name="manager">the manager that should enter the state</param>
        /// <param name="state">the new state for the manager</param>
        protected void ChangeState(IMenuStateManager manager, MenuStateBase state)
        {
            // The switch itself is left to the manager, which receives the state to change to.
            manager.ChangeState(state);
        }

        /// <summary>
        /// Implements the state action which should be triggered when
        /// we enter this state
        /// </summary>
        public virtual void Enter()
        {
        }

        /// <summary>
        /// Implements the state action which should be triggered when
        /// we exit this state
        /// </summary>
        public virtual void Exit()
        {
        }

        /// <summary>
        /// Triggers all actions neccessary when a solution is closed
        /// </summary>
        public virtual void SolutionClosed()
        {
            // we want the solution closed menu state here
            ChangeState(MenuStateManager.Instance, SolutionClosedMenuState.Instance);
        }

        /// <summary>
        /// Triggers all actions neccessary when a solution is opened
        /// </summary>
        public virtual void SolutionOpened()
        {
            // put the solution-focus state to current
            ChangeState(MenuStateManager.Instance, SolutionExploreMenuState.SolutionFocus.Instance);
        }

        /// <summary>
        /// Triggers all actions neccessary when the soultion explorer
        /// form has the focus
        /// </summary>
        public virtual void SolutionExploreFocus()
        {
            // The same target as SolutionOpened and SolutionExploreSolutionFocus, so focusing the
            // explorer always starts with the solution selected.
            ChangeState(MenuStateManager.Instance, SolutionExploreMenuState.SolutionFocus.Instance);
        }
        /// <summary>
        /// Triggers all actions neccessary when a solution is the
        /// actually selected item in the solution explorer
        /// </summary>
        public virtual void SolutionExploreSolutionFocus()
        {
            // Overriding states can route this elsewhere; the base sends it to the shared
            // solution-focus state.
            ChangeState(MenuStateManager.Instance, SolutionExploreMenuState.SolutionFocus.Instance);
        }

        /// <summary>
        /// Triggers all actions neccessary when a project is the
        /// actually selected item in the solution explorer
        /// </summary>
        public virtual void SolutionExploreProjectFocus()
        {
            // States are singletons reached through Instance, so changing state never creates a
            // new object.
            ChangeState(MenuStateManager.Instance, SolutionExploreMenuState.ProjectFocus.Instance);
        }

        /// <summary>
        /// Triggers all actions neccessary when a component is the
        /// actually selected item in the solution explorer
        /// </summary>
        public virtual void SolutionExploreComponentFocus()
        {
            // A component selection has its own state, separate from project focus, so its menu
            // set can differ.
            ChangeState(MenuStateManager.Instance, SolutionExploreMenuState.ComponentFocus.Instance);
        }

        /// <summary>
        /// Triggers all actions neccessary when the properties window
        /// has the focus
        /// </summary>
        public virtual void PropertiesFocus()
        {
        }

        /// <summary>
        /// Returns the active MenuStates
        /// </summary>
        public ReadOnlyCollection<ToolStripItemHandlerBase> ActiveMenus
        {
            get
            {
                // This wraps the list without copying it, so later changes to ToolStripItems show
                // through the returned collection.
                return new ReadOnlyCollection<ToolStripItemHandlerBase>(ToolStripItems);
            }
        }

        /// <summary>
        /// if not null, will be shown whenever this MenuState is active
        /// </summary>
        public virtual ContextMenuStrip ContextMenu
        {
            get
            {
                // Null means no context menu; states that have one override this getter.
                return null;
            }
        }

        #endregion
    }
}
