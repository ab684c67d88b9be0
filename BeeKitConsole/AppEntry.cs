/*
 * Runs the command-line tool. Main wraps the raw arguments in CommandLineOptions and passes them
 * to Run. Run sets up the trial licence, prints a header and parses the options, then either
 * exports or validates the named solution. Export runs only if the cll assembly's full name
 * matches an expected string. It then tries, in order, an already acquired code-base pool, a
 * licence server lease, an upgrade check, and finally the trial state held in the shared static
 * lFile2. Exporter and project events are attached only for one operation, and their handlers
 * print progress to the console.
 */
namespace Galmevan.BeeKit.Console {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Galmevan.BeeKit.Business;
    using Galmevan.BeeKit.CodeBaseAdaptation;
    using Galmevan.BeeKit.Console.Properties;
    using Galmevan.BeeKit.Validation;
    using Galmevan.Utilities.Reflection;
    using Microsoft.ApplicationBlocks.ExceptionManagement;
    using SKCLNET;
    using SKSTLibLib;

    /// <summary>
    /// This is the entry class for the command line interface of BeeBuilder.
    /// </summary>
    public static class AppEntry {
        /// <summary>
        /// Primary/first execution method thread.
        /// </summary>
        /// <param name="arguments">Command line arguments passed. Typically the arguments are in the form: [SolutionFilename] [Switches]</param>
        /// <returns>Returns the constant from AppEntry.ExecutionResult enumeration indicating whether command line execution worked, didn't work, or an unhandled exception occurred.</returns>
        [STAThread]
        public static int Main(string[] arguments) {
            return Run(new CommandLineOptions(arguments));
        }
        /// <summary>
        /// Shared trial licence object. initTrialLicense must run before getEvalStatus or the
        /// export checks in Run read it; until then the field is null.
        /// </summary>
        public static SKCLNET.LFile lFile2;

        /// <summary>
        /// Configures the trial licence file. It is read from Galmevan.BeeKit.UI.dlx in the startup
        /// directory, and its password comes from UpgradeSolutionDialog. The event handlers
        /// attached here do nothing.
        /// </summary>
        private static void initTrialLicense() {
            AppEntry.lFile2 = new SKCLNET.LFile();
            AppEntry.lFile2.CPAlgorithm = 130;
            AppEntry.lFile2.DateFormat = "M/d/yyyy";
            AppEntry.lFile2.EZTrial = true;
            AppEntry.lFile2.FloatingUsersAllowed = 0;
            AppEntry.lFile2.LFOpenFlags = (SKLFOPENFLAGS)0;
            AppEntry.lFile2.LFPassword = new UpgradeSolutionDialog().GetUpgradeRef();
            AppEntry.lFile2.LFType = (SKLFTYPES)1;
            AppEntry.lFile2.Name = "lFile2";
            AppEntry.lFile2.SemPath = "C:\\";
            AppEntry.lFile2.SemPrefix = "sema";
            AppEntry.lFile2.SemType = (SKSEMTYPES)0;
            AppEntry.lFile2.TabIndex = 1;
            AppEntry.lFile2.Text = "lFile2";
            AppEntry.lFile2.UseEZTrigger = true;
            AppEntry.lFile2.UseLastUsedTime = true;
            AppEntry.lFile2.Trigger += new SKCLNET.LFile.__Delegate_Trigger(lFile1_Trigger);
            AppEntry.lFile2.StatusChanged += new SKCLNET.LFile.__Delegate_StatusChanged(lFile1_StatusChanged);
            AppEntry.lFile2.Error += new SKCLNET.LFile.__Delegate_Error(lFile1_Error);
            AppEntry.lFile2.LFName = Application.StartupPath + Path.DirectorySeparatorChar + "Galmevan.BeeKit.UI.dlx";
        }
        private static void lFile1_StatusChanged(bool startup)
        {
        }

        private static void lFile1_Trigger(int event_num, int event_data)
        {
        }

        private static void lFile1_Error()
        {
        }

