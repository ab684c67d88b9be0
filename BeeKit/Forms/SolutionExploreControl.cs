using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Windows.MenuStates;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Shows the current solution as a tree of its projects and their components, follows the
    /// changes of the solution and its projects, and tells the menu states and the other views
    /// what is selected.
    /// </summary>
    /// <remarks>
    /// Each node holds its BeeBuilderSolution, BeeBuilderProject or ComponentBase in Tag.
    /// </remarks>
    internal class SolutionExploreControl : ISolutionExplore
    {
        #region Variables

        /// <summary>
        /// Indices into the image list of the tree view.
        /// </summary>
        private const int SolutionImageIndex = 0;
        private const int ProjectImageIndex = 1;
        private const int ComponentImageIndex = 2;
        private const int ComponentContainerImageIndex = 3;

        private readonly TreeView _treeView;

        private BeeBuilderSolution _solution;

        /// <summary>
        /// The object whose Enter event was raised last; null when nothing is selected.
        /// </summary>
        private object _selectedObject;

        /// <summary>
        /// Set while the tree is changed in code, so the selection events of the tree view are
        /// not taken for the user's.
        /// </summary>
        private bool _updating;

        /// <summary>
        /// The context menu shown last.
        /// </summary>
        private ContextMenuStrip _contextMenu;

        #endregion

        #region Construction

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="treeView">the tree view that shows the solution</param>
        public SolutionExploreControl(TreeView treeView)
        {
            _treeView = treeView;

            SolutionManager.Instance.SolutionAdded += SolutionAdded;
            SolutionManager.Instance.SolutionRemoving += SolutionRemoving;
            TreeView.AfterSelect += TreeView_AfterSelect;
            TreeView.NodeMouseClick += TreeView_NodeMouseClick;
            TreeView.Disposed += TreeView_Disposed;
        }

        #endregion

        #region ISolutionExplore Members

        public event EventHandler<ObjectEventArgs<BeeBuilderSolution>> SolutionEnter;
        public event EventHandler<ObjectEventArgs<BeeBuilderSolution>> SolutionLeave;

        public event EventHandler<ObjectEventArgs<BeeBuilderProject>> ProjectEnter;
        public event EventHandler<ObjectEventArgs<BeeBuilderProject>> ProjectLeave;

        public event EventHandler<ObjectEventArgs<ComponentBase>> ComponentEnter;
        public event EventHandler<ObjectEventArgs<ComponentBase>> ComponentLeave;

        /// <summary>
        /// The selected project, or the project holding the selected component; null when the
        /// solution or nothing is selected.
        /// </summary>
        public BeeBuilderProject GetSelectedProject()
        {
            for (TreeNode node = TreeView.SelectedNode; node != null; node = node.Parent)
            {
                if (node.Tag is BeeBuilderProject)
                {
                    return (BeeBuilderProject)node.Tag;
                }
            }
            return null;
        }

        public ComponentBase GetSelectedComponent()
        {
            return (TreeView.SelectedNode == null) ? null : TreeView.SelectedNode.Tag as ComponentBase;
        }

        /// <summary>
        /// The selected project, or the selected component when it can hold components.
        /// </summary>
        public IComponentContainer GetSelectedComponentContainer()
        {
            return (TreeView.SelectedNode == null) ? null : TreeView.SelectedNode.Tag as IComponentContainer;
        }

        public void ExpandAll()
        {
            TreeView.ExpandAll();
        }

        public void Collapse()
        {
            TreeView.CollapseAll();
        }

        #endregion

        #region Solution and project events

        private void SolutionAdded(object sender, EventArgs e)
        {
            _solution = SolutionManager.Instance.Solution;
            _solution.NameChanged += Solution_NameChanged;
            _solution.ProjectAdded += Solution_ProjectAdded;
            _solution.ProjectRemoved += Solution_ProjectRemoved;

            TreeNode solutionNode = CreateNode(_solution.Name, _solution, SolutionImageIndex);
            foreach (BeeBuilderProject project in _solution.Projects)
            {
                solutionNode.Nodes.Add(CreateProjectNode(project));
            }
            TreeView.Nodes.Add(solutionNode);
            solutionNode.Expand();
            Select(solutionNode);
        }

        /// <summary>
        /// Raises the leave events of the selection and lets go of the solution; the menu state
        /// is left to whoever closes the solution.
        /// </summary>
        private void SolutionRemoving(object sender, EventArgs e)
        {
            if (_solution == null)
            {
                return;
            }
            ChangeSelection(null);

            _solution.NameChanged -= Solution_NameChanged;
            _solution.ProjectAdded -= Solution_ProjectAdded;
            _solution.ProjectRemoved -= Solution_ProjectRemoved;
            foreach (BeeBuilderProject project in _solution.Projects)
            {
                ChangeProjectEventsBinding(project, false);
            }
            _solution = null;

            _updating = true;
            TreeView.Nodes.Clear();
            _updating = false;
        }

        private void Solution_NameChanged(object sender, EventArgs e)
        {
            TreeView.Nodes[0].Text = _solution.Name;
        }

        private void Solution_ProjectAdded(object sender, BeeBuilderSolution.ProjectEventArgs e)
        {
            TreeNode projectNode = CreateProjectNode(e.Project);
            TreeView.Nodes[0].Nodes.Add(projectNode);
            projectNode.ExpandAll();
        }

        /// <summary>
        /// When the selection was in the removed project, the solution becomes selected.
        /// </summary>
        private void Solution_ProjectRemoved(object sender, BeeBuilderSolution.ProjectEventArgs e)
        {
            ChangeProjectEventsBinding(e.Project, false);
            TreeNode projectNode = FindNode(TreeView.Nodes, e.Project);
            if (projectNode != null)
            {
                ReplaceNodes(projectNode, delegate { projectNode.Remove(); });
            }
        }

        private void Project_NameChanged(object sender, EventArgs e)
        {
            TreeNode projectNode = FindNode(TreeView.Nodes, sender);
            if (projectNode != null)
            {
                projectNode.Text = ((BeeBuilderProject)sender).Name;
            }
        }

        /// <summary>
        /// Builds the component nodes of the project again; a removed selection falls back to the
        /// project.
        /// </summary>
        private void Project_ComponentsChanged(object sender, EventArgs e)
        {
            TreeNode projectNode = FindNode(TreeView.Nodes, sender);
            if (projectNode != null)
            {
                ReplaceNodes(projectNode, delegate
                {
                    projectNode.Nodes.Clear();
                    AddComponentNodes(projectNode.Nodes, ((BeeBuilderProject)sender).Components);
                    projectNode.ExpandAll();
                });
            }
        }

        private void ChangeProjectEventsBinding(BeeBuilderProject project, bool doListen)
        {
            if (doListen)
            {
                project.NameChanged += Project_NameChanged;
                project.ComponentsChanged += Project_ComponentsChanged;
            }
            else
            {
                project.NameChanged -= Project_NameChanged;
                project.ComponentsChanged -= Project_ComponentsChanged;
            }
        }

        #endregion

        #region Tree view events

        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!_updating)
            {
                ChangeSelection(e.Node);
            }
        }

        /// <summary>
        /// A right click selects the node and shows the context menu of the state it leads to.
        /// The states share the handlers' items, and Mono draws an item only in the strip that
        /// showed it until that strip lets it go: the menu shown last is emptied first.
        /// </summary>
        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Select(e.Node);
                if (_contextMenu != null)
                {
                    _contextMenu.Items.Clear();
                }
                _contextMenu = MenuStateManager.Instance.State.ContextMenu;
                if (_contextMenu != null)
                {
                    _contextMenu.Show(TreeView, e.Location);
                }
            }
        }

        /// <summary>
        /// The solution manager outlives the window, so its events are let go with the tree.
        /// </summary>
        private void TreeView_Disposed(object sender, EventArgs e)
        {
            SolutionManager.Instance.SolutionAdded -= SolutionAdded;
            SolutionManager.Instance.SolutionRemoving -= SolutionRemoving;
        }

        #endregion

        #region Private Methods

        private TreeNode CreateNode(string text, object tag, int imageIndex)
        {
            TreeNode node = new TreeNode(text, imageIndex, imageIndex);
            node.Tag = tag;
            return node;
        }

        private TreeNode CreateProjectNode(BeeBuilderProject project)
        {
            ChangeProjectEventsBinding(project, true);
            TreeNode projectNode = CreateNode(project.Name, project, ProjectImageIndex);
            AddComponentNodes(projectNode.Nodes, project.Components);
            return projectNode;
        }

        /// <summary>
        /// Adds a node per component, and below a container component the nodes of its own
        /// components. Null entries are skipped.
        /// </summary>
        private void AddComponentNodes(TreeNodeCollection nodes, IEnumerable<ComponentBase> components)
        {
            foreach (ComponentBase component in components)
            {
                if (component != null)
                {
                    IComponentContainer container = component as IComponentContainer;
                    TreeNode node = CreateNode(component.Name, component, (container != null) ? ComponentContainerImageIndex : ComponentImageIndex);
                    if (container != null)
                    {
                        AddComponentNodes(node.Nodes, container.Components);
                    }
                    nodes.Add(node);
                }
            }
        }

        private TreeNode FindNode(TreeNodeCollection nodes, object tag)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == tag)
                {
                    return node;
                }
                TreeNode found = FindNode(node.Nodes, tag);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs a change of the tree below or at the given node, then selects the same object
        /// again, or the node's parent (or the node itself when it stays) when the object is gone.
        /// </summary>
        private void ReplaceNodes(TreeNode node, MethodInvoker change)
        {
            TreeNode fallback = node.Parent ?? node;
            _updating = true;
            change();
            _updating = false;

            TreeNode selected = FindNode(TreeView.Nodes, _selectedObject);
            if (selected == null)
            {
                selected = (node.TreeView == TreeView) ? node : fallback;
            }
            Select(selected);
        }

        private void Select(TreeNode node)
        {
            _updating = true;
            TreeView.SelectedNode = node;
            _updating = false;
            ChangeSelection(node);
        }

        /// <summary>
        /// Raises the leave event of the old selection and the enter event of the new one, then
        /// moves the menu state to the kind of node selected (also when the object stays the same,
        /// since what may be done with it can have changed).
        /// </summary>
        private void ChangeSelection(TreeNode node)
        {
            object selectedObject = (node == null) ? null : node.Tag;
            if (selectedObject != _selectedObject)
            {
                RaiseEvent(SolutionLeave, _selectedObject);
                RaiseEvent(ProjectLeave, _selectedObject);
                RaiseEvent(ComponentLeave, _selectedObject);
                _selectedObject = selectedObject;
                RaiseEvent(SolutionEnter, _selectedObject);
                RaiseEvent(ProjectEnter, _selectedObject);
                RaiseEvent(ComponentEnter, _selectedObject);
            }

            if (selectedObject is ComponentBase)
            {
                MenuStateManager.Instance.State.SolutionExploreComponentFocus();
            }
            else if (selectedObject is BeeBuilderProject)
            {
                MenuStateManager.Instance.State.SolutionExploreProjectFocus();
            }
            else if (selectedObject is BeeBuilderSolution)
            {
                MenuStateManager.Instance.State.SolutionExploreSolutionFocus();
            }
        }

        /// <summary>
        /// Raises the event when the object is of the event's kind.
        /// </summary>
        private void RaiseEvent<TObject>(EventHandler<ObjectEventArgs<TObject>> handler, object value) where TObject : class
        {
            TObject typedValue = value as TObject;
            if (typedValue != null && handler != null)
            {
                handler(this, new ObjectEventArgs<TObject>(typedValue));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the tree view that shows the solution
        /// </summary>
        public TreeView TreeView
        {
            get { return _treeView; }
        }

        #endregion
    }
}
