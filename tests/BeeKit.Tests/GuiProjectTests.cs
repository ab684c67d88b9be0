/*
 * Drives the project and component commands, the property grid's external editor and the output
 * pane against a demo solution open in a real main window. Each test opens the demo through
 * GuiDialogTests.OpenDemo and acts through the SolutionManager, DirectoryPathsHelper and handler
 * singletons. Each test closes the form in finally through GuiMenuTests.Close, so the next test
 * starts without a solution. Commands that open dialogs run inside GuiTest.Drive. Its callback
 * fills in each dialog and returns true when the driving is done, and a trailing argument gives
 * the button text for message boxes. The list it returns holds the message texts that the
 * assertions compare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;
using Galmevan.BeeKit.Windows.Forms.UserControls;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.Windows.Workflow;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>
    /// Projects (G14), components (G17), the external editor in the grid (G18) and the output pane
    /// with the status strip (G19), through the commands and controls of the main window; the
    /// sample code base's wizard and editor (stubs/SampleWizard, stubs/SampleEditor) run in them.
    /// Needs a display (xvfb-run).
    /// </summary>
    public class GuiProjectTests
    {
        /// <summary>
        /// Forwards to the reflection helper shared with the menu tests.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return GuiMenuTests.Field<T>(owner, name);
        }

        /// <summary>
        /// Reads a project property's string value; the cast throws if the named property is not a
        /// ValueProperty.
        /// </summary>
        private static string Value(BeeBuilderProject project, string name)
        {
            return ((ValueProperty)TestCodeBase.Property(project, name)).Value;
        }

        /// <summary>Picks the project template and names the project in a NewProjectDialog.</summary>
        private static void PickTemplate(Form dialog, string template, string name)
        {
            // The template type is looked up by its text under the first category node; Single
            // throws if none or several match.
            TreeView types = Field<TreeView>(dialog, "treeViewProjectTypes");
            types.SelectedNode = types.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == template);
            // Only the first template of the chosen type is ever picked.
            Field<ListView>(dialog, "listViewTemplates").Items[0].Selected = true;
            Field<TextBox>(dialog, "textBoxProjectName").Text = name;
            GuiDialogTests.Ok(dialog).PerformClick();
        }

        [Fact]
        public void AddAndImportProjectRunTheProjectWizardAndRemoveProjectAsksFirst()
        {
            // The settings object is shared and persisted. The two values the commands may change
            // are kept here, then written back and saved in finally.
            Settings settings = DirectoryPathsHelper.Instance.Settings;
            string oldDefault = settings.DefaultSolutionDirectory;
            string oldImport = settings.LastImportProject;
            using (new TestCodeBase())
            {
                MainForm form = GuiDialogTests.OpenDemo();
                BeeBuilderSolution solution = SolutionManager.Instance.Solution;
                try
                {
                    // The sample wizard joins the Router template to the demo's network (channel 15).
                    // Adding a project leaves the stored folder for new solutions as it was.
                    DirectoryPathsHelper.Instance.DefaultSolutionDirectory = solution.SolutionPath;
                    // Execute must report success; the callback picks the Router template, names
                    // the project Relay and returns true to end the driving.
                    GuiTest.Drive(() => Assert.True(new NewProjectWizardCommand().Execute()), dialog => { PickTemplate(dialog, "Router", "Relay"); return true; });
                    // Adding a project must not change the stored default folder that was just
                    // set.
                    Assert.Equal(solution.SolutionPath, DirectoryPathsHelper.Instance.DefaultSolutionDirectory);
                    // The new project is appended third, after the demo's two projects; the final
                    // name list shows that order.
                    Assert.Equal("Relay", solution.Projects[2].Name);
                    Assert.Equal("Relay board of LED demo.", solution.Projects[2].Description);
                    Assert.Equal("15", Value(solution.Projects[2], "gChannel_c"));
                    // Adding a project marks the solution dirty.
                    Assert.True(solution.IsDirty);

                    // A solution of another code base version is refused; one of the same version offers its projects.
                    string[] files = { TestCodeBase.CopyToTemp("1.0", "Demos/LedDemo.bksln"), TestCodeBase.CopyToTemp("2.0", "Templates/Coordinator.bksln") };
                    // step counts the solution files offered. The first (code base 1.0) is refused
                    // with one message and the dialog stays open. The second (2.0) lets a template
                    // be picked, and returning true at step 2 ends the driving.
                    int step = 0;
                    List<string> messages = GuiTest.Drive(() => Assert.True(new ImportProjectCommand().Execute()), dialog =>
                    {
                        FileLocation file = Field<FileLocation>(dialog, "fileLocation");
                        file.LocationString = files[step++];
                        // The private selection handler is invoked by reflection after the
                        // location is set, so the dialog processes the chosen file at this point.
                        typeof(FileLocation).GetMethod("OnSolutionFileSelected", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(file, null);
                        if (step == 2)
                        {
                            PickTemplate(dialog, "Coordinator", "Hub");
                        }
                        return step == 2;
                    });
                    // Exactly one message: the mismatch text, formatted with the offered file's
                    // version and then the open solution's version.
                    Assert.Equal(new[] { string.Format(Resources.MsgCodebaseVersionMismatch, "1.0", "2.0") }, messages);
                    // The imported project is appended fourth.
                    Assert.Equal("Hub board of LED demo.", solution.Projects[3].Description);

                    TreeView tree = Field<TreeView>(form, "treeViewSolutionExplorer");
                    // Node index 3 under the root is the imported Hub project.
                    tree.SelectedNode = tree.Nodes[0].Nodes[3];
                    string question = string.Format(Resources.MsgDeleteProject, "Hub");
                    // Answering No keeps the project and makes Execute return false. The same
                    // question is asked once on each run.
                    Assert.Equal(new[] { question }, GuiTest.Drive(() => Assert.False(new RemoveProjectCommand().Execute()), f => false, "No"));
                    Assert.Equal(new[] { question }, GuiTest.Drive(() => Assert.True(new RemoveProjectCommand().Execute()), f => false, "Yes"));
                    // After Yes, only the two demo projects and Relay remain, in their original
                    // order.
                    Assert.Equal(new[] { "Coordinator", "Router", "Relay" }, solution.Projects.Select(p => p.Name));
                }
                finally
                {
                    // The form is closed before the settings are restored, and Save persists the
                    // old values for later runs.
                    GuiMenuTests.Close(form);
                    settings.DefaultSolutionDirectory = oldDefault;
                    settings.LastImportProject = oldImport;
                    settings.Save();
                }
            }
        }

        [Fact]
        public void ExplorerContextMenusDrawTheSharedItemsOfEachState()
        {
            using (new TestCodeBase())
            {
                MainForm form = GuiDialogTests.OpenDemo();
                TreeView tree = Field<TreeView>(form, "treeViewSolutionExplorer");
                // The control is held as object, and its private click handler is looked up on its
                // runtime type.
                object explorer = Field<SolutionExploreControl>(form, "_solutionExploreControl");
                MethodInfo click = explorer.GetType().GetMethod("TreeView_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                ToolStripItem add = AddComponentHandler.Instance.ToolStripMenu;
                try
                {
                    // Right clicks on a project, then on a container component: both menus hold the
                    // shared Add Software Component item, which the menu shown must draw.
                    form.Show();
                    // First the first project node, then its first component, which holds
                    // children.
                    foreach (TreeNode node in new[] { tree.Nodes[0].Nodes[0], tree.Nodes[0].Nodes[0].Nodes[0] })
                    {
                        // A right click with a click count of one at point 0,0 is passed straight
                        // to the private handler.
                        click.Invoke(explorer, new object[] { tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0) });
                        // A ToolStripItem sits in only one strip at a time. The item's current
                        // parent must be its owner, meaning the menu just opened has taken the
                        // shared item.
                        Assert.Same(add.Owner, add.GetCurrentParent());
                        ((ContextMenuStrip)add.Owner).Close();
                    }
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
            }
        }

        [Fact]
        public void AddComponentOffersTheContainersPossibleChildrenAndRemoveComponentAsksFirst()
        {
            using (new TestCodeBase())
            {
                MainForm form = GuiDialogTests.OpenDemo();
                TreeView tree = Field<TreeView>(form, "treeViewSolutionExplorer");
                // Looked up through a Func on each use, so every access sees the tree as the last
                // command left it.
                Func<TreeNode> platform = () => tree.Nodes[0].Nodes[0].Nodes[0];
                try
                {
                    tree.SelectedNode = platform();
                    // Filled inside the dialog callback and checked after the command returns.
                    string[] offered = null;
                    GuiTest.Drive(() => Assert.True(new AddComponentCommand().Execute()), dialog =>
                    {
                        ListView list = Field<ListView>(Field<ElementSelector>(dialog, "componentSelector"), "listViewItems");
                        offered = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                        // OK stays disabled until an item of the list is selected.
                        Assert.False(GuiDialogTests.Ok(dialog).Enabled);
                        list.Items[0].Selected = true;
                        GuiDialogTests.Ok(dialog).PerformClick();
                        return true;
                    });
                    // The platform offers exactly one possible child type.
                    Assert.Equal(new[] { "LED driver" }, offered);
                    // Two children now: the LED driver already in the demo plus the one just
                    // added.
                    Assert.Equal(2, platform().Nodes.Count);

                    // The radio holds nothing: no dialog.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[1];
                    // Execute returns false directly, so no Drive wraps this call.
                    Assert.False(new AddComponentCommand().Execute());

                    // The newly added driver is the second child of the platform.
                    tree.SelectedNode = platform().Nodes[1];
                    // One question on each run; No keeps the component and makes Execute return
                    // false.
                    Assert.Single(GuiTest.Drive(() => Assert.False(new RemoveComponentCommand().Execute()), f => false, "No"));
                    tree.SelectedNode = platform().Nodes[1];
                    Assert.Single(GuiTest.Drive(() => Assert.True(new RemoveComponentCommand().Execute()), f => false, "Yes"));
                    // Yes removed the added driver, leaving one child.
                    Assert.Single(platform().Nodes);
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
            }
        }

        [Fact]
        public void PreferredExternalEditorOpensFromTheGridAndTheHelpFollowsTheSelectedProperty()
        {
            using (new TestCodeBase())
            {
                MainForm form = GuiDialogTests.OpenDemo();
                List<string> described = new List<string>();
                // Records each selected property's display name in the order the event fires.
                Field<PropertyGridControl>(form, "_propertyGridControl").ComponentPropertySelected += (s, e) => described.Add(e.Value.DisplayName);
                PropertyGrid grid = Field<PropertyGrid>(form, "propertyGridComponentProperties");
                try
                {
                    TreeView tree = Field<TreeView>(form, "treeViewSolutionExplorer");
                    // The first child of the first component of the first project, the LED driver.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0];
                    GridItem root = grid.SelectedGridItem;
                    // Climbs from the selected grid item to the root of the grid's item tree; the
                    // root's first child holds the rows searched by label.
                    while (root.Parent != null)
                    {
                        root = root.Parent;
                    }
                    foreach (string label in new[] { "Use the pin table", "LED count" })
                    {
                        // Each selection must raise ComponentPropertySelected once, which builds
                        // the list checked below. The last selection, LED count, stays selected
                        // for the editor step.
                        grid.SelectedGridItem = root.GridItems[0].GridItems.Cast<GridItem>().Single(i => i.Label == label);
                    }
                    Assert.Equal(new[] { "Use the pin table", "LED count" }, described);

                    // The row's "..." button (Mono's grid view) opens the sample NumberEditor, the property's editor.
                    Control view = Field<Control>(grid, "property_grid_view");
                    // DialogButtonClicked is private on the grid view's runtime type. It is
                    // invoked with a null sender while LED count is the selected row.
                    MethodInfo click = view.GetType().GetMethod("DialogButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance);
                    GuiTest.Drive(() => click.Invoke(view, new object[] { null, EventArgs.Empty }), dialog =>
                    {
                        // The editor dialog holds a single NumericUpDown; Single throws otherwise.
                        dialog.Controls.OfType<NumericUpDown>().Single().Value = 6;
                        GuiDialogTests.Ok(dialog).PerformClick();
                        return true;
                    });
                    // The value chosen in the editor reaches the first project's property as the
                    // string "6".
                    Assert.Equal("6", Value(SolutionManager.Instance.Solution.Projects[0], "gLedCount_c"));
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
            }
        }

        [Fact]
        public void OutputPaneLogsExportAndPropertyProgressAndTheStatusStripFollows()
        {
            using (new TestCodeBase())
            {
                MainForm form = GuiDialogTests.OpenDemo();
                BeeBuilderSolution solution = SolutionManager.Instance.Solution;
                RichTextBox output = Field<RichTextBox>(form, "richTextBoxOutputList");
                ToolStripItem status = Field<StatusStrip>(form, "statusStrip").Items[0];
                try
                {
                    // As the export dialog's worker joins the exporter once past the licence check.
                    string during = null;
                    // The export runs on a second thread. status.Text is read there right after
                    // SolutionExport is set, so it records the text shown while an export is
                    // registered.
                    Thread worker = new Thread(() =>
                    {
                        SolutionDirectoryExporter exporter = new SolutionDirectoryExporter(solution);
                        SolutionManager.Instance.SolutionExport = exporter;
                        during = status.Text;
                        // An existing export directory is overwritten instead of stopping the
                        // export.
                        exporter.ExportDirectoryExists += (s, e) => e.Overwrite = true;
                        exporter.Export(solution.Projects);
                        SolutionManager.Instance.SolutionExport = null;
                    });
                    worker.Start();
                    // The UI thread keeps pumping messages until the worker ends. A blocking Join
                    // here could stall any work the worker sends to the window thread.
                    while (worker.IsAlive)
                    {
                        Application.DoEvents();
                    }
                    Assert.Equal("Exporting the solution...", during);
                    Assert.Contains(string.Format(Resources.GuiExportingSolution, "LED demo", solution.SolutionPath), output.Text);
                    Assert.Contains(string.Format(Resources.GuiProjectExported, "Router"), output.Text);

                    // As the property commands join their exporter and importer.
                    SolutionManager.Instance.PropertyExporter = new ProjectPropertiesExporter(solution.Projects[1]);
                    SolutionManager.Instance.PropertyExporter.Export(false);
                    SolutionManager.Instance.PropertyExporter = null;
                    SolutionManager.Instance.PropertyImporter = new ProjectDirectoryImporter(solution.Projects[1]);
                    SolutionManager.Instance.PropertyImporter.Import(true);
                    SolutionManager.Instance.PropertyImporter = null;
                    Assert.Contains(string.Format(Resources.GuiExportedPropertiesFromProject, "Router"), output.Text);
                    Assert.Contains(string.Format(Resources.GuiImportedPropertiesFromProject, "Router"), output.Text);

                    // The status strip follows a renamed solution.
                    solution.Name = "Lights";
                    // Renaming the open solution updates the status text without any command.
                    Assert.Equal("Solution 'Lights' (code base 2.0)", status.Text);
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
                // After Close the output pane is empty again.
                Assert.Equal("", output.Text);
            }
        }
    }
}
