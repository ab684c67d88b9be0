/*
 * Starts the main window, or the whole program, inside the test's own message loop and checks
 * start-up messages, command-line parsing, settings kept across runs, cross-thread messages and
 * the licence request dialog. Answer installs a 50 ms Windows Forms timer. On each tick it clicks
 * through an open message box and records its text; only when no box is open and the window is
 * visible does it call the test's step, closing the window once the step returns true. RunMainForm
 * builds a MainForm from the given arguments and runs it with Application.Run. RunApp goes through
 * AppEntry.Run instead and attaches Answer from a timer tick once the window exists. Settings, the
 * UI culture and the current directory belong to the whole process, so the tests save them first
 * and restore them in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace BeeKit.Tests
{
    /// <summary>
    /// The desktop program's shell: start (G1), command line (G2), settings kept between runs (G3).
    /// Needs a display (xvfb-run). Message boxes are answered by a timer on the UI thread.
    /// </summary>
    public class GuiShellTests
    {
        /// <summary>
        /// Answers every message box with <paramref name="answer"/> (or OK) and collects its text
        /// (Mono's box keeps it in msgbox_text; marked when the box is not on the window's thread).
        /// Once the window is up and no box is open, <paramref name="step"/> is called on each tick
        /// until it returns true; then the window is closed. The caller runs the message loop.
        /// </summary>
        private static List<string> Answer(Form form, string answer, Func<bool> step)
        {
            // The list is returned before any tick has run and fills while the caller's message
            // loop runs.
            List<string> messages = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            // Tick fires on the thread running the message loop, including inside a modal message
            // box's loop, which is how open boxes are reached.
            timer.Tick += delegate
            {
                // The open forms are copied with ToList because clicking a button closes a form
                // and changes the collection.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A form is treated as a message box when its type has a private msgbox_text
                    // field; for every other form GetField returns null.
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        // Boxes created on another thread get a prefix, so a test expecting the
                        // plain text fails if the box was raised on a worker thread.
                        messages.Add((open.InvokeRequired ? "other thread: " : "") + text.GetValue(open));
                        // Clicks the button whose text equals the answer, or else OK; First throws
                        // if neither exists. Only one box is handled per tick.
                        open.Controls.OfType<Button>().First(b => b.Text == answer || b.Text == "OK").PerformClick();
                        return;
                    }
                }
                // The step runs only on a tick that found no box. For example, a box shown at
                // start is answered on one tick, and the step runs on a later one.
                if (form.Visible && step())
                {
                    timer.Stop();
                    // Closing the window ends Application.Run in the caller.
                    form.Close();
                }
            };
            timer.Start();
            return messages;
        }

        private static List<string> RunMainForm(string[] arguments, string answer, Func<MainForm, bool> step)
        {
            GuiTest.ForgetEarlierWindows();
            MainForm form = new MainForm(new CommandLineOptions(arguments));
            // Stored in the same static field that RunApp reads after AppEntry.Run has created its
            // own form.
            AppEntry.objMainForm = form;
            List<string> messages = Answer(form, answer, () => step(form));
            // Blocks until Answer closes the window, so the returned list is complete.
            Application.Run(form);
            return messages;
        }

        /// <summary>
        /// Starts the program through AppEntry.Run, as Main does, and calls
        /// <paramref name="whenShown"/> once its window is up.
        /// </summary>
        private static void RunApp(Action<Form> whenShown)
        {
            // Started before AppEntry.Run so that its first tick comes from that run's message
            // loop, after the window has been stored in AppEntry.objMainForm.
            Timer wait = new Timer();
            wait.Interval = 50;
            wait.Tick += delegate
            {
                // Stopped at once so Answer is attached only one time.
                wait.Stop();
                Form form = AppEntry.objMainForm;
                // Boxes are answered No, and whenShown runs once before the window closes.
                Answer(form, "No", () => { whenShown(form); return true; });
            };
            wait.Start();
            GuiTest.ForgetEarlierWindows();
            // The program's exit code must be 0.
            Assert.Equal(0, AppEntry.Run(new CommandLineOptions(new string[0])));
            wait.Dispose();
        }

        private static T Field<T>(object owner, string name)
        {
            return GuiMenuTests.Field<T>(owner, name);
        }

        [Fact]
        public void StartWithoutUsableCodeBaseTellsAndOffersSelectCodebase()
        {
            // An empty location and a path that does not exist must both give the same outcome.
            string missing = Path.Combine(TestCodeBase.NewTempDirectory(), "none");
            foreach (string location in new[] { "", missing })
            {
                using (new TestCodeBase(location, false))
                {
                    MainForm form = null;
                    // The step returns true at once, so the window closes on the first tick with
                    // no box open.
                    List<string> messages = RunMainForm(new string[0], "No", f => { form = f; return true; });

                    // Told once (no error after declining), offered the menu item; menus as with no solution.
                    Assert.Single(messages);
                    Assert.Contains("Select Codebase", messages[0]);
                    Assert.True(Field<ToolStripMenuItem>(form, "newSolutionToolStripMenuItem").Enabled);
                    Assert.True(Field<ToolStripMenuItem>(form, "selectCodeBaseMenuItem").Enabled);
                    Assert.False(Field<ToolStripMenuItem>(form, "saveToolStripMenuItem").Enabled);
                    // Without the tools switch, the Tools menu is not available at all, not merely
                    // disabled.
                    Assert.False(Field<ToolStripMenuItem>(form, "toolsToolStripMenuItem").Available);
                }
            }
        }

        [Fact]
        public void StartShowsRecentSolutionsAndOpensTheSolutionOnTheCommandLine()
        {
            string solution = TestCodeBase.CopyToTemp("2.0", "Demos/LedDemo.bksln");
            string oldDirectory = Environment.CurrentDirectory;
            // Copied so the recent list can be restored exactly in finally.
            List<string> oldRecent = Settings.Default.RecentSolutionFiles.Cast<string>().ToList();
            using (new TestCodeBase())
            {
                try
                {
                    // Without a solution: the recent list is on the start page and the Tools menu is hidden.
                    Settings.Default.RecentSolutionFiles.Insert(0, solution);
                    List<string> recent = null;
                    RunMainForm(new string[0], "No", f =>
                    {
                        // Each recent entry keeps the full file path in its Tag.
                        recent = Field<ListView>(f, "listViewRecentSolutions").Items.Cast<ListViewItem>().Select(i => (string)i.Tag).ToList();
                        return true;
                    });
                    Assert.Contains(solution, recent);

                    // The console's rule: a leading '/' is a switch, so the solution is given relative.
                    Environment.CurrentDirectory = Path.GetDirectoryName(solution);
                    MainForm form = null;
                    string opened = null;
                    List<string> messages = RunMainForm(new[] { "LedDemo.bksln", "/tools" }, "No", f =>
                    {
                        form = f;
                        // The name is read while the window is up, because the solution is gone
                        // once it closes.
                        opened = SolutionManager.Instance.Solution.Name;
                        return true;
                    });
                    Assert.Equal("LED demo", opened);
                    ToolStripMenuItem tools = Field<ToolStripMenuItem>(form, "toolsToolStripMenuItem");
                    Assert.True(tools.Available);
                    Assert.NotEmpty(tools.DropDownItems);
                    // Closing the window leaves no solution loaded.
                    Assert.False(SolutionManager.Instance.HasSolution());

                    // A bad command line is reported and the start goes on without a solution.
                    messages = RunMainForm(new[] { "/bad" }, "No", f => true);
                    // Exactly one message, naming the unknown switch; the window still opens and
                    // closes normally.
                    Assert.Equal(new[] { string.Format(Resources.ExceptionCommandLineUnknownSwitch, "/bad") }, messages);
                }
                finally
                {
                    // Restores the directory and the stored recent list, saving them for later
                    // runs.
                    Environment.CurrentDirectory = oldDirectory;
                    Settings.Default.RecentSolutionFiles.Clear();
                    Settings.Default.RecentSolutionFiles.AddRange(oldRecent.ToArray());
                    Settings.Default.Save();
                }
            }
        }

        [Fact]
        public void CommandLineOptionsParseTheSolutionAndTheToolsSwitch()
        {
            // Words that are not switches are joined with single spaces into one file name, so
            // "My" and "Demo.bksln" give "My Demo.bksln".
            CommandLineOptions options = new CommandLineOptions(new[] { "My", "Demo.bksln", "/tools" });
            options.Parse();
            Assert.Equal("My Demo.bksln", options.SolutionFilename);
            Assert.True(options.EnableTools);

            options = new CommandLineOptions(new string[0]);
            options.Parse();
            // With no arguments the file name is the empty string, not null.
            Assert.Equal("", options.SolutionFilename);
            Assert.False(options.EnableTools);

            // Both must throw: "/Tools" differs from "/tools" only in case, and in the second case
            // the file name comes after the switch.
            foreach (string[] bad in new[] { new[] { "a.bksln", "/Tools" }, new[] { "/tools", "a.bksln" } })
            {
                Assert.Throws<CommandLineOptions.InvalidCommandLineException>(() => new CommandLineOptions(bad).Parse());
            }
        }

        [Fact]
        public void WindowSizeStateAndUiCultureAreKeptBetweenRuns()
        {
            Settings settings = Settings.Default;
            // The stored size, state and culture and the thread's UI culture are kept so that
            // finally can put them back.
            Size oldSize = settings.WindowSize;
            FormWindowState oldState = settings.WindowState;
            string oldCulture = settings.CultureInfo;
            System.Globalization.CultureInfo oldUiCulture = Thread.CurrentThread.CurrentUICulture;
            using (new TestCodeBase())
            {
                try
                {
                    settings.CultureInfo = "de-DE";
                    settings.WindowState = FormWindowState.Normal;
                    // Saved before the run so that the program started by RunApp reads these
                    // values.
                    settings.Save();
                    string culture = null;
                    // The first run checks the UI culture the program applied, then resizes the
                    // window to 800 by 600.
                    RunApp(f => { culture = Thread.CurrentThread.CurrentUICulture.Name; f.Size = new Size(800, 600); });
                    Assert.Equal("de-DE", culture);

                    // The second run gets the size back.
                    Size size = Size.Empty;
                    // The second run reads the size back from its freshly built window.
                    RunApp(f => size = f.Size);
                    Assert.Equal(new Size(800, 600), size);

                    // What is stored on disk, read back; a setting never read must not be stored empty.
                    settings.Reload();
                    Assert.Equal(FormWindowState.Normal, settings.WindowState);
                    Assert.Equal(new Size(800, 600), settings.WindowSize);
                    Assert.Equal("de-DE", settings.CultureInfo);
                    Assert.Equal("MyDocuments", settings.DefaultSolutionDirectory);

                    // An unknown culture name leaves the UI culture as it was. (A maximized state
                    // cannot be checked: Xvfb has no window manager to keep it.)
                    Thread.CurrentThread.CurrentUICulture = oldUiCulture;
                    settings.CultureInfo = "no-such-culture";
                    RunApp(f => culture = Thread.CurrentThread.CurrentUICulture.Name);
                    Assert.Equal(oldUiCulture.Name, culture);
                }
                finally
                {
                    // Restored in finally so later tests run with the old culture and window
                    // settings.
                    Thread.CurrentThread.CurrentUICulture = oldUiCulture;
                    settings.WindowSize = oldSize;
                    settings.WindowState = oldState;
                    settings.CultureInfo = oldCulture;
                    settings.Save();
                }
            }
        }

        [Fact]
        public void UserMessageFromAWorkerThreadIsShownOnTheWindowThread()
        {
            using (new TestCodeBase())
            {
                Thread worker = null;
                DialogResult answer = DialogResult.None;
                List<string> messages = RunMainForm(new string[0], "Yes", f =>
                {
                    // The first step call starts a worker that asks a question. Later calls return
                    // true once the worker has ended, which closes the window.
                    if (worker == null)
                    {
                        // Question formats "Go on with {0}?" with "export", giving "Go on with
                        // export?".
                        worker = new Thread(() => answer = UserMessage.Question("Go on with {0}?", "export"));
                        worker.Start();
                        return false;
                    }
                    return !worker.IsAlive;
                });
                // No "other thread: " prefix, so the box was created on the window's thread, and
                // Answer clicked Yes for it.
                Assert.Equal(new[] { "Go on with export?" }, messages);
                Assert.Equal(DialogResult.Yes, answer);
            }
        }

        [Fact]
        public void RequestLicenseSavesTheRequestAndAboutBoxShowsTheProduct()
        {
            string file = Path.Combine(TestCodeBase.NewTempDirectory(), "request.xml");
            using (RequestLicense dialog = new RequestLicense())
            {
                Field<TextBox>(dialog, "textBoxEndUserName").Text = "Ann";
                Field<NumericUpDown>(dialog, "numericUpDownLicenseCount").Value = 3;
                Field<ComboBox>(dialog, "comboBoxType").SelectedItem = LicenseType.FLOATING_LICENSE;
                // OK, Cancel in the save dialog: the request stays open with its values; OK, Save: it closes.
                int saveDialogs = 0;
                // clicked keeps the OK click from being queued again on later ticks while the
                // request dialog is on top; it is reset once a save dialog appears.
                bool clicked = false;
                GuiTest.Drive(() => Assert.Equal(DialogResult.OK, dialog.ShowDialog()), top =>
                {
                    // top is the dialog currently on top: either the request itself or the save
                    // dialog it opens.
                    if (top == dialog)
                    {
                        Assert.Equal("Ann", Field<TextBox>(dialog, "textBoxEndUserName").Text);
                        if (!clicked)
                        {
                            clicked = true;
                            // BeginInvoke queues the click so this callback returns first. A
                            // direct PerformClick would open the modal save dialog inside the
                            // callback.
                            dialog.BeginInvoke(new MethodInvoker(Field<Button>(dialog, "buttonOk").PerformClick));
                        }
                        return false;
                    }
                    clicked = false;
                    // The first save dialog is cancelled, which returns to the request with its
                    // values intact. The second one gets the file path.
                    if (saveDialogs++ == 0)
                    {
                        top.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                        return false;
                    }
                    // The file name box is the editable combo box; its accept button saves the
                    // file and closes both dialogs.
                    top.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    ((Button)top.AcceptButton).PerformClick();
                    return true;
                });
                // Exactly two save dialogs were shown.
                Assert.Equal(2, saveDialogs);
            }
            License license;
            using (StreamReader reader = new StreamReader(file))
            {
                // The saved request is read back with XmlSerializer as a License.
                license = (License)new System.Xml.Serialization.XmlSerializer(typeof(License)).Deserialize(reader);
            }
            Assert.Equal("Ann", license.EndUserName);
            Assert.Equal(3, license.LicenseCount);
            Assert.Equal(LicenseType.FLOATING_LICENSE, license.Type);
            // The host name comes from the machine the test runs on, not from the dialog's fields.
            Assert.Equal(Environment.MachineName, license.HostName);

            using (AboutBox about = new AboutBox())
            {
                // All label texts are joined with "|", so each check below can match any label.
                string texts = string.Join("|", about.Controls.OfType<Label>().Select(l => l.Text));
                Assert.Contains("BeeKit", texts);
                Assert.Contains("1.3.0.0", texts);
                Assert.Contains("Copyright", texts);
            }
        }
    }
}
