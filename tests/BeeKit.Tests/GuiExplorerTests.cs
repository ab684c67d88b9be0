/*
 * Drives the main window's solution explorer on the demo solution and checks that the tree mirrors
 * the solution and that selection changes reach the explorer service. The test opens the demo and
 * records ComponentEnter and ComponentLeave events into a list. It then selects nodes, edits the
 * solution model directly, and after each change compares the tree's node texts, the selected node
 * and the current menu state. The window is closed in a finally block, and the tree is then
 * checked to be empty while the test code base is still in use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.MenuStates;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>
    /// The solution explorer of the main window: the tree follows the solution, and the selection
    /// is told to the views and the menu states. Needs a display (xvfb-run).
    /// </summary>
    public class GuiExplorerTests
    {
        /// <summary>
        /// Returns the texts of the node's direct children in tree order; grandchildren are not
        /// included, so each expected array lists one level only.
        /// </summary>
        private static string[] Texts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void ExplorerFollowsTheSolutionAndTellsTheSelection()
        {
            using (new TestCodeBase())
            {
                MainForm form = GuiMenuTests.OpenDemo();
                TreeView tree = GuiMenuTests.Field<TreeView>(form, "treeViewSolutionExplorer");
                ISolutionExplore explorer = SolutionManager.Instance.SolutionExplore;
                BeeBuilderSolution solution = SolutionManager.Instance.Solution;
                BeeBuilderProject coordinator = solution.Projects[0];
                List<string> events = new List<string>();
                // The handlers are attached before any selection, so the list records the exact
                // order of notifications; each entry is the event kind followed by the component
                // name.
                explorer.ComponentEnter += (s, e) => events.Add("enter " + e.Value.Name);
                explorer.ComponentLeave += (s, e) => events.Add("leave " + e.Value.Name);
                try
                {
                    TreeNode root = tree.Nodes[0];
                    Assert.Equal("LED demo", root.Text);
                    Assert.Equal(new[] { "Coordinator", "Router" }, Texts(root));
                    TreeNode coordinatorNode = root.Nodes[0];
                    Assert.Equal(new[] { "Board platform", "Radio" }, Texts(coordinatorNode));
                    Assert.Equal(new[] { "LED driver" }, Texts(coordinatorNode.Nodes[0]));

                    // Selecting Radio and then Board platform gives an enter for Radio, a leave
                    // for Radio and then an enter for Board platform, which is the sequence
                    // asserted next.
                    tree.SelectedNode = coordinatorNode.Nodes[1];
                    tree.SelectedNode = coordinatorNode.Nodes[0];
                    Assert.Equal(new[] { "enter Radio", "leave Radio", "enter Board platform" }, events);
                    Assert.Same(coordinator, explorer.GetSelectedProject());
                    // The selected container is the very object stored in the Board platform
                    // node's Tag, so the tree nodes carry the model objects themselves.
                    Assert.Same(coordinatorNode.Nodes[0].Tag, explorer.GetSelectedComponentContainer());

                    // Added components and renamed projects show; the selection stays.
                    coordinator.AddComponent(coordinator.PossibleChildComponents.First(c => c.Name == "Radio"));
                    coordinator.Name = "Hub";
                    // The added Radio shows as a second Radio node after the existing children, so
                    // two children with the same name are both listed.
                    Assert.Equal(new[] { "Board platform", "Radio", "Radio" }, Texts(root.Nodes[0]));
                    Assert.Equal("Hub", root.Nodes[0].Text);
                    Assert.Equal("Board platform", ((ComponentBase)tree.SelectedNode.Tag).Name);

                    // Removing the selected component leaves it and selects its project.
                    events.Clear();
                    tree.SelectedNode = root.Nodes[0].Nodes[1];
                    ComponentBase radio = explorer.GetSelectedComponent();
                    Assert.True(radio.Container.RemoveComponent(radio));
                    // Selecting Radio leaves Board platform and enters Radio; removing Radio then
                    // raises its leave, and no enter follows for the project that takes the
                    // selection.
                    Assert.Equal(new[] { "leave Board platform", "enter Radio", "leave Radio" }, events);
                    Assert.Same(coordinator, tree.SelectedNode.Tag);
                    // When the selection falls back to a project, the menu switches to the
                    // project-focus state, which is compared by its single shared instance.
                    Assert.Same(SolutionExploreMenuState.ProjectFocus.Instance, MenuStateManager.Instance.State);

                    // Projects added and removed; the solution is selected when the selection goes with them.
                    using (BeeBuilderSolution template = BeeBuilderSolution.Open(TestCodeBase.Version("2.0", "Templates/Router.bksln")))
                    {
                        solution.AddProject(template.Projects[0]);
                    }
                    // The template's project is also named Router, so two Router nodes follow the
                    // renamed Hub.
                    Assert.Equal(new[] { "Hub", "Router", "Router" }, Texts(root));
                    tree.SelectedNode = root.Nodes[1].Nodes[1];
                    solution.RemoveProject(solution.Projects[1]);
                    Assert.Equal(new[] { "Hub", "Router" }, Texts(root));
                    // The selected node was under the removed project, so the selection moves up
                    // to the root node.
                    Assert.Same(root, tree.SelectedNode);
                    Assert.Same(SolutionExploreMenuState.SolutionFocus.Instance, MenuStateManager.Instance.State);
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
                Assert.Empty(tree.Nodes);
            }
        }
    }
}