        /// <summary>
        /// Fills text with a console message about the trial and sets allowExport: false once the
        /// trial has expired, true otherwise. With DaysLeft 12 and ExecutionsAllowed 3, text gets
        /// three lines: the trial notice, 12 days left and 3 runs left. A negative
        /// ExecutionsAllowed drops the runs line. Both arguments are overwritten, so their incoming
        /// values do not matter.
        /// </summary>
        private static void getEvalStatus(ref string text, ref bool allowExport)
        {
            if (AppEntry.lFile2.IsExpired)
            {
                text = "Your evaluation period for BeeStack has expired. In order to continue using BeeStack solutions please contact Galmevan Semiconductor and purchase a BeeStack license. If you already have a BeeStack license code use the \"Help -> Request License File\" Menu Option from the BeeKit GUI Window to request a BeeStack license file from Galmevan.";
                allowExport = false;
            }
            else
            {
                text = "You are using BeeStack in trial mode. Please contact Galmevan Semiconductor for licensing!\n";
                long executionsAllowed = AppEntry.lFile2.ExecutionsAllowed;
                text = text + "You have " + AppEntry.lFile2.DaysLeft + " days left of the BeeStack evaluation after today.\n";
                if (executionsAllowed >= 0L)
                {
                    text = text + "You have " + executionsAllowed + " BeeKit with BeeStack runs left after this execution.\n";
                }
                allowExport = true;
            }
        }

