/*
 * Asks for a new solution file name, starting in the current file's folder, and saves the solution
 * under that name.
 */
using System;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using System.IO;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class SaveAsSolutionCommand : ICommand
    {
        #region ICommand Members

        public bool Execute()
        {
            SaveFileDialog dialog = new SaveFileDialog();

            // Dereferences the current solution, so a solution with a file name must be open.
            dialog.InitialDirectory = Path.GetDirectoryName(SolutionManager.Instance.Solution.FullFilename);
            dialog.Filter = String.Format(Resources.GuiSolutionFileBrowseFilter, Resources.GuiSolutionFileExtension);
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            dialog.Title = Resources.GuiSaveSolutionAs;
            dialog.OverwritePrompt = true;
            DialogResult result = dialog.ShowDialog();
            // Only Cancel stops here; any other result goes on to save.
            if (result == DialogResult.Cancel)
            {
                return false;
            }
            string newFileName = dialog.FileName;
            // Remembered so later open dialogs start in the new file's folder.
            DirectoryPathsHelper.Instance.SolutionDirectory = Path.GetDirectoryName(newFileName);

            SolutionManager.Instance.Solution.SaveAs(newFileName);
            return true;
        }
        #endregion

    }
}
