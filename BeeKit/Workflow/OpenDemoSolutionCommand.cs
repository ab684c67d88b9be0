using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Galmevan.BeeKit.Windows.Forms.Wizards;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Windows.Properties;
using System.IO;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class OpenDemoSolutionCommand : ICommand
    {
        #region ICommand Members

        /// <summary>
        /// Always returns false, even when the demo opens.
        /// </summary>
        public bool Execute()
        {
            OpenDemoSolutionWizard oWizard = new OpenDemoSolutionWizard();
            DialogResult result;
            result = oWizard.ShowDialog();

            if (result != DialogResult.Cancel)
            {
                // Copy demo solution from installation folder into destination folder.
                string dest = System.IO.Path.Combine(oWizard.DestinationPath, oWizard.SolutionName);
                try
                {
                    // Errors while creating the folder are ignored; any real problem then surfaces
                    // from File.Copy.
                    Directory.CreateDirectory(dest);
                }
                catch (Exception)
                {
                }
                string src = oWizard.DemoSolution.FullFilename;
                string destFile = System.IO.Path.Combine(dest, oWizard.SolutionName);
                // Example: name "Demo" in destination D gives D\Demo\Demo plus the dot and the
                // solution extension.
                destFile = destFile + '.' + Resources.GuiSolutionFileExtension;
                // An existing file with that name is overwritten without asking.
                File.Copy(src, destFile, true);
                // Only an open that succeeds runs the wizard. A cancelled open keeps the solution that was
                // open before; a failed load has closed it and leaves no solution.
                BeeBuilderSolution sol = new OpenSolutionCommand(destFile, oWizard.SolutionName, oWizard.SolutionDescription).Execute() ? SolutionManager.Instance.Solution : null;
                if (sol != null)
                {
                    sol.Description = oWizard.SolutionDescription;
                    WizardManager.Instance.RunWizard(sol);
                }
            }

            return false;
        }

        #endregion

    }
}