        /// <summary>
        /// Handles one invocation and returns an ExecutionResult cast to int. A solution file given
        /// without /export or /validate falls through to the help text, as does an empty command
        /// line.
        /// </summary>
        private static int Run(CommandLineOptions options) {
            try {
                // The licence object is set up before parsing, so a failure here reaches the
                // general handler and is reported as an exception rather than as a command-line
                // error.
                initTrialLicense();
                WriteHeader();
                options.Parse();

                if (!string.IsNullOrEmpty(options.SolutionFilename)) {
                    // The pool is refreshed only when a solution is given; its Acquired flag is
                    // read later by the export check.
                    CodeBasePoolManager.Instance.Refresh();
                    BeeBuilderSolution bbSolution = BeeBuilderSolution.Open(options.SolutionFilename);

                    // Parse records at most one switch, so the export and validate branches never
                    // both apply.
                    if (options.ExportSolution) {
                        SolutionDirectoryExporter exporter = new SolutionDirectoryExporter(bbSolution);
                        try {
                            // Handlers are attached inside the try, so the finally block below
                            // detaches them whether or not export succeeds.
                            exporter.SolutionExporting += exporter_SolutionExporting;
                            exporter.ProjectExporting += exporter_ProjectExporting;
                            exporter.ProjectExportProgress += exporter_ProjectExportProgress;
                            exporter.ProjectExported += exporter_ProjectExported;
                            exporter.SolutionExported += exporter_SolutionExported;
                            exporter.ExportDirectoryExists += exporter_ExportDirectoryExists;
                            // The projects are copied into a list so the same read-only view can
                            // be passed to VerifyUpgrade and to whichever Export call ends up
                            // running.
                            List<BeeBuilderProject> projects = new List<BeeBuilderProject>();
                            foreach (BeeBuilderProject project in bbSolution.Projects) {
                                projects.Add(project);
                            }

                            try
                            {
                                UpgradeSolutionDialog usd = new UpgradeSolutionDialog();

                                // Continue only if the loaded cll assembly's full name equals this
                                // string exactly. Any other version or signing key prints the
                                // access error and nothing is exported.
                                if (typeof(cll.FLEXlmLicenseServer).Assembly.FullName == "cll, Version=1.0.0.0, Culture=neutral, PublicKeyToken=3a678ae96aaf17a3")
                                {
                                    // An already acquired code-base pool exports without
                                    // contacting the licence server.
                                    if (CodeBasePoolManager.Instance.Acquired)
	                                {
                                        exporter.Export(projects.AsReadOnly());
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // The lease returned by AcquireLicense is disposed at
                                            // the end of the using block, after Export returns.
                                            using (new cll.FLEXlmLicenseServer().AcquireLicense(1, 0))
                                            {
                                                exporter.Export(projects.AsReadOnly());
						                    }
                                        }
                                        catch (cll.Exception)
                                        {
                                            // When the server lease fails with cll.Exception, the
                                            // upgrade check on the projects is tried next. The
                                            // trial state is consulted only if that check also
                                            // fails.
                                            if (usd.VerifyUpgrade(projects.AsReadOnly()))
                                            {
                                                exporter.Export(projects.AsReadOnly());
                                            } else 
                                                if (lFile2.IsDemo || lFile2.IsExpired || (lFile2.IsClockTurnedBack && lFile2.ExpireMode != "N"))
                                                {

                                                    // Reached only for a demo or expired trial, or for a
                                                    // turned-back clock unless ExpireMode is "N". If
                                                    // none of these hold, nothing is exported and no
                                                    // message is printed.
                                                    string text = "";
                                                    bool allowExport = false;
                                                    getEvalStatus(ref text, ref allowExport);
                                                    Console.WriteLine(text);
                                                    // Pause before exporting. Each pass prints a dot and
                                                    // spins until the clock's seconds value changes.
                                                    // Seven passes therefore take roughly six to seven
                                                    // seconds, because the first pass ends at the next
                                                    // second boundary, which may come almost at once.
                                                    for (int i = 0; i < 7; i++)
                                                    {
                                                        int oldSec = DateTime.Now.Second;
                                                        int newSec = oldSec;
                                                        Console.Write(".");
                                                        while (oldSec == newSec)
                                                            newSec = DateTime.Now.Second;
                                                    }
                                                    Console.WriteLine(".");
                                                    // An expired trial still shows the message and the
                                                    // wait, but the export is skipped.
                                                    if (allowExport)
                                                        exporter.Export(projects.AsReadOnly());
                                                }
                                        }
                                    }
                                }
                                else
                                {
                                    Console.WriteLine("BeeKit returned an error while trying to access cll.dll\r\n");
                                }
                            }
                            catch (Exception)
                            {
                                // Any exception in this block, including one thrown by Export
                                // itself, is reported with the same cll.dll message and swallowed,
                                // so Run still returns Ok.
                                Console.WriteLine("BeeKit returned an error while trying to access cll.dll\r\n");
                            }
                        }
                        finally {
                            // Detach every exporter handler so the exporter holds no reference to
                            // them after this call.
                            exporter.SolutionExporting -= exporter_SolutionExporting;
                            exporter.ProjectExporting -= exporter_ProjectExporting;
                            exporter.ProjectExportProgress -= exporter_ProjectExportProgress;
                            exporter.ProjectExported -= exporter_ProjectExported;
                            exporter.SolutionExported -= exporter_SolutionExported;
                            exporter.ExportDirectoryExists -= exporter_ExportDirectoryExists;
                        }

                        // Ok is returned whenever the export branch was taken, even when the
                        // licence checks blocked the export.
                        return (int) ExecutionResult.Ok;
                    }

                    if (options.ValidateSolution) {
                        // A /validate with a project name checks only that project. Without a
                        // name, every project in the solution is validated in turn.
                        if (!string.IsNullOrEmpty(options.ValidateProjectName)) {
                            BeeBuilderProject project = bbSolution.FindProject(options.ValidateProjectName);
                            if (project == null) {
                                // This is AppEntry's own nested InvalidCommandLineException, not
                                // the CommandLineOptions one. It therefore reaches the general
                                // catch below, is published, and yields ExecutionResult.Exception.
                                throw new InvalidCommandLineException(
                                    string.Format(Resources.ExceptionCommandLineProjectNotFound,
                                                  options.ValidateProjectName));
                            }
                            validateProject(project);
                        }
                        else {
                            foreach (BeeBuilderProject bbProject in bbSolution.Projects) {
                                validateProject(bbProject);
                            }
                        }
                        return (int) ExecutionResult.Ok;
                    }
                }

                WriteHelp();
                return (int) ExecutionResult.ShowHelp;
            } catch (CommandLineOptions.InvalidCommandLineException ex) {
                // Parse errors print the reason, then the help text, and exit with ShowHelp.
                Console.WriteLine(Resources.MsgCommandLineInvalid, ex.Message);
                WriteHelp();
                return (int) ExecutionResult.ShowHelp;
            } catch (Exception ex) {
                // Any other failure is published through ExceptionManager before its message and
                // full text are printed.
                ExceptionManager.Publish(ex);
                Console.WriteLine(Resources.MsgException, ex.Message, ex.ToString());
                return (int) ExecutionResult.Exception;
            }
        }

