/*
 * Drives the demo-solution and code-base upgrade wizards on a fresh main window, checking which
 * messages each page raises and what the finished wizard leaves behind. Each test points the code
 * base at the sample through TestCodeBase, drops earlier windows' handlers and builds a MainForm.
 * It then runs the command inside GuiTest.Drive with a step that counts its own calls to decide
 * what to do on each page. Next and List reach controls nested in the wizard form by field name
 * through GuiMenuTests.Field.
 */
using System.Collections.Generic;
using System.IO;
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
    /// The Open Demo Solution (G7) and Upgrade Codebase (G13) wizards, driven through their
    /// commands. Needs a display (xvfb-run).
    /// </summary>
    public class GuiWizardTests
    {
        /// <summary>
        /// Clicks Next on the Wizard control in the form's wizard field. When a page refuses to
        /// move on, the message box it shows is answered by Drive.
        /// </summary>
        internal static void Next(Form wizard)
        {
            GuiMenuTests.Field<Button>(GuiMenuTests.Field<Wizard>(wizard, "wizard"), "buttonNext").PerformClick();
        }

        /// <summary>
        /// The list view inside the named ElementSelector field, where the tests choose demos and
        /// target versions by selecting items.
        /// </summary>
        internal static ListView List(Form wizard, string selector)
        {
            return GuiMenuTests.Field<ListView>(GuiMenuTests.Field<ElementSelector>(wizard, selector), "listViewItems");
        }

        [Fact]
        public void DemoWizardNeedsADemoAndANameThenTheCopyIsOpened()
        {
            string destination = TestCodeBase.NewTempDirectory();
            string copy = Path.Combine(Path.Combine(destination, "Copy"), "Copy.bksln");
            // The stored solution directory is kept here so finally can put it back, whatever the
            // wizard stored.
            string oldDirectory = DirectoryPathsHelper.Instance.Settings.SolutionDirectory;
            using (new TestCodeBase())
            {
                GuiTest.ForgetEarlierWindows();
                MainForm form = new MainForm(new CommandLineOptions(new string[0]));
                try
                {
                    int step = 0;
                    // step is read before it is incremented. Call 0 presses Next with no demo
                    // chosen, raising the select-a-demo message. Call 1 picks the first demo. Call
                    // 2 checks its description and clears the name, raising the empty-name
                    // message. Call 3 fills in name and location and finishes, leaving step at 4
                    // so Drive stops.
                    List<string> messages = GuiTest.Drive(() => new OpenDemoSolutionCommand().Execute(), wizard =>
                    {
                        NameAndDescription fields = GuiMenuTests.Field<NameAndDescription>(wizard, "nameAndDescription");
                        switch (step++)
                        {
                            case 1:
                                List(wizard, "demoSelector").Items[0].Selected = true;
                                break;
                            case 2:
                                Assert.Equal("Two boards that blink their LEDs.", fields.DescriptionText);
                                fields.NameText = "";
                                break;
                            case 3:
                                fields.NameText = "Copy";
                                GuiMenuTests.Field<FileLocation>(wizard, "fileLocation").LocationString = destination;
                                break;
                        }
                        Next(wizard);
                        return step == 4;
                    });
                    Assert.Equal(new[] { "Please select a demo solution.", Resources.MsgFileNameEmpty }, messages);
                    // The opened solution is the copy at destination/Copy/Copy.bksln, named from
                    // the wizard but keeping the demo's description.
                    BeeBuilderSolution solution = SolutionManager.Instance.Solution;
                    Assert.Equal(copy, solution.FullFilename);
                    Assert.Equal("Copy", solution.Name);
                    Assert.Equal("Two boards that blink their LEDs.", solution.Description);
                    // The demo's wizard (the sample's NetworkWizard) ran on the opened copy.
                    Assert.Equal("Coordinator board of Copy.", solution.Projects[0].Description);
                }
                finally
                {
                    GuiMenuTests.Close(form);
                    // The copy is dropped from the recent solutions, and the old solution
                    // directory is restored.
                    SolutionManager.Instance.RemoveRecentSolutionFile(copy);
                    DirectoryPathsHelper.Instance.SolutionDirectory = oldDirectory;
                }
            }
        }

        [Fact]
        public void UpgradeNeedsAnExportedSolutionThenOverwritesOnlyTheCheckedFiles()
        {
            using (new TestCodeBase())
            {
                GuiTest.ForgetEarlierWindows();
                MainForm form = new MainForm(new CommandLineOptions(new string[0]));
                BeeBuilderSolution solution = TestCodeBase.OpenDemo("1.0");
                SolutionManager.Instance.Solution = solution;
                MenuStateManager.Instance.State.SolutionOpened();
                string coordinator = Path.Combine(solution.SolutionPath, "Coordinator/Source/Radio.h");
                string router = Path.Combine(solution.SolutionPath, "Router/Source/Radio.h");
                try
                {
                    int step = 0;
                    // The first call selects a version and presses Next before anything is
                    // exported, which raises the not-exported message and returns false. The
                    // second call exports both projects with overwrite and presses Next again,
                    // reaching the files page with two files.
                    List<string> messages = GuiTest.Drive(() => new UpgradeSolutionCommand().Execute(), wizard =>
                    {
                        if (step++ == 0)
                        {
                            List(wizard, "versionSelector").Items[0].Selected = true;
                        }
                        else
                        {
                            SolutionDirectoryExporter exporter = new SolutionDirectoryExporter(solution);
                            exporter.ExportDirectoryExists += (sender, e) => e.Overwrite = true;
                            exporter.Export(solution.Projects);
                        }
                        Next(wizard);
                        if (step < 2)
                        {
                            return false;
                        }
                        ListView files = GuiMenuTests.Field<ListView>(wizard, "listViewFiles");
                        Assert.Equal(2, files.Items.Count);
                        // Unchecking the first file keeps it out of the upgrade. The assertions
                        // below show it is the Coordinator's Radio.h, which keeps its old text
                        // while the Router's gains the new line and the solution moves to 2.0.
                        files.Items[0].Checked = false;
                        Next(wizard);
                        return true;
                    });
                    Assert.Contains("not been exported", Assert.Single(messages));
                    Assert.Equal("2.0", SolutionManager.Instance.Solution.CodeBase.Version.VersionString);
                    Assert.Contains("checked at start-up", File.ReadAllText(router));
                    Assert.DoesNotContain("checked at start-up", File.ReadAllText(coordinator));
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
            }
        }
    }
}
