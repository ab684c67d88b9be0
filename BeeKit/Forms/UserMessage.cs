using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Message boxes shown to the user, captioned with the application name. A call from another
    /// thread (the export worker) is passed to the main window's thread and waits for the answer.
    /// </summary>
    internal static class UserMessage
    {
        private delegate DialogResult ShowHandler(string text, MessageBoxButtons buttons, MessageBoxIcon icon);

        public static DialogResult Error(string message)
        {
            return Show(message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Error(Exception exception)
        {
            return Error(exception.Message);
        }

        public static DialogResult Information(string message)
        {
            return Show(message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Asks with Yes and No; Yes means go on.
        /// </summary>
        public static DialogResult Warning(string message)
        {
            return Show(message, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        public static DialogResult Warning(string format, params object[] args)
        {
            return Warning(string.Format(format, args));
        }

        public static DialogResult WarningWithCancel(string message)
        {
            return Show(message, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
        }

        public static DialogResult Question(string message)
        {
            return Show(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult Question(string format, params object[] args)
        {
            return Question(string.Format(format, args));
        }

        /// <summary>
        /// Lists the code base versions that the pool refresh left out, each with the reason
        /// (the version of this program they require).
        /// </summary>
        public static DialogResult WarningVersionError(Hashtable versionErrors)
        {
            StringBuilder message = new StringBuilder("These code base versions cannot be used:");
            foreach (DictionaryEntry entry in versionErrors)
            {
                message.AppendLine();
                message.AppendFormat("    {0}: {1}", entry.Key, entry.Value);
            }
            return Show(message.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Form mainForm = AppEntry.objMainForm;
            if (mainForm != null && mainForm.InvokeRequired)
            {
                return (DialogResult)mainForm.Invoke(new ShowHandler(Show), text, buttons, icon);
            }
            return MessageBox.Show(text, Resources.GuiApplicationName, buttons, icon);
        }
    }
}
