/*
 * Defines three context-menu states for the solution explorer, one each for a focused solution,
 * project and component, each held as a single static instance. A state's constructor registers
 * its handler singletons in the inherited ToolStripItems list once. Enter binds the shared expand
 * and collapse handlers to commands over SolutionManager.Instance.SolutionExplore and enables the
 * state's handlers. Exit clears those commands and disables the same handlers, so Enter and Exit
 * are meant to be called in pairs. The ContextMenu getter rebuilds the state's own strip on every
 * read from the current handler items.
 */
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;
using Galmevan.BeeKit.Windows.Workflow;
using System.Windows.Forms;

namespace Galmevan.BeeKit.Windows.MenuStates
{
    abstract class SolutionExploreMenuState : SolutionOpenedMenuState
    {
        #region SolutionFocus

        /// <summary>
        /// Solution context menu state.
        /// </summary>
        public class SolutionFocus : SolutionExploreMenuState
        {
            /// <summary>
            /// Created during type initialization, so the private constructor, and the handler
            /// registration in it, run once per state type.
            /// </summary>
            static SolutionFocus _instance = new SolutionFocus();
            private readonly ContextMenuStrip _contextMenuStrip = new ContextMenuStrip();

            /// <summary>
            /// Initializes a new instance of the <see cref="SolutionFocus"/> class.
            /// </summary>
            private SolutionFocus() 
            {
                ToolStripItems.Add(NewProjectHandler.Instance);
                ToolStripItems.Add(ImportProjectHandler.Instance);
                ToolStripItems.Add(UpgradeCurrentSolutionHandler.Instance);
                ToolStripItems.Add(SolutionPropertiesHandler.Instance);
            }

            public override void Enter()
            {
                // New command objects are created on each Enter, so they use whatever explorer
                // SolutionManager holds at that moment rather than one captured earlier.
                ExpandSolutionTreeHandler.Instance.Command = new ExpandSolutionTreeCommand(SolutionManager.Instance.SolutionExplore);
                CollapseSolutionTreeHandler.Instance.Command = new CollapseSolutionTreeCommand(SolutionManager.Instance.SolutionExplore);

                ImportPropertiesHandler.Instance.Enabled = true;
                ExportPropertiesHandler.Instance.Enabled = true;

                SolutionPropertiesHandler.Instance.Enabled = true;
         }

            public override void Exit()
            {
                // Setting the commands to null leaves the expand and collapse handlers with
                // nothing to run until another state's Enter assigns new ones.
                ExpandSolutionTreeHandler.Instance.Command = null;
                CollapseSolutionTreeHandler.Instance.Command = null;

                ImportPropertiesHandler.Instance.Enabled = false;
                ExportPropertiesHandler.Instance.Enabled = false;

                SolutionPropertiesHandler.Instance.Enabled = false;
            }

            public static SolutionFocus Instance
            {
                get { return _instance; }
            }

