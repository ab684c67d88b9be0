/*
 * Checks which main-window menu and toolbar items are enabled as a solution opens, as the explorer
 * selection moves and after the solution closes, and checks the report that the helper tool
 * writes. The string arrays group private ToolStripItem field names by the state that should
 * enable them. AssertEnabled reads every listed field through Field and compares the enabled set
 * with the union of the groups it is given. OpenDemo and Close drive the shared SolutionManager
 * and MenuStateManager singletons in the order the open and close commands use, so each OpenDemo
 * needs a matching Close. The other test classes reuse Field and Close.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.HelperTools;
using Galmevan.BeeKit.HelperTools.Reporting;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;
using Galmevan.BeeKit.Windows.MenuStates;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>
    /// The menus of the main window in each state: no solution, solution, project and component
    /// selected in the explorer. Needs a display (xvfb-run); the window is never shown.
    /// </summary>
    public class GuiMenuTests
    {
        /// <summary>
        /// Items expected to be enabled in every state. Together the eight groups list all 23 items
        /// that AssertEnabled inspects, so an item that is in none of them is never checked.
        /// </summary>
        private static readonly string[] Always = { "newSolutionToolStripMenuItem", "newSolutionToolStripButton", "openSolutionToolStripMenuItem", "openDemoSolutionToolStripMenuItem", "toolsToolStripMenuItem" };
        private static readonly string[] NoSolution = { "selectCodeBaseMenuItem" };
        /// <summary>
        /// Expected whenever a solution is open, whatever is selected in the explorer.
        /// </summary>
        private static readonly string[] Solution = { "closeSolutionToolStripMenuItem", "saveToolStripMenuItem", "saveToolStripButton", "saveAsToolStripMenuItem", "validateSolutionToolStripMenuItem", "exportSolutionToolStripMenuItem" };
        /// <summary>
        /// Expected only while the solution root node is selected, which is the selection right
        /// after opening.
        /// </summary>
        private static readonly string[] SolutionSelected = { "addProjectToolStripMenuItem", "importProjectToolStripMenuItem", "upgradeCodebaseToolStripMenuItem", "solutionPropertiesToolStripMenuItem" };
        /// <summary>
        /// Expected with the solution node or a project node selected, but not with a component
        /// node.
        /// </summary>
        private static readonly string[] Properties = { "solutionImportPropertiesToolStripMenuItem", "exportPropertiesToolStripButton" };
        private static readonly string[] ProjectSelected = { "removeProjectToolStripMenuItem", "validateProjectToolStripMenuItem", "projectPropertiesToolStripMenuItem" };
        /// <summary>
        /// Expected on a project and on a component that can take children; a leaf component such
        /// as the radio lacks it.
        /// </summary>
        private static readonly string[] AddComponent = { "addSoftwareComponentToolStripMenuItem" };
        /// <summary>
        /// Expected on any component node, but not on the project or solution nodes.
        /// </summary>
        private static readonly string[] RemoveComponent = { "removeSoftwareComponentToolStripMenuItem" };

        /// <summary>
        /// Reads a private instance field by name through reflection, because the designer-made
        /// controls are not public. An unknown name makes GetField return null, so the call throws
        /// NullReferenceException, and a wrong T throws InvalidCastException.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// A main window with a copy of the demo solution open in it, as OpenSolutionCommand leaves
        /// it (without the recent list).
        /// </summary>
        internal static MainForm OpenDemo()
        {
            // The form is built with an empty command line first. Then the demo copy becomes the
            // current solution, and finally SolutionOpened is sent to the current menu state.
            MainForm form = new MainForm(new CommandLineOptions(new string[0]));
            SolutionManager.Instance.Solution = TestCodeBase.OpenDemo("2.0");
            MenuStateManager.Instance.State.SolutionOpened();
            return form;
        }

        /// <summary>As CloseSolutionCommand does once the user has answered.</summary>
        internal static void Close(MainForm form)
        {
            // The solution is cleared before SolutionClosed is sent, and the form is disposed
            // last. The menu test still reads the disposed form's items afterwards.
            SolutionManager.Instance.Solution = null;
            MenuStateManager.Instance.State.SolutionClosed();
            form.Dispose();
        }

        /// <summary>Exactly the items of the groups are enabled.</summary>
        private static void AssertEnabled(MainForm form, params string[][] groups)
        {
            // Lists every inspected name. For example, passing Always and NoSolution expects
            // exactly those 6 of the 23 items to be enabled.
            string[] all = Always.Concat(NoSolution).Concat(Solution).Concat(SolutionSelected).Concat(Properties)
                                 .Concat(ProjectSelected).Concat(AddComponent).Concat(RemoveComponent).ToArray();
            string[] enabled = groups.SelectMany(g => g).ToArray();
            // Both sides are sorted, so order does not matter. Three cases fail the check: an
            // enabled item that is in no passed group, a passed item that is disabled, or a name
            // that appears twice in the groups.
            Assert.Equal(enabled.OrderBy(s => s), all.Where(item => Field<ToolStripItem>(form, item).Enabled).OrderBy(s => s));
        }

        [Fact]
        public void MenusFollowTheSolutionAndTheExplorerSelection()
        {
            using (new TestCodeBase())
            {
                MainForm form = OpenDemo();
                // The first status strip item carries the solution summary text.
                ToolStripItem status = Field<StatusStrip>(form, "statusStrip").Items[0];
                TreeView tree = Field<TreeView>(form, "treeViewSolutionExplorer");
                // The first project node under the solution root.
                TreeNode coordinator = tree.Nodes[0].Nodes[0];
                try
                {
                    AssertEnabled(form, Always, Solution, SolutionSelected, Properties);
                    Assert.Equal("Solution 'LED demo' (code base 2.0)", status.Text);

                    tree.SelectedNode = coordinator;
                    // With a project selected, the solution-level add and import items drop out
                    // while Properties stays enabled.
                    AssertEnabled(form, Always, Solution, Properties, ProjectSelected, AddComponent);

                    // The platform may hold the LED driver; the radio holds nothing.
                    tree.SelectedNode = coordinator.Nodes[0];
                    AssertEnabled(form, Always, Solution, AddComponent, RemoveComponent);
                    tree.SelectedNode = coordinator.Nodes[1];
                    // A component that holds nothing allows only removal.
                    AssertEnabled(form, Always, Solution, RemoveComponent);

                    // The context menu of the state holds the handlers' items, which run their commands.
                    ContextMenuStrip contextMenu = MenuStateManager.Instance.State.ContextMenu;
                    Assert.Contains(RemoveComponentHandler.Instance.ToolStripMenu, contextMenu.Items.Cast<ToolStripItem>());
                    // Add is disabled in the shared menu because the childless radio node is still
                    // selected.
                    Assert.False(AddComponentHandler.Instance.ToolStripMenu.Enabled);
                    // Collapsing first makes the expansion visible, so clicking the handler's item
                    // must really run its command.
                    tree.CollapseAll();
                    ExpandSolutionTreeHandler.Instance.ToolStripMenu.PerformClick();
                    Assert.True(coordinator.Nodes[0].IsExpanded);

                    tree.SelectedNode = tree.Nodes[0];
                    AssertEnabled(form, Always, Solution, SolutionSelected, Properties);
                }
                finally
                {
                    // Close runs in finally so that a failed assertion does not leave the
                    // singletons holding the demo solution for the next test.
                    Close(form);
                }
                // Checked after Close: even though the form is disposed, its items report the
                // no-solution state.
                AssertEnabled(form, Always, NoSolution);
                Assert.Equal("Ready", status.Text);
            }
        }

        [Fact]
        public void HelperToolWritesAReportOfTheOpenSolution()
        {
            using (new TestCodeBase())
            using (BeeBuilderSolution solution = TestCodeBase.OpenDemo("2.0"))
            {
                // Single throws unless the helper tools menu holds exactly one pair; that pair's
                // command is cast to the report command.
                MenuItemCommandPair tool = new HelperToolsMenu().MenuItemCommandPairs.Single();
                string report = ((SolutionReportCommand)tool.Command).WriteReport(solution);

                // The report is written next to the solution file with its extension replaced, for
                // example LedDemo.bksln becomes LedDemo.report.txt.
                Assert.Equal(Path.ChangeExtension(solution.FullFilename, ".report.txt"), report);
                // Line endings are normalised so the checks hold whichever newline the writer
                // used.
                string text = File.ReadAllText(report).Replace("\r\n", "\n");
                Assert.Contains("Solution: LED demo\n", text);
                Assert.Contains("\nProject: Router\n", text);
                // Nested components are indented below their container, with their values.
                Assert.Contains("\n  Component: Board platform\n    gTargetBoard_c = EVB\n    Component: LED driver\n      gLedCount_c = 4\n", text);
                Assert.Contains("gChannel_c = 30", text);
            }
        }
    }
}
