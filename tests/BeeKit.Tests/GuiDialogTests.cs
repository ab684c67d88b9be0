/*
 * Drives the dialogs that the solution, project, import and code base version commands open while
 * those dialogs are shown. GuiTest.Drive runs a command and hands each dialog it shows to a
 * callback, which returns true once it is done with it. Drive returns the messages shown along the
 * way. The first two tests open the demo solution in a main form and close that form in finally,
 * so a failing assertion does not leave a window open for later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.UserControls;
using Galmevan.BeeKit.Windows.Workflow;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace BeeKit.Tests
{
    /// <summary>
    /// The dialogs the commands open, driven while they are shown. Needs a display (xvfb-run).
    /// </summary>
    public class GuiDialogTests
    {
        internal static MainForm OpenDemo()
        {
            // Earlier windows are forgotten before the demo opens, so they are not taken for this
            // test's dialogs.
            GuiTest.ForgetEarlierWindows();
            return GuiMenuTests.OpenDemo();
        }

        internal static Button Ok(Form dialog)
        {
            // A dialog's OK button is taken to be its AcceptButton.
            return (Button)dialog.AcceptButton;
        }

        [Fact]
        public void PropertiesDialogsWriteNameAndDescriptionBackOnOk()
        {
            using (new TestCodeBase())
            {
                MainForm form = OpenDemo();
                BeeBuilderSolution solution = SolutionManager.Instance.Solution;
                try
                {
                    // Cancel keeps the solution as it was.
                    GuiTest.Drive(() => Assert.False(new PropertiesSolutionCommand().Execute()), dialog =>
                    {
                        GuiMenuTests.Field<NameAndDescription>(dialog, "nameAndDescription").NameText = "Other";
                        ((Button)dialog.CancelButton).PerformClick();
                        return true;
                    });
                    Assert.Equal("LED demo", solution.Name);
                    Assert.False(solution.IsDirty);

                    // A description the solution refuses keeps the dialog open with the error.
                    int step = 0;
                    // The first pass enters a description containing &. The dialog stays open and
                    // shows one message, the callback returns false, and the second pass enters a
                    // plain description, which closes the dialog with step at 2.
                    List<string> messages = GuiTest.Drive(() => Assert.True(new PropertiesSolutionCommand().Execute()), dialog =>
                    {
                        NameAndDescription fields = GuiMenuTests.Field<NameAndDescription>(dialog, "nameAndDescription");
                        fields.NameText = "Lights";
                        fields.DescriptionText = step++ == 0 ? "Red & green" : "Red and green";
                        Ok(dialog).PerformClick();
                        return step == 2;
                    });
                    // The single message comes from the rejected first pass. The values written
                    // back are those of the accepted second pass.
                    Assert.Single(messages);
                    Assert.Equal("Lights", solution.Name);
                    Assert.Equal("Red and green", solution.Description);
                    Assert.True(solution.IsDirty);

                    TreeView tree = GuiMenuTests.Field<TreeView>(form, "treeViewSolutionExplorer");
                    // Nodes[0] is the solution node, and its second child is Router, the project
                    // the command edits.
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    GuiTest.Drive(() => Assert.True(new PropertiesProjectCommand().Execute()), dialog =>
                    {
                        NameAndDescription fields = GuiMenuTests.Field<NameAndDescription>(dialog, "nameAndDescription");
                        Assert.Equal("Router", fields.NameText);
                        fields.NameText = "Relay";
                        fields.DescriptionText = "Passes messages on";
                        Ok(dialog).PerformClick();
                        return true;
                    });
                    Assert.Equal("Relay", solution.Projects[1].Name);
                    Assert.Equal("Passes messages on", solution.Projects[1].Description);
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
            }
        }

        [Fact]
        public void PropertiesImportListsTheProjectsWithTheSelectedOneCheckedThenIsRefused()
        {
            using (new TestCodeBase())
            {
                MainForm form = OpenDemo();
                try
                {
                    TreeView tree = GuiMenuTests.Field<TreeView>(form, "treeViewSolutionExplorer");
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    string[] items = null;
                    List<string> messages = GuiTest.Drive(() => Assert.True(new ImportPropertiesCommand().Execute()), dialog =>
                    {
                        // Each list item carries its project in Tag, and only the project selected
                        // in the tree starts checked.
                        items = ((ImportPropertiesDialog)dialog).Items.Cast<ListViewItem>()
                            .Select(i => ((BeeBuilderProject)i.Tag).Name + " " + i.Checked).ToArray();
                        Ok(dialog).PerformClick();
                        return true;
                    });
                    Assert.Equal(new[] { "Coordinator False", "Router True" }, items);
                    // OK leads to exactly one message, which reports that the import was refused.
                    Assert.Contains("cll.dll", Assert.Single(messages));
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
            }
        }

        [Fact]
        public void CodeBaseVersionCanBeConfirmedOnlyOncePicked()
        {
            using (new TestCodeBase())
            {
                SelectCodeBaseVersionDialog dialog = new SelectCodeBaseVersionDialog();
                dialog.Show();
                ListView list = GuiMenuTests.Field<ListView>(GuiMenuTests.Field<ElementSelector>(dialog, "componentSelector"), "listViewItems");
                // OK stays disabled until a version is picked. Selecting the item at index 1 picks
                // version 2.0.
                Assert.False(Ok(dialog).Enabled);
                list.Items[1].Selected = true;
                Assert.True(Ok(dialog).Enabled);
                Assert.Equal("2.0", dialog.SelectedCodeBaseInfo.Version.VersionString);
                // Show opens the dialog without a modal loop, so the test disposes of it itself.
                dialog.Dispose();
            }
        }
    }
}