            public override ContextMenuStrip ContextMenu
            {
                get
                {
                    // Clearing and re-adding on each read keeps the item order fixed. A
                    // ToolStripItem belongs to one owner at a time, so handler menus that also
                    // appear in other states' strips, such as the property export and import
                    // items, are moved back into this strip.
                    _contextMenuStrip.Items.Clear();
                    _contextMenuStrip.Items.Add(ExportSolutionHandler.Instance.ToolStripMenu);
                    // Separators are new objects each time because the old ones are discarded by
                    // Clear.
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(ExportPropertiesHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(ImportPropertiesHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(ValidateSolutionHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(UpgradeCurrentSolutionHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(NewProjectHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(ImportProjectHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(SolutionPropertiesHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(ExpandSolutionTreeHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(CollapseSolutionTreeHandler.Instance.ToolStripMenu);
                    return _contextMenuStrip;
                }
            }
        }

        #endregion
        #region ProjectFocus

        /// <summary>
        /// Project context menu state.
        /// </summary>
        public class ProjectFocus : SolutionExploreMenuState
        {
            static ProjectFocus _instance = new ProjectFocus();
            private readonly ContextMenuStrip _contextMenuStrip = new ContextMenuStrip();

            /// <summary>
            /// Initializes a new instance of the <see cref="ProjectFocus"/> class.
            /// </summary>
            private ProjectFocus()
            {
                ToolStripItems.Add(RemoveProjectHandler.Instance);
                ToolStripItems.Add(AddComponentHandler.Instance);
                ToolStripItems.Add(ProjectPropertiesHandler.Instance);
            }

            public override void Enter()
            {
                 // Same binding as in the solution state; each state sets it again because Exit of
                 // the previous state clears it.
                 ExpandSolutionTreeHandler.Instance.Command = new ExpandSolutionTreeCommand(SolutionManager.Instance.SolutionExplore);
                 CollapseSolutionTreeHandler.Instance.Command = new CollapseSolutionTreeCommand(SolutionManager.Instance.SolutionExplore);

                 ProjectPropertiesHandler.Instance.Enabled = true;
                 ImportPropertiesHandler.Instance.Enabled = true;
                 ExportPropertiesHandler.Instance.Enabled = true;
                 // The project state enables project validation and properties in addition to
                 // property import and export. Exit switches all four back off.
                 ValidateProjectHandler.Instance.Enabled = true;
         }

            public override void Exit()
            {
                 ExpandSolutionTreeHandler.Instance.Command = null;
                 CollapseSolutionTreeHandler.Instance.Command = null;

                 ProjectPropertiesHandler.Instance.Enabled = false;
                 ImportPropertiesHandler.Instance.Enabled = false;
                 ExportPropertiesHandler.Instance.Enabled = false;
                 ValidateProjectHandler.Instance.Enabled = false;
            }

            public static ProjectFocus Instance
            {
                get { return _instance; }
            }

            public override ContextMenuStrip ContextMenu
            {
                get
                {
                    _contextMenuStrip.Items.Clear();
                    _contextMenuStrip.Items.Add(ExportPropertiesHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(ImportPropertiesHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(ValidateProjectHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(AddComponentHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(RemoveProjectHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(ProjectPropertiesHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(ExpandSolutionTreeHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(CollapseSolutionTreeHandler.Instance.ToolStripMenu);
                    return _contextMenuStrip;
                }
            }
        }

        #endregion
        #region ComponentFocus

        /// <summary>
        /// Component context menu state.
        /// </summary>
        public class ComponentFocus : SolutionExploreMenuState
        {
            static ComponentFocus _instance = new ComponentFocus();
            private ContextMenuStrip _contextMenuStrip = new ContextMenuStrip();

            /// <summary>
            /// Initializes a new instance of the <see cref="ComponentFocus"/> class.
            /// </summary>
            private ComponentFocus()
            {
                // The add handler is registered in both the project and component states, which
                // share the same singleton instance.
                ToolStripItems.Add(AddComponentHandler.Instance);
                ToolStripItems.Add(RemoveComponentHandler.Instance);
            }

            public override void SolutionExploreComponentFocus()
            {
                base.SolutionExploreComponentFocus();
            }

            public override void Enter()
            {
                // The base Enter runs first, so the enablement settings below overwrite anything
                // it sets for the add handler.
                base.Enter();

                ExpandSolutionTreeHandler.Instance.Command = new ExpandSolutionTreeCommand(SolutionManager.Instance.SolutionExplore);
                CollapseSolutionTreeHandler.Instance.Command = new CollapseSolutionTreeCommand(SolutionManager.Instance.SolutionExplore);

                // Adding is allowed only when the selected component can hold children and at
                // least one child type is possible. A container with zero possible children and a
                // component that is not a container both leave the add handler disabled.
                CodeBaseAdaptation.ComponentBase selectedComponent = SolutionManager.Instance.SolutionExplore.GetSelectedComponent();
                if (selectedComponent is CodeBaseAdaptation.Interfaces.IComponentContainer)
                {
                    CodeBaseAdaptation.Interfaces.IComponentContainer componentContainer = (CodeBaseAdaptation.Interfaces.IComponentContainer)selectedComponent;
                    if (componentContainer.PossibleChildComponents.Count == 0)
                    {
                        AddComponentHandler.Instance.Enabled = false;
                        // Returns right after disabling; nothing else follows in the method, so
                        // only the early exit differs from the else branch.
                        return;
                    }
                    else
                    {
                        AddComponentHandler.Instance.Enabled = true;
                    }
                }
                else
                {
                    AddComponentHandler.Instance.Enabled = false;
                }
            }

            public override void Exit()
            {
                ExpandSolutionTreeHandler.Instance.Command = null;
                CollapseSolutionTreeHandler.Instance.Command = null;

                base.Exit();
                // Runs after base.Exit, so the add handler is left enabled when this state is
                // left, whatever Enter decided.
                AddComponentHandler.Instance.Enabled = true;
            }

            public static ComponentFocus Instance
            {
                get { return _instance; }
            }

            public override ContextMenuStrip ContextMenu
            {
                get
                {
                    _contextMenuStrip.Items.Clear();
                    // The component menu holds only add, remove and the tree expand and collapse
                    // items.
                    _contextMenuStrip.Items.Add(AddComponentHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(RemoveComponentHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(new ToolStripSeparator());
                    _contextMenuStrip.Items.Add(ExpandSolutionTreeHandler.Instance.ToolStripMenu);
                    _contextMenuStrip.Items.Add(CollapseSolutionTreeHandler.Instance.ToolStripMenu);

                    return _contextMenuStrip;
                }
            }
        }

        #endregion
    }
}
