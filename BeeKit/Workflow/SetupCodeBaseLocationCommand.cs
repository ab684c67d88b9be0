/*
 * Lets the user pick the code base folder, then saves it, rebuilds the code base pool, warns about
 * version mismatches and refreshes the main form. Returns true only when the refresh succeeds. A
 * cancelled dialog or a handled failure returns false.
 */
using System.Collections;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.CodeBaseAdaptation.Configuration;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class SetupCodeBaseLocationCommand : ICommand
    {
        private Galmevan.BeeKit.Windows.Forms.MainForm form;

        public SetupCodeBaseLocationCommand(Forms.MainForm _form)
        {
            this.form = _form;
        }

        #region ICommand Members

        public bool Execute()
        {
            FolderBrowserDialog browser = new FolderBrowserDialog();
            browser.Description = Resources.MsgSelectCodeBaseLocation;
            browser.ShowNewFolderButton = false;
            // Pre-selects the currently configured location so the browser opens there.
            browser.SelectedPath = CodeBaseSettings.Instance.CodeBaseLocation;
            DialogResult result = browser.ShowDialog();
            if (result == DialogResult.OK)
            {
                //Update the codebase location
                CodeBaseSettings.Instance.CodeBaseLocation = browser.SelectedPath;
                // The new location is saved before Refresh runs, so it stays stored even if the
                // refresh below throws.
                CodeBaseSettings.Instance.Save();
                try
                {
                    // A non-empty table of entries with the wrong version only raises a warning;
                    // the command still counts as successful.
                    Hashtable wrongVersionPropRegs = CodeBasePoolManager.Instance.Refresh();
                    if (wrongVersionPropRegs.Count > 0)
                    {
                        Galmevan.BeeKit.Windows.Forms.UserMessage.WarningVersionError(wrongVersionPropRegs);
                    }
                    // Refresh Main Form codebase info
                    if (form != null)
                    {
                        form.refreshCodebaseInfo();
                    }
                    
                    return true;
                }
                catch (Galmevan.BeeKit.CodeBaseAdaptation.CodeBasePoolManager.CodeBaseLocationValueException ex)
                {
                    // Both handled exception types are published and their message is passed to
                    // InvalidOrMissingCodeBaseCommand. Execution then falls through to return
                    // false. Other exception types are not caught here.
                    ExceptionManager.Publish(ex);
                    new Galmevan.BeeKit.Windows.Workflow.InvalidOrMissingCodeBaseCommand(form, ex.Message).Execute();
                }
                catch (System.IO.DirectoryNotFoundException ex)
                {
                    ExceptionManager.Publish(ex);
                    new Galmevan.BeeKit.Windows.Workflow.InvalidOrMissingCodeBaseCommand(form, ex.Message).Execute();
                }
            }

            return false;
        }

        #endregion

    }
}
