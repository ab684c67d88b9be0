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
        /// <summary>
        /// Runs <paramref name="run"/>, which opens modal windows. On each tick a message box is
        /// answered with its first button and its text kept; else <paramref name="step"/> is posted
        /// to the last opened window (so a box it opens is answered too) until it returns true. A
        /// failing step closes its window and fails the run.
        /// </summary>
        internal static List<string> Drive(Action run, Func<Form, bool> step)
        {
            List<string> messages = new List<string>();
            bool done = false;
            bool busy = false;
            Exception failure = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                FieldInfo text = top == null ? null : top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    messages.Add((string)text.GetValue(top));
                    top.Controls.OfType<Button>().First().PerformClick();
                }
                else if (!done && !busy && top != null && top.Visible)
                {
                    busy = true;
                    top.BeginInvoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            done = step(top);
                        }
                        catch (Exception e)
                        {
                            failure = e;
                            done = true;
                            top.Close();
                        }
                        busy = false;
                    }));
                }
            };
            timer.Start();
            try
            {
                run();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                throw new Exception("A step failed", failure);
            }
            return messages;
        }

        /// <summary>
        /// The main windows of earlier tests still listen to the SolutionManager singleton: their
        /// handlers are dropped before a new one is made.
        /// </summary>
        internal static void ForgetEarlierWindows()
        {
            foreach (FieldInfo field in typeof(SolutionManager).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(SolutionManager.Instance, null);
                }
            }
        }

        internal static MainForm OpenDemo()
        {
            ForgetEarlierWindows();
            return GuiMenuTests.OpenDemo();
        }

        internal static Button Ok(Form dialog)
        {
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
                    Drive(() => Assert.False(new PropertiesSolutionCommand().Execute()), dialog =>
                    {
                        GuiMenuTests.Field<NameAndDescription>(dialog, "nameAndDescription").NameText = "Other";
                        ((Button)dialog.CancelButton).PerformClick();
                        return true;
                    });
                    Assert.Equal("LED demo", solution.Name);
                    Assert.False(solution.IsDirty);

                    // A description the solution refuses keeps the dialog open with the error.
                    int step = 0;
                    List<string> messages = Drive(() => Assert.True(new PropertiesSolutionCommand().Execute()), dialog =>
                    {
                        NameAndDescription fields = GuiMenuTests.Field<NameAndDescription>(dialog, "nameAndDescription");
                        fields.NameText = "Lights";
                        fields.DescriptionText = step++ == 0 ? "Red & green" : "Red and green";
                        Ok(dialog).PerformClick();
                        return step == 2;
                    });
                    Assert.Single(messages);
                    Assert.Equal("Lights", solution.Name);
                    Assert.Equal("Red and green", solution.Description);
                    Assert.True(solution.IsDirty);

                    TreeView tree = GuiMenuTests.Field<TreeView>(form, "treeViewSolutionExplorer");
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    Drive(() => Assert.True(new PropertiesProjectCommand().Execute()), dialog =>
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
                    List<string> messages = Drive(() => Assert.True(new ImportPropertiesCommand().Execute()), dialog =>
                    {
                        items = ((ImportPropertiesDialog)dialog).Items.Cast<ListViewItem>()
                            .Select(i => ((BeeBuilderProject)i.Tag).Name + " " + i.Checked).ToArray();
                        Ok(dialog).PerformClick();
                        return true;
                    });
                    Assert.Equal(new[] { "Coordinator False", "Router True" }, items);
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
                Assert.False(Ok(dialog).Enabled);
                list.Items[1].Selected = true;
                Assert.True(Ok(dialog).Enabled);
                Assert.Equal("2.0", dialog.SelectedCodeBaseInfo.Version.VersionString);
                dialog.Dispose();
            }
        }
    }
}
