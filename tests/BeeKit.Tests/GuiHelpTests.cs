/*
 * Checks the Help menu and the /tools switch in one test, on a main window started with that
 * switch. The two help items are clicked while MONO_HELP_VIEWER points at a shell script that
 * appends its first argument to a log. The test polls that log for about five seconds before
 * comparing the two paths it holds. Then the command-line handler is invoked by reflection, the
 * demo is opened and the menu state is told, and the first Tools item is clicked to write a report
 * next to the solution.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.MenuStates;
using Galmevan.BeeKit.Windows.Properties;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>
    /// The Help menu and the tools switch (G20), clicked in the main window. Needs a display
    /// (xvfb-run).
    /// </summary>
    public class GuiHelpTests
    {
        [Fact]
        public void HelpFilesAreHandedToTheHostAndTheToolRunsOnTheOpenSolution()
        {
            // Mono hands a help file to the program named by MONO_HELP_VIEWER; this one writes it down.
            string log = Path.Combine(TestCodeBase.NewTempDirectory(), "viewer.log");
            string viewer = Path.ChangeExtension(log, "sh");
            // The script appends a line per call, so two handed files yield two lines.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            string oldViewer = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
            using (new TestCodeBase())
            {
                GuiTest.ForgetEarlierWindows();
                MainForm form = new MainForm(new CommandLineOptions(new[] { "/tools" }));
                try
                {
                    Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
                    GuiMenuTests.Field<ToolStripMenuItem>(form, "beeKitHelpToolStripMenuItem").PerformClick();
                    GuiMenuTests.Field<ToolStripMenuItem>(form, "beeStackLicensingHelpToolStripMenuItem").PerformClick();
                    // Waits at most 100 times 50 ms, about five seconds, until the log exists and
                    // holds at least two lines.
                    for (int wait = 0; wait < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); wait++)
                    {
                        Thread.Sleep(50);
                    }
                    // The lines are sorted by length so the order in which the viewer ran does not
                    // matter; the expected order puts the help setting before the full licensing
                    // path.
                    Assert.Equal(new[] { Settings.Default.HelpFileName, Path.Combine(Application.StartupPath, "BeeStackLicensing.chm") },
                                 File.ReadAllLines(log).OrderBy(l => l.Length));

                    // The switch fills the Tools menu (as at start); its tool reports on the open solution.
                    form.GetType().GetMethod("HandleCommandLineOptions", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                    SolutionManager.Instance.Solution = TestCodeBase.OpenDemo("2.0");
                    // Tells the current menu state that a solution has opened, since the solution
                    // was set directly rather than through an open command.
                    MenuStateManager.Instance.State.SolutionOpened();
                    ToolStripItem tool = GuiMenuTests.Field<ToolStripMenuItem>(form, "toolsToolStripMenuItem").DropDownItems[0];
                    string report = Path.ChangeExtension(SolutionManager.Instance.Solution.FullFilename, ".report.txt");
                    // The tool raises one message, and that message names the report file.
                    Assert.Contains(report, Assert.Single(GuiTest.Drive(tool.PerformClick, f => false)));
                    Assert.True(File.Exists(report));
                }
                finally
                {
                    // The earlier viewer setting is put back even when an assertion fails.
                    Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", oldViewer);
                    GuiMenuTests.Close(form);
                }
            }
        }
    }
}
