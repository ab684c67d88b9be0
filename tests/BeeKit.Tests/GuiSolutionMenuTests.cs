/*
 * Drives the Solution menu's export, property export, validation and upgrade commands on a real
 * main window, then checks the message boxes, dialogs, error list, files and status they leave
 * behind. WithDemo and the upgrade test point the code base at the sample through TestCodeBase and
 * open a temporary copy of a demo solution. Every modal window a command opens is handled by
 * GuiTest.Drive, whose step fills in or cancels the dialog while message boxes are answered and
 * their texts collected. Messages and AssertNameConflict wrap Drive for commands that must open
 * nothing but message boxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.UserControls;
using Galmevan.BeeKit.Windows.MenuStates;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.Windows.Workflow;
using LanmeVia.Controls;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>
    /// The Solution menu's export, properties, validate and upgrade jobs (G10-G13) through their
    /// commands on a main window. Needs a display (xvfb-run).
    /// </summary>
    public class GuiSolutionMenuTests
    {
        /// <summary>
        /// The message box text the tests expect once for each project whose export or property
        /// export is refused.
        /// </summary>
        private const string Refusal = "BeeKit returned an error while trying to access cll.dll\r\n";

        /// <summary>
        /// Runs <paramref name="test"/> on a main window with the 2.0 demo open (its Router has an
        /// invalid channel). The window is the program's main window with a handle, so messages
        /// from the export worker reach the driven thread.
        /// </summary>
        private static void WithDemo(Action<MainForm, BeeBuilderSolution> test)
        {
            using (new TestCodeBase())
            {
                // The previous main window is kept so the finally block restores the shared static
                // even when the test fails.
                MainForm oldMainForm = AppEntry.objMainForm;
                MainForm form = GuiDialogTests.OpenDemo();
                AppEntry.objMainForm = form;
                // Reading Handle creates the window handle if it does not exist yet, so the window
                // can receive messages before any command runs.
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                try
                {
                    test(form, SolutionManager.Instance.Solution);
                }
                finally
                {
                    // The old main window is restored before this one is closed.
                    AppEntry.objMainForm = oldMainForm;
                    GuiMenuTests.Close(form);
                }
            }
        }

        /// <summary>Runs a command that must show no window but message boxes, and returns their texts.</summary>
        private static List<string> Messages(Func<bool> command, bool result, string answer = null)
        {
            string shown = null;
            // The command's result is asserted inside the driven action. Any window that is not a
            // message box is recorded, closed and ends the driving, so the Assert.Null below fails
            // the test.
            List<string> messages = GuiTest.Drive(() => Assert.Equal(result, command()), window =>
            {
                shown = window.Name;
                window.Close();
                return true;
            }, answer);
            Assert.Null(shown);
            return messages;
        }

        /// <summary>With two projects of one name the command only tells so.</summary>
        private static void AssertNameConflict(BeeBuilderSolution solution, Func<bool> command, bool result)
        {
            // Giving the second project the first one's name creates the conflict. The expected
            // result differs by command: true for the solution export, false for the property
            // export. The name is set back so later steps see the demo unchanged.
            solution.Projects[1].Name = "Coordinator";
            Assert.Equal(new[] { string.Format(Resources.MsgProjectNameConflict, "Coordinator") }, Messages(command, result));
            solution.Projects[1].Name = "Router";
        }

        private static string[] Checked(IEnumerable<ListViewItem> items)
        {
            // Each item's Tag holds the project it stands for.
            return items.Where(i => i.Checked).Select(i => ((BeeBuilderProject)i.Tag).Name).ToArray();
        }

        [Fact]
        public void ExportChecksNamesAndValidationThenExportsTheCheckedProjectsBehindTheLicenceCheck()
        {
            WithDemo((form, solution) =>
            {
                AssertNameConflict(solution, () => new ExportSolutionCommand().Execute(), true);
                string invalid = string.Format(Resources.MsgQuestionSolutionValidationFailedContinueExport, "LED demo");
                // A fresh command runs past the restored names into the failed validation caused
                // by the Router's channel. Answering No gives only that question and still returns
                // true.
                Assert.Equal(new[] { invalid }, Messages(() => new ExportSolutionCommand().Execute(), true, "No"));

                // The validation warning is answered Yes; the export of the Router is refused.
                string[] items = null;
                List<string> messages = GuiTest.Drive(() => Assert.True(new ExportSolutionCommand().Execute()), dialog =>
                {
                    ListView.ListViewItemCollection projects = GuiMenuTests.Field<SelectProjects>(dialog, "selectProjects").Items;
                    items = Checked(projects.Cast<ListViewItem>());
                    // Both projects start checked; unchecking item 0 (Coordinator) leaves only the
                    // Router, so exactly one Refusal follows the warning.
                    projects[0].Checked = false;
                    GuiDialogTests.Ok(dialog).PerformClick();
                    return true;
                });
                Assert.Equal(new[] { "Coordinator", "Router" }, items);
                Assert.Equal(new[] { invalid, Refusal }, messages);
                // The refused export leaves one error entry, no Router folder, no export in
                // progress and the status bar back on the solution's title.
                Assert.Single(GuiMenuTests.Field<ListView>(form, "listViewErrorList").Items);
                Assert.False(Directory.Exists(Path.Combine(solution.SolutionPath, "Router")));
                Assert.Null(SolutionManager.Instance.SolutionExport);
                Assert.Equal("Solution 'LED demo' (code base 2.0)", GuiMenuTests.Field<StatusStrip>(form, "statusStrip").Items[0].Text);
            });
        }

        [Fact]
        public void PropertiesExportChecksNamesThenIsRefusedForEachCheckedProject()
        {
            WithDemo((form, solution) =>
            {
                AssertNameConflict(solution, () => new ExportPropertiesCommand().Execute(), false);

                // With the solution selected every project is checked.
                string[] items = null;
                // Both checked projects are refused in turn, giving one Refusal each, and the
                // exporter is cleared afterwards.
                List<string> messages = GuiTest.Drive(() => Assert.True(new ExportPropertiesCommand().Execute()), dialog =>
                {
                    items = Checked(((ExportPropertiesDialog)dialog).Items.Cast<ListViewItem>());
                    GuiDialogTests.Ok(dialog).PerformClick();
                    return true;
                });
                Assert.Equal(new[] { "Coordinator", "Router" }, items);
                Assert.Equal(new[] { Refusal, Refusal }, messages);
                Assert.Null(SolutionManager.Instance.PropertyExporter);
            });
        }

        [Fact]
        public void ValidationFillsTheErrorListAndAClickedErrorIsShown()
        {
            WithDemo((form, solution) =>
            {
                ListView errors = GuiMenuTests.Field<ListView>(form, "listViewErrorList");
                TabControl tabs = GuiMenuTests.Field<TabControl>(form, "tabControlUserFeedBack");
                TreeView tree = GuiMenuTests.Field<TreeView>(form, "treeViewSolutionExplorer");
                // Starting on the second tab shows that validation brings the first tab forward.
                tabs.SelectedIndex = 1;
                Assert.True(new ValidateSolutionCommand().Execute());
                Assert.Equal(0, tabs.SelectedIndex);
                // The demo's only error is the Router's radio channel; column 2 holds its origin
                // path.
                Assert.Equal("Router / Radio / gChannel_c", errors.Items.Cast<ListViewItem>().Single().SubItems[2].Text);

                // Validating the first project node clears the list, and validating the second
                // brings the Router's error back.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                new ValidateProjectCommand().Execute();
                Assert.Empty(errors.Items);
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                new ValidateProjectCommand().Execute();
                errors.Items[0].Focused = true;

                string[] shown = null;
                // Control.OnClick is protected, so it is invoked through reflection. Running it
                // inside Drive lets the step read the error window it opens and close it with OK.
                GuiTest.Drive(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(errors, new object[] { EventArgs.Empty }), dialog =>
                {
                    shown = new[] { "textBoxError", "textBoxOrigin", "textBoxHelp" }.Select(name => GuiMenuTests.Field<TextBox>(dialog, name).Text).ToArray();
                    GuiDialogTests.Ok(dialog).PerformClick();
                    return true;
                });
                Assert.StartsWith("The 'value' attribute is invalid", shown[0]);
                Assert.Equal(new[] { "Router / Radio / gChannel_c", "The radio channel, 11 to 26." }, shown.Skip(1));
            });
        }

        [Fact]
        public void UpgradeIsRefusedForAnUnsavedSolutionAndPreviewsBesideTheExportedFiles()
        {
            using (new TestCodeBase())
            {
                // Handlers left on the SolutionManager singleton by earlier tests' windows are
                // dropped before this window subscribes.
                GuiTest.ForgetEarlierWindows();
                MainForm form = new MainForm(new CommandLineOptions(new string[0]));
                BeeBuilderSolution solution = TestCodeBase.OpenDemo("1.0");
                SolutionManager.Instance.Solution = solution;
                MenuStateManager.Instance.State.SolutionOpened();
                // The 1.0 demo is exported first, overwriting any existing folder, so the upgrade
                // finds generated files; radio is the Router's header among them.
                SolutionDirectoryExporter exporter = new SolutionDirectoryExporter(solution);
                exporter.ExportDirectoryExists += (sender, e) => e.Overwrite = true;
                exporter.Export(solution.Projects);
                string radio = Path.Combine(solution.SolutionPath, "Router/Source/Radio.h");
                try
                {
                    solution.Description = "Changed";
                    // With an unsaved description change, the upgrade stops at the save request
                    // and returns false.
                    Assert.Equal(new[] { Resources.MsgPleaseSaveBeforeUpgrade }, Messages(() => new UpgradeSolutionCommand().Execute(), false));

                    // Saved: the files page previews the upgrade; Cancel leaves the solution as it was.
                    solution.Save();
                    // The first call selects the first target version, presses Next and returns
                    // false so a later tick drives the files page. The second call previews, then
                    // cancels.
                    int step = 0;
                    List<string> messages = GuiTest.Drive(() => new UpgradeSolutionCommand().Execute(), wizard =>
                    {
                        if (step++ == 0)
                        {
                            GuiWizardTests.List(wizard, "versionSelector").Items[0].Selected = true;
                            GuiWizardTests.Next(wizard);
                            return false;
                        }
                        GuiMenuTests.Field<Button>(wizard, "buttonPreview").PerformClick();
                        GuiMenuTests.Field<Button>(GuiMenuTests.Field<Wizard>(wizard, "wizard"), "buttonCancel").PerformClick();
                        return true;
                    });
                    // The preview gives one message naming a .preview file that holds the new text
                    // while Radio.h stays unchanged. Cancel keeps the same solution object open.
                    Assert.Contains(".preview", Assert.Single(messages));
                    Assert.Contains("checked at start-up", File.ReadAllText(radio + ".preview"));
                    Assert.DoesNotContain("checked at start-up", File.ReadAllText(radio));
                    Assert.Same(solution, SolutionManager.Instance.Solution);
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
            }
        }
    }
}