        /// <summary>
        /// Subscribes the console handlers, runs Validate, and always detaches them in finally, so
        /// repeated calls on the same project do not print each message twice.
        /// </summary>
        private static void validateProject(BeeBuilderProject projectToValidate) {
            try {
                projectToValidate.Validating += projectToValidate_Validating;
                projectToValidate.Validated += projectToValidate_Validated;
                projectToValidate.Validate();
            }
            finally {
                projectToValidate.Validating -= projectToValidate_Validating;
                projectToValidate.Validated -= projectToValidate_Validated;
            }
        }

        private static void projectToValidate_Validating(object sender, EventArgs e) {
            Console.WriteLine(Resources.MsgProjectValidating, ((BeeBuilderProject) sender).Name);
        }

        private static void projectToValidate_Validated(object sender, ValidatedEventArgs e) {
            // Prints the project name and error count, then each error on its own line.
            Console.WriteLine(Resources.MsgProjectValidated, ((BeeBuilderProject) sender).Name, e.Errors.Count);
            foreach (ValidationErrorBaseType error in e.Errors) {
                Console.WriteLine(error.ToString());
            }
        }

        private static void solutionToValidate_Validated(object sender, SolutionValidatedEventArgs e) {
            Console.WriteLine(Resources.MsgProjectValidated, ((BeeBuilderProject) sender).Name, e.Errors.Count);
            foreach (ProjectErrors error in e.Errors) {
                Console.WriteLine(error.ToString());
            }
        }

        private static void exporter_ExportDirectoryExists(object sender, DirectoryExistsEventArgs e) {
            // Setting Overwrite lets an existing export directory be replaced without a prompt;
            // the directory is then reported.
            e.Overwrite = true;
            Console.WriteLine(Resources.MsgSolutionDirectoryExists, e.Directory);
        }

        private static void exporter_SolutionExporting(object sender, SolutionDirectoryExporter.ExportSolutionEventArgs e) {
            Console.WriteLine(Resources.MsgSolutionExporting, e.SolutionName, e.SolutionDirectory);
        }

        private static void exporter_ProjectExporting(object sender, ProjectExporterBase.ExportProjectEventArgs e) {
            Console.WriteLine(Resources.MsgProjectExporting, e.ProjectName, e.ProjectDirectory);
        }

        private static void exporter_ProjectExportProgress(object sender, ProjectExporterBase.ExportProjectProgressEventArgs e) {
            Console.WriteLine(Resources.MsgFileExporting, e.Filename);
        }

        private static void exporter_ProjectExported(object sender, ProjectExporterBase.ExportProjectEventArgs e) {
            Console.WriteLine(Resources.MsgProjectExported, e.ProjectName);
        }

        private static void exporter_SolutionExported(object sender, SolutionDirectoryExporter.ExportSolutionEventArgs e) {
            Console.WriteLine(Resources.MsgSolutionExported, e.SolutionName);
        }

        private static void WriteHelp() {
            Console.WriteLine(Resources.MsgHelp);
        }

        private static void WriteHeader() {
            Console.WriteLine();
            Console.WriteLine(Resources.MsgHeader, AssemblyAttributeAccessor.AssemblyCompany, AssemblyAttributeAccessor.AssemblyProduct,
                              AssemblyAttributeAccessor.AssemblyVersion, AssemblyAttributeAccessor.AssemblyCopyright);
            Console.WriteLine();
        }

        /// <summary>
        /// Thrown in Run when the project named by /validate is not found in the solution.
        /// </summary>
        public sealed class InvalidCommandLineException : BaseApplicationException {
            public InvalidCommandLineException() {
            }

            public InvalidCommandLineException(string message)
                : base(message) {
            }

            public InvalidCommandLineException(string message, Exception inner)
                : base(message, inner) {
            }
        }

        /// <summary>
        /// Returned from Main as the process exit code, so the member order fixes the numbers: Ok
        /// 0, Exception 1, ShowHelp 2.
        /// </summary>
        public enum ExecutionResult {
            Ok,
            Exception,
            ShowHelp
        }
    }
}
