/*
 * Drives the console program end to end by calling its Main entry with argument arrays, checking
 * the exit code and the text written to standard output. Run swaps the console writers and the
 * working directory for one call and puts them back in a finally block, so each test sees only its
 * own output and a bare solution file name resolves in the demo folder. Demo returns the folder
 * that TestCodeBase.CopyToTemp gives for the 1.0 demo solution. Four of the five tests make their
 * calls inside a TestCodeBase using block.
 */
using System;
using System.IO;
using Galmevan.BeeKit.Console;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>The console program (JOBS.md C1-C5) through AppEntry.Main, as the program runs it.</summary>
    public class ConsoleTests
    {
        /// <summary>Runs Main in the folder of the solution, as a user does with a relative path.</summary>
        private static int Run(string folder, out string output, params string[] arguments)
        {
            // The writers and the directory are saved before anything changes, so the finally
            // block can restore them even when Main throws. All three are process-wide, so leaving
            // them swapped would affect every later test.
            TextWriter oldOut = Console.Out;
            TextWriter oldError = Console.Error;
            string oldDirectory = Directory.GetCurrentDirectory();
            StringWriter writer = new StringWriter();
            try
            {
                Console.SetOut(writer);
                // Error text is thrown away; the tests assert only on standard output.
                Console.SetError(TextWriter.Null);
                // Setting the directory lets the tests pass a bare name such as LedDemo.bksln,
                // which then resolves in the given folder.
                Directory.SetCurrentDirectory(folder);
                return AppEntry.Main(arguments);
            }
            finally
            {
                Directory.SetCurrentDirectory(oldDirectory);
                Console.SetOut(oldOut);
                Console.SetError(oldError);
                // The captured text is read in finally, so the out parameter is assigned even when
                // Main throws.
                output = writer.ToString();
            }
        }

        private static string Demo()
        {
            return Path.GetDirectoryName(TestCodeBase.CopyToTemp("1.0", "Demos/LedDemo.bksln"));
        }

        [Fact]
        public void HelpIsShownWithTheHeader()
        {
            string output;
            // With no arguments Main prints the header and usage and returns 2. This is the same
            // code that /? and a malformed command line give below.
            Assert.Equal(2, Run(Path.GetTempPath(), out output));
            Assert.Contains("Galmevan Semiconductor BeeKit Console, version 1.3.0.0", output);
            Assert.Contains("Usage: BeeKitConsole", output);

            Assert.Equal(2, Run(Path.GetTempPath(), out output, "/?"));
            Assert.Contains("Usage: BeeKitConsole", output);
        }

        [Fact]
        public void ValidateReportsEveryProjectWithItsErrors()
        {
            using (new TestCodeBase())
            {
                string output;
                // Validation exits with 0 even though Router has one error. Here the exit code
                // does not reflect validation errors; they appear only in the output.
                Assert.Equal(0, Run(Demo(), out output, "LedDemo.bksln", "/validate"));
                Assert.Contains("Project 'Coordinator' validated: 0 error(s).", output);
                Assert.Contains("Validating project 'Router'...", output);
                Assert.Contains("Project 'Router' validated: 1 error(s).", output);
                // The origin names the project, the component and the property, separated by
                // slashes.
                Assert.Contains("Origin:           Router / Radio / gChannel_c", output);
            }
        }

        [Fact]
        public void ValidateOneProjectByNameWithSpaces()
        {
            using (new TestCodeBase())
            {
                string folder = Demo();
                string output;
                Assert.Equal(0, Run(folder, out output, "LedDemo.bksln", "/validate", "Router"));
                Assert.Contains("Project 'Router' validated: 1 error(s).", output);
                Assert.DoesNotContain("Coordinator", output);

                // Arguments after /validate are joined with single spaces into one project name,
                // so three arguments name 'No Such Project'. An unknown project name exits with 1.
                Assert.Equal(1, Run(folder, out output, "LedDemo.bksln", "/validate", "No", "Such", "Project"));
                Assert.Contains("The solution has no project named 'No Such Project'.", output);
            }
        }

        [Fact]
        public void ExportIsRefusedAndExportsNothing()
        {
            using (new TestCodeBase())
            {
                string folder = Demo();
                string output;
                Assert.Equal(0, Run(folder, out output, "LedDemo.bksln", "/export"));
                Assert.Contains("BeeKit returned an error while trying to access cll.dll", output);
                // Afterwards the folder holds only the solution file, so nothing was written even
                // though the exit code is 0.
                Assert.Equal(new[] { Path.Combine(folder, "LedDemo.bksln") }, Directory.GetFileSystemEntries(folder));
            }
        }

        [Fact]
        public void BadCommandLinesGiveTheirMessagesAndExitCodes()
        {
            using (new TestCodeBase())
            {
                string folder = Demo();
                string output;
                // The switch names are case-sensitive.
                Assert.Equal(2, Run(folder, out output, "LedDemo.bksln", "/Export"));
                Assert.Contains("Invalid command line: Unknown switch: /Export", output);
                Assert.Contains("Usage: BeeKitConsole", output);

                Assert.Equal(2, Run(folder, out output, "LedDemo.bksln", "/export", "x"));
                Assert.Contains("Invalid command line: The /export switch takes no arguments.", output);

                // Only the first switch counts.
                Assert.Equal(0, Run(folder, out output, "LedDemo.bksln", "/validate", "Router", "/export"));
                Assert.DoesNotContain("cll.dll", output);

                // A missing solution file exits with 1, like the unknown project above. A
                // malformed command line exits with 2.
                Assert.Equal(1, Run(folder, out output, "Missing.bksln", "/validate"));
                Assert.Contains("Error: The solution file 'Missing.bksln' does not exist.", output);

                // Future.bksln is the demo with its code base version raised to 9.9, which neither
                // sample code base has. The program rejects it with exit code 1, and the message
                // names that version.
                File.WriteAllText(Path.Combine(folder, "Future.bksln"),
                    File.ReadAllText(Path.Combine(folder, "LedDemo.bksln")).Replace("codebaseVersion=\"1.0\"", "codebaseVersion=\"9.9\""));
                Assert.Equal(1, Run(folder, out output, "Future.bksln", "/validate"));
                Assert.Contains("9.9", output);
            }
        }
    }
}
