/*
 * Opens a solution file and makes it the current solution. The file name comes from a file dialog
 * or from a constructor. The path is made absolute and its folder remembered before any open
 * solution is closed. After loading, each project's directory goes through Import(false). Projects
 * reporting changed properties are listed in a dialog, and the ones the user keeps checked go
 * through Import(true). Success switches the menus to the opened state. Handled load errors are
 * published and shown, but a missing file is published and rethrown.
 */
using System;

using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Validation;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using System.Windows.Forms;
using System.IO;
using System.Xml.Schema;
using System.Xml;

namespace Galmevan.BeeKit.Windows.Workflow
{
    class OpenSolutionCommand : ICommand
    {
        /// <summary>
        /// Asks for the file in Execute; name and description stay null, so the loaded solution
        /// keeps its own.
        /// </summary>
        public OpenSolutionCommand()
        {
            this.SolutionFileName = null;
            this._requestFileName = true;
        }

        /// <summary>
        /// Uses the given file without asking; a non-null solutionName makes Execute replace the
        /// loaded solution's name and description with these values, even an empty description.
        /// </summary>
        public OpenSolutionCommand(string solutionFileName, string solutionName, string description)
        {
            this.SolutionFileName = solutionFileName;
            this.SolutionName = solutionName;
            this.SolutionDescription = description;
            this._requestFileName = false;
        }

        /// <summary>
        /// Uses the given file; the loaded solution's stored name and description are left
        /// unchanged.
        /// </summary>
        public OpenSolutionCommand(string solutionFileName)
        {
            this.SolutionFileName = solutionFileName;
            this._requestFileName = false;
        }


        #region ICommand Members

        public bool Execute()
        {
            // Saved so the finally block can put it back after the wait cursor.
            Cursor activeCursor = Cursor.Current;
            // A cancelled file dialog returns false before any state changes.
            if (_requestFileName && !GetSolutionFileName())
                return false;

            // A name given relative to the working directory is kept with its full path.
            SolutionFileName = Path.GetFullPath(SolutionFileName);
            // Recorded before the open, so later file dialogs start in this folder even if this
            // open is cancelled or fails.
            DirectoryPathsHelper.Instance.SolutionDirectory = Path.GetDirectoryName(SolutionFileName);

            try
            {
                // Cancelling the save prompt keeps the open solution and stops the open.
                if (SolutionManager.Instance.HasSolution() && !new CloseSolutionCommand().Execute())
                    return false;
                Cursor.Current = Cursors.WaitCursor;

                BeeBuilderSolution solution = BeeBuilderSolution.Open(SolutionFileName);
                // Added to the recent list only once Open has returned without throwing.
                SolutionManager.Instance.AddRecentSolutionFile(SolutionFileName);

                if (SolutionName != null)
                {
                    solution.Name = SolutionName;
                    solution.Description = SolutionDescription;
                }

                // Stored before the scan so the loop below reads projects from the current
                // solution.
                SolutionManager.Instance.Solution = solution;


                int externalChanges = 0;
                ImportPropertiesDialog dialog = new ImportPropertiesDialog();
                foreach (BeeBuilderProject project in SolutionManager.Instance.Solution.Projects)
                {
                    // A project whose directory is missing is skipped without a message in this
                    // pass.
                    ProjectDirectoryImporter importer = new ProjectDirectoryImporter(project);
                    SolutionManager.Instance.PropertyImporter = importer;
                    try
                    {
                        importer.Import(false);
                        if (importer.ChangedPropertyCount > 0)
                            dialog.AddItem(project, true);
                        externalChanges += importer.ChangedPropertyCount;
                    }
                    catch (DirectoryNotFoundException) { }
                }

                // Example: two projects with 3 and 0 changed properties give 3 here, and only the
                // first is listed in the dialog.
                if (externalChanges > 0)
                {
                    DialogResult result;
                    result = UserMessage.Question(Resources.MsgExternalPropertyChange);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        result = dialog.ShowDialog();
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            // Each item's Tag is cast back to the project it was added for.
                            foreach (ListViewItem item in dialog.Items)
                            {
                                if (item.Checked)
                                {
                                    ProjectDirectoryImporter importer = new ProjectDirectoryImporter((BeeBuilderProject)item.Tag);
                                    SolutionManager.Instance.PropertyImporter = importer;
                                    try
                                    {
                                        // Here a missing directory is reported to the user instead
                                        // of skipped.
                                        importer.Import(true);
                                    }
                                    catch (DirectoryNotFoundException ex)
                                    {
                                        UserMessage.Error(ex.Message);
                                    }
                                    // Cleared after each import, whether it succeeded or the
                                    // directory was missing.
                                    SolutionManager.Instance.PropertyImporter = null;
                                }
                            }

                        }
                    }
                }
                dialog.Dispose();


