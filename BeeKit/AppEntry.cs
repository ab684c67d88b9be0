/*
 * Starts the Windows Forms application. Main wraps the raw arguments in CommandLineOptions and
 * passes them to Run, which applies any saved UI culture, hooks UI-thread exception reporting and
 * shows MainForm until it closes. Run then turns the outcome into a process exit code. Exceptions
 * raised on the UI thread and exceptions that escape Run both go through
 * HandleApplicationException, which publishes the exception first and then shows it to the user.
 */
using System;

using System.Windows.Forms;

using Microsoft.Win32;

using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.Validation;

using Galmevan.BeeKit.HelperTools.Reporting;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using System.Xml.XPath;
using Galmevan.BeeKit.Helpers.Xml;
using System.ComponentModel.Design;
using Galmevan.BeeKit.Windows.Forms.PropertyEditors;

namespace Galmevan.BeeKit.Windows
{
    static class AppEntry
    {
        /// <summary>
        /// Assigned in Run just before the message loop starts, so it stays null until then.
        /// </summary>
        public static MainForm objMainForm;

        /// <summary>
        /// The int values double as the process exit code that Main returns.
        /// </summary>
        public enum ExecutionResult : int
        {
            Ok = 0, Exception = 1,
        }

        [STAThread]
        public static int Main(string[] arguments)
        {
            return Run(new CommandLineOptions(arguments));
        }

        public static int Run(CommandLineOptions options)
        {
            try
            {
                #region change the culture of the User interface if the language is set by the user
                string cultureInfo = Settings.Default.CultureInfo;

                // A null, empty or whitespace-only setting keeps the thread's default UI culture.
                if (cultureInfo != null && cultureInfo.Trim().Length > 0)
                {
                    // An unknown culture name is ignored, and the UI stays in the default culture.
                    try
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureInfo, false);
                    }
                    catch (Exception)
                    {
                    }
                }
                #endregion

                // Subscribed before the form exists, so an exception in a UI event handler is
                // reported here and the message loop keeps running.
                Application.ThreadException += Application_ThreadException;

                Application.EnableVisualStyles();
                // This must be called before any window is created, which is why it comes before
                // MainForm is constructed.
                Application.SetCompatibleTextRenderingDefault(false);

                objMainForm = new MainForm(options);
                Application.Run(objMainForm);
                return (int)ExecutionResult.Ok;
            }
            catch (Exception ex)
            {
                // This catch covers failures in constructing MainForm and anything that escapes
                // Application.Run.
                HandleApplicationException(ex);
                return (int)ExecutionResult.Exception;
            }
        }

        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleApplicationException(e.Exception);
        }

        public static void HandleApplicationException(Exception ex)
        {
            ExceptionManager.Publish(ex);
            UserMessage.Error(ex);
        }
    }
}
