/*
 * Exercises the File menu commands of the main window against a test code base, driving each
 * dialog or message box they raise through GuiTest.Drive. Each test builds a fresh MainForm
 * through NewWindow or opens the demo, then hands its steps to Run. Run snapshots the
 * recent-solution list and the two remembered solution folders, runs the steps, closes the window
 * and restores the snapshot. Dialog callbacks keep a counter so they act differently on each
 * appearance, and the messages the driver returns are compared in order against resource strings.
 * Private form handlers are invoked by reflection through Call, and saved files are checked by
 * reopening them through SavedName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Configuration;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.UserControls;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.Windows.Workflow;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>
    /// The File menu: Select Codebase (G4), New Solution (G5), Open Solution (G6), Close and Exit
    /// (G8), Save and Save As (G9), through their commands with their dialogs driven. Needs a
    /// display (xvfb-run).
    /// </summary>
    public class GuiFileMenuTests
    {
        /// <summary>
        /// Clears windows left by earlier tests before the form is built, and starts the form with
        /// no command-line arguments.
        /// </summary>
        private static MainForm NewWindow()
        {
            GuiTest.ForgetEarlierWindows();
            return new MainForm(new CommandLineOptions(new string[0]));
        }

        /// <summary>
        /// Finds a non-public instance method by name; GetMethod returns null when no method
        /// matches, and the Invoke on that null then throws NullReferenceException.
        /// </summary>
        private static void Call(object owner, string method, params object[] arguments)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
        }

        /// <summary>
        /// Reads the name stored on disk by opening the file as a separate solution and disposing
        /// it, without touching the solution the window holds.
        /// </summary>
        private static string SavedName(string file)
        {
            using (BeeBuilderSolution solution = BeeBuilderSolution.Open(file))
            {
                return solution.Name;
            }
        }

        /// <summary>
        /// Runs the body, then closes the window and its solution and puts the recent list and the
        /// remembered folders back.
        /// </summary>
        private static void Run(MainForm form, Action body)
        {
            // Copied into an array so the later Clear on the same collection cannot empty the
            // snapshot as well.
            string[] recent = Settings.Default.RecentSolutionFiles.Cast<string>().ToArray();
            string solutionDirectory = DirectoryPathsHelper.Instance.Settings.SolutionDirectory;
            string defaultDirectory = DirectoryPathsHelper.Instance.Settings.DefaultSolutionDirectory;
            try
            {
                body();
            }
            finally
            {
                // The window is closed before the settings are restored, so the restored values
                // are the ones left in place after anything the close writes.
                GuiMenuTests.Close(form);
                Settings.Default.RecentSolutionFiles.Clear();
                Settings.Default.RecentSolutionFiles.AddRange(recent);
                // Persists the restored list so later tests and runs read the same recent files.
                Settings.Default.Save();
                DirectoryPathsHelper.Instance.SolutionDirectory = solutionDirectory;
                DirectoryPathsHelper.Instance.DefaultSolutionDirectory = defaultDirectory;
            }
        }

        [Fact]
        public void SelectCodebaseOffersAnUnusableFolderAgainAndSavesAUsableOne()
        {
            // A new empty directory does not hold a usable code base, so the command reports it
            // first.
            string empty = TestCodeBase.NewTempDirectory();
            using (new TestCodeBase(empty, false))
            {
                MainForm form = NewWindow();
                Run(form, () =>
                {
                    int round = 0;
                    // On the first dialog round is 0, so the path stays on the empty folder and is
                    // rejected. On the second dialog round is 1, so the path is switched to the
                    // real location, and the callback returns true once round reaches 2.
                    List<string> messages = GuiTest.Drive(() => new SetupCodeBaseLocationCommand(form).Execute(), dialog =>
                    {
                        // The folder dialog starts on the stored location: kept once, then changed.
                        FolderBrowserDialog browser = GuiMenuTests.Field<FolderBrowserDialog>(dialog, "owner");
                        Assert.Equal(empty, browser.SelectedPath);
                        if (round++ == 1)
                        {
                            browser.SelectedPath = TestCodeBase.Location;
                        }
                        ((Button)dialog.AcceptButton).PerformClick();
                        return round == 2;
                    });
                    // Exactly one message is expected, and it names the rejected folder.
                    Assert.Contains(empty, Assert.Single(messages));
                    // Reload rereads the stored settings, which shows that the location was saved
                    // and not only held in memory.
                    CodeBaseSettings.Instance.Reload();
                    Assert.Equal(TestCodeBase.Location, CodeBaseSettings.Instance.CodeBaseLocation);
                    // The pool is expected to list exactly two versions, 1.0 and 2.0, in that
                    // order.
                    Assert.Equal(new[] { "1.0", "2.0" }, CodeBasePoolManager.Instance.CodeBasePool.Select(i => i.Version.VersionString));
                });
            }
        }

        [Fact]
        public void NewSolutionAnswersEmptyNamesAndAnExistingFileThenIsCreatedOpenedAndSaved()
        {
            string location = TestCodeBase.NewTempDirectory();
            // The target file is created beforehand with dummy content so that the dialog asks
            // about overwriting Lights.
            string file = Path.Combine(Path.Combine(location, "Lights"), "Lights.bksln");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "old");
            using (new TestCodeBase())
            {
                MainForm form = NewWindow();
                Run(form, () =>
                {
                    int step = 0;
                    List<string> messages = GuiTest.Drive(() => Assert.True(new NewSolutionCommand().Execute()), dialog =>
                    {
                        TextBox project = GuiMenuTests.Field<TextBox>(dialog, "textBoxProjectName");
                        TextBox solution = GuiMenuTests.Field<TextBox>(dialog, "textBoxSolutionName");
                        // step counts the dialog's appearances. At 0 it picks the second project
                        // type and the first template, checks the proposed project name and blanks
                        // it. At 1 it sets a project name but blanks the solution name. At 2 it
                        // fills both and points the location at the prepared folder, which holds
                        // the existing file.
                        switch (step++)
                        {
                            case 0:
                                TreeView types = GuiMenuTests.Field<TreeView>(dialog, "treeViewProjectTypes");
                                types.SelectedNode = types.Nodes[0].Nodes[1];
                                GuiMenuTests.Field<ListView>(dialog, "listViewTemplates").Items[0].Selected = true;
                                Assert.Equal("Router", project.Text);
                                project.Text = "";
                                break;
                            case 1:
                                project.Text = "Relay";
                                solution.Text = "";
                                break;
                            case 2:
                                solution.Text = "Lights";
                                GuiMenuTests.Field<FileLocation>(dialog, "fileLocation").LocationString = location;
                                break;
                        }
                        // Each round presses OK, and the callback returns true after the third
                        // press.
                        GuiDialogTests.Ok(dialog).PerformClick();
                        return step == 3;
                    });
                    // The three messages arrive in the order the three cases were set up: empty
                    // project name, empty solution name and the existing file.
                    Assert.Equal(new[] { Resources.MsgProjectNameEmpty, Resources.MsgSolutionFileNameEmpty, string.Format(Resources.MsgFileExistsOverride, "Lights") }, messages);
                    Assert.Equal(file, SolutionManager.Instance.Solution.FullFilename);
                    // The solution is not dirty right after creation, so it was saved at once, and
                    // its file heads the recent list.
                    Assert.False(SolutionManager.Instance.Solution.IsDirty);
                    Assert.Equal(file, SolutionManager.Instance.RecentSolutionFiles[0]);
                    using (BeeBuilderSolution saved = BeeBuilderSolution.Open(file))
                    {
                        Assert.Equal("Lights", saved.Name);
                        Assert.Equal("2.0", saved.CodeBase.Version.VersionString);
                        Assert.Equal("Relay", saved.Projects.Single().Name);
                        // The template project's wizard (the sample's NetworkWizard) ran before it was added.
                        Assert.Equal("Relay board of Lights.", saved.Projects.Single().Description);
                    }
                });
            }
        }

        [Fact]
        public void OpenKeepsTheFullPathAndImportsTheChangedExportedValuesOnRequest()
        {
            string oldDirectory = Environment.CurrentDirectory;
            using (new TestCodeBase())
            {
                string file;
                using (BeeBuilderSolution demo = TestCodeBase.OpenDemo("2.0"))
                {
                    file = demo.FullFilename;
                    // Exporting the demo writes its project sources next to the solution,
                    // overwriting any existing export directory, so that a header can be edited
                    // below.
                    SolutionDirectoryExporter exporter = new SolutionDirectoryExporter(demo);
                    exporter.ExportDirectoryExists += (sender, e) => e.Overwrite = true;
                    exporter.Export(demo.Projects);
                }
                string led = Path.Combine(Path.GetDirectoryName(file), "Coordinator/Source/Led.h");
                // The LED count in the exported header changes from 4 to 6, so the file on disk
                // now differs from the value held in the solution.
                File.WriteAllText(led, File.ReadAllText(led).Replace("gLedCount_c 4", "gLedCount_c 6"));
                MainForm form = NewWindow();
                Run(form, () =>
                {
                    try
                    {
                        // A solution named relative to the working directory, as on the command line.
                        Environment.CurrentDirectory = Path.GetDirectoryName(file);
                        string[] items = null;
                        // Only a bare file name is passed, and the command has to resolve it
                        // against the working directory set above.
                        List<string> messages = GuiTest.Drive(() => Assert.True(new OpenSolutionCommand("LedDemo.bksln").Execute()), dialog =>
                        {
                            // Records the projects the import dialog lists, read from each item's
                            // Tag, then accepts the import with OK.
                            items = ((ImportPropertiesDialog)dialog).Items.Cast<ListViewItem>().Select(i => ((BeeBuilderProject)i.Tag).Name).ToArray();
                            GuiDialogTests.Ok(dialog).PerformClick();
                            return true;
                        });
                        Assert.Equal(new[] { Resources.MsgExternalPropertyChange }, messages);
                        Assert.Equal(new[] { "Coordinator" }, items);
                        BeeBuilderSolution solution = SolutionManager.Instance.Solution;
                        // After the import the property holds 6, the value edited on disk.
                        Assert.Equal("6", ((IValueProperty)TestCodeBase.Property(solution.Projects[0], "gLedCount_c")).Value);
                        // The solution and the recent list keep the full path, not the relative
                        // name that was given.
                        Assert.Equal(file, solution.FullFilename);
                        Assert.Equal(file, SolutionManager.Instance.RecentSolutionFiles[0]);
                        Assert.Equal(Path.GetDirectoryName(file), DirectoryPathsHelper.Instance.SolutionDirectory);
                    }
                    finally
                    {
                        // Restored inside Run's body, so the working directory is back before Run
                        // closes the window.
                        Environment.CurrentDirectory = oldDirectory;
                    }
                });
            }
        }

        [Fact]
        public void OpenReportsBadFilesAndDropsAMissingRecentSolutionOnRequest()
        {
            string directory = TestCodeBase.NewTempDirectory();
            string bad = Path.Combine(directory, "Bad.bksln");
            // The element is never closed, so the file cannot be parsed.
            File.WriteAllText(bad, "<solution");
            string unknown = Path.Combine(directory, "Unknown.bksln");
            // A copy of the demo that claims code base version 9.0, which is neither 1.0 nor 2.0.
            File.WriteAllText(unknown, File.ReadAllText(TestCodeBase.Version("2.0", "Demos/LedDemo.bksln")).Replace("codebaseVersion=\"2.0\"", "codebaseVersion=\"9.0\""));
            string missing = Path.Combine(directory, "Missing.bksln");
            using (new TestCodeBase())
            {
                MainForm form = NewWindow();
                Run(form, () =>
                {
                    SolutionManager.Instance.AddRecentSolutionFile(missing);
                    // Entering the start page fills the recent-solutions list, which now includes
                    // the missing file.
                    Call(form, "tabPageStartPage_Enter", null, EventArgs.Empty);
                    ListView recent = GuiMenuTests.Field<ListView>(form, "listViewRecentSolutions");
                    GC.KeepAlive(recent.Handle); // Mono keeps a selection only once the list has its window.
                    // The missing file's item is found by the path in its Tag and selected, so the
                    // click handler below acts on it.
                    recent.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == missing).Selected = true;
                    // Three messages arise here: one for each failed open and the removal question
                    // for the missing recent file.
                    List<string> messages = GuiTest.Drive(() =>
                    {
                        Assert.False(new OpenSolutionCommand(bad).Execute());
                        Assert.False(new OpenSolutionCommand(unknown).Execute());
                        Call(form, "listViewRecentSolutions_Click", null, EventArgs.Empty);
                    }, f => true);
                    Assert.Equal(3, messages.Count);
                    Assert.Contains(bad, messages[0]);
                    Assert.Contains("9.0", messages[1]);
                    // The file is gone from both the settings list and the visible list
                    // afterwards.
                    Assert.Equal(string.Format(Resources.MsgRemoveRefFromRecentList, missing), messages[2]);
                    // Neither failed open left a solution loaded.
                    Assert.False(SolutionManager.Instance.HasSolution());
                    Assert.DoesNotContain(missing, SolutionManager.Instance.RecentSolutionFiles.Cast<string>());
                    Assert.DoesNotContain(missing, recent.Items.Cast<ListViewItem>().Select(i => (string)i.Tag));
                });
            }
        }

        [Fact]
        public void AChangedSolutionIsKeptOnCancelDiscardedOnNoAndSavedOnYes()
        {
            using (new TestCodeBase())
            {
                MainForm form = GuiDialogTests.OpenDemo();
                BeeBuilderSolution solution = SolutionManager.Instance.Solution;
                string file = solution.FullFilename;
                string destination = TestCodeBase.NewTempDirectory();
                Run(form, () =>
                {
                    // Changing the name and description marks the solution as changed, so every
                    // close path below asks about saving.
                    solution.Name = "Changed";
                    solution.Description = "Mine";

                    // Cancel: opening the demo's copy stops and leaves the solution as it was; Exit stays.
                    int step = 0;
                    // The demo wizard takes two pages: at step 0 it picks the first demo, and at
                    // step 1 it sets the destination. After the second Next the save question
                    // appears, and it is answered with Cancel.
                    List<string> messages = GuiTest.Drive(() => new OpenDemoSolutionCommand().Execute(), wizard =>
                    {
                        if (step++ == 0)
                        {
                            GuiWizardTests.List(wizard, "demoSelector").Items[0].Selected = true;
                        }
                        else
                        {
                            GuiMenuTests.Field<FileLocation>(wizard, "fileLocation").LocationString = destination;
                        }
                        GuiWizardTests.Next(wizard);
                        return step == 2;
                    }, "Cancel");
                    // OnClosing is called directly with a fresh CancelEventArgs so the test can
                    // read whether closing was refused.
                    CancelEventArgs exit = new CancelEventArgs();
                    messages.AddRange(GuiTest.Drive(() => Call(form, "OnClosing", exit), f => true, "Cancel"));
                    // Both attempts asked the same question, naming the solution by its changed
                    // name.
                    Assert.Equal(Enumerable.Repeat(string.Format(Resources.MsgSaveSolutionChanges, "Changed"), 2), messages);
                    Assert.True(exit.Cancel);
                    Assert.Same(solution, SolutionManager.Instance.Solution);
                    Assert.Equal("Mine", solution.Description);

                    // No closes without saving; Yes on Exit saves first.
                    GuiTest.Drive(() => Assert.True(new CloseSolutionCommand().Execute()), f => true, "No");
                    Assert.False(SolutionManager.Instance.HasSolution());
                    // Answering No discarded the changes: the file still carries the demo's name.
                    Assert.Equal("LED demo", SavedName(file));
                    // The file is reopened and changed again, so that Exit has something to save.
                    SolutionManager.Instance.Solution = BeeBuilderSolution.Open(file);
                    SolutionManager.Instance.Solution.Name = "Changed";
                    exit = new CancelEventArgs();
                    GuiTest.Drive(() => Call(form, "OnClosing", exit), f => true, "Yes");
                    Assert.False(exit.Cancel);
                    Assert.False(SolutionManager.Instance.HasSolution());
                    Assert.Equal("Changed", SavedName(file));
                });
            }
        }

        [Fact]
        public void SaveWritesTheFileAndSaveAsMovesTheSolutionToTheChosenOne()
        {
            using (new TestCodeBase())
            {
                MainForm form = GuiDialogTests.OpenDemo();
                BeeBuilderSolution solution = SolutionManager.Instance.Solution;
                string file = solution.FullFilename;
                string copy = Path.Combine(TestCodeBase.NewTempDirectory(), "Copy.bksln");
                Run(form, () =>
                {
                    solution.Name = "Saved";
                    // The toolbar Save button writes the solution in place with no dialog.
                    GuiMenuTests.Field<ToolStripItem>(form, "saveToolStripButton").PerformClick();
                    Assert.False(solution.IsDirty);
                    Assert.Equal("Saved", SavedName(file));

                    solution.Name = "Copied";
                    GuiTest.Drive(() => Assert.True(new SaveAsSolutionCommand().Execute()), dialog =>
                    {
                        // The save dialog's file name box is taken to be the first combo box that
                        // allows typing; the full copy path is typed into it and accepted.
                        dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = copy;
                        ((Button)dialog.AcceptButton).PerformClick();
                        return true;
                    });
                    Assert.Equal(copy, solution.FullFilename);
                    Assert.False(solution.IsDirty);
                    Assert.Equal("Copied", SavedName(copy));
                    // The original file keeps the name from the earlier Save, so Save As wrote
                    // only the new file.
                    Assert.Equal("Saved", SavedName(file));
                    // Save As also moves the remembered solution folder to the copy's folder.
                    Assert.Equal(Path.GetDirectoryName(copy), DirectoryPathsHelper.Instance.SolutionDirectory);
                });
            }
        }
    }
}