                // Menus switch to the opened set only on success.
                MenuStates.MenuStateManager.Instance.State.SolutionOpened();
                return true;
            }
            catch (FileNotFoundException ex)
            {
                ExceptionManager.Publish(ex);
                // Unlike the other load errors, a missing file reaches the caller instead of being
                // shown here; the finally block still restores the cursor.
                throw ex;
            }
            catch (BeeBuilderSolution.SolutionDeserializationException ex)
            {
                ExceptionManager.Publish(ex);
                UserMessage.Error("Cannot load solution. Please make sure the Codebase you are using is the one for which the solution was built.\r\nUse \"File->Select Codebase...\" option to select the correct Codebase.\r\n\r\nError returned was \"" + ex.Message + "\"");
            }
            catch (XmlSchemaException ex)
            {
                ExceptionManager.Publish(ex);
                UserMessage.Error(ex);
            }
            catch (XmlException ex)
            {
                ExceptionManager.Publish(ex);
                UserMessage.Error(ex);
            }
            catch (BeeBuilderSolution.CodebaseVersionNotFoundException ex)
            {  
                ExceptionManager.Publish(ex);
                UserMessage.Error(ex.Message);                
            }
            finally
            {
                Cursor.Current = activeCursor;
            }
            // Reached after a handled load error; any previously open solution was already closed
            // before the load.
            return false;
        }

        #endregion

        
        /// <summary>
        /// Shows an open-file dialog in the remembered solution folder; on OK it stores the chosen
        /// path and returns true, otherwise false, and disposes the dialog on both paths.
        /// </summary>
        private bool GetSolutionFileName()
        {
            OpenFileDialog dialog = new OpenFileDialog();

            dialog.InitialDirectory = DirectoryPathsHelper.Instance.SolutionDirectory;
            // The filter resource is used as a format string with the extension as its argument.
            dialog.Filter = String.Format(GetFileBrowserFilter(), GetFileExtension());
            dialog.FilterIndex = 1;
            // Puts the working directory back after the dialog closes.
            dialog.RestoreDirectory = true;
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                SolutionFileName = dialog.FileName;
                dialog.Dispose();
                return true;
            }

            dialog.Dispose();
            return false;
        }

        /// <summary>
        /// Virtual, together with GetFileExtension, so a derived command can browse for another
        /// file type.
        /// </summary>
        protected virtual string GetFileBrowserFilter()
        {
            return Resources.GuiSolutionFileBrowseFilter;
        }

        protected virtual string GetFileExtension()
        {
            return Resources.GuiSolutionFileExtension;
        }

        

        private string SolutionName
        {
            get 
            { 
                return _solutionName; 
            }

            set
            {
                _solutionName = value;
            }
        }

        private string SolutionDescription
        {
            get
            {
                return _solutionDescription;
            }

            set
            {
                _solutionDescription = value;
            }
        }

        private string SolutionFileName
        {
            get 
            { 
                return _solutionFileName;
            }

            set
            {
                _solutionFileName = value;
            }
        }

        /// <summary>
        /// True only after the parameterless constructor; makes Execute show the file dialog.
        /// </summary>
        private bool _requestFileName;
        private string _solutionName;
        private string _solutionDescription;
        private string _solutionFileName;

        
    }
}
