/*
 * Static entry points that each open one modal dialog: the about box, the license request form, or
 * the manual file upgrade dialog. Each follows the same create, show modally and dispose sequence,
 * and the caller is blocked until the user closes the dialog.
 */
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.BeeKit.Windows.Forms;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Configuration;
using Galmevan.BeeKit.Windows.Workflow;
using Galmevan.BeeKit.Validation;


namespace Galmevan.BeeKit.Windows.Workflow
{
    static class MainCommands
    {
        public static void ShowAboutBox()
        {
            AboutBox about = new AboutBox();
            // Each call creates a fresh dialog and blocks until it closes; the form is then
            // disposed.
            about.ShowDialog();
            about.Dispose();
        }

        public static void ShowRequestLicenseBox()
        {
            RequestLicense requestLicense = new RequestLicense();
            // The DialogResult is discarded, so callers cannot tell how the license request dialog
            // was closed.
            requestLicense.ShowDialog();
            requestLicense.Dispose();
        }

        public static void ShowManualFileUpgradeDialog()
        {
            ManualFileUpgradeDialog dlg = new ManualFileUpgradeDialog();
            dlg.ShowDialog();
            dlg.Dispose();
        }
    }
}
