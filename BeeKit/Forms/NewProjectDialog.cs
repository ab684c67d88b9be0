/*
 * Lets the user pick a template project from solutions shown in a tree, name it and, for a new
 * project, choose where the solution file goes. The mode given to the constructor decides what
 * fills the tree. For a new project it shows the templates of the code base picked in the version
 * control. For an added project it uses the open solution's code base with the version locked. For
 * an import it shows one user-chosen solution file, whose code base version must match the open
 * solution's. Selecting a tree node lists that solution's projects, selecting a project enables
 * OK, and callers read the choices from the properties after the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.Windows.Properties;

namespace Galmevan.BeeKit.Windows.Forms
{
    public partial class NewProjectDialog : DialogBase
    {
        #region types
        /// <summary>
        /// Picks which setup the constructor applies; OnFormClosing also reads it to decide which
        /// stored path to update and whether the solution-name checks run.
        /// </summary>
        public enum DialogMode
        {
            NewProject,
            AddProject,
            ImportProject
        }
        #endregion

        #region constructor/destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="NewProjectDialog"/> class.
        /// </summary>
        public NewProjectDialog(DialogMode dialogMode)
        {
            // Must run first, since every later line uses the controls it creates.
            InitializeComponent();

            // The description stays empty and OK stays disabled until a template is selected in
            // the list, which listViewTemplates_SelectedIndexChanged handles.
            labelDescription.Text = "";
            this.buttonOk.Enabled = false;

            textBoxSolutionName.Text = new Settings().DefaultSolutionFilename;
            // A stored default directory that no longer exists is replaced by My Documents in the
            // helper, so the location box starts at an existing folder.
            if (!Directory.Exists(DirectoryPathsHelper.Instance.DefaultSolutionDirectory))
            {
                DirectoryPathsHelper.Instance.DefaultSolutionDirectory = DirectoryPathsHelper.Instance.MyDocuments;
            }
            fileLocation.LocationString = DirectoryPathsHelper.Instance.DefaultSolutionDirectory;
            // Stored before the mode branches because OnFormClosing reads it when the dialog
            // closes.
            _dialogMode = dialogMode;
            CodeBase codebase = null;
            // The new project joins the open solution, so the location and solution name are
            // cleared and disabled and the version control is locked to that solution's code base.
            if (_dialogMode == DialogMode.AddProject)
            {
                this.Text = "Add Project";
                codebase = SolutionManager.Instance.Solution.CodeBase;
                UpdateCodebaseVersionControl(codebase);

                fileLocation.LocationString = "";
                textBoxSolutionName.Enabled = false;
                fileLocation.Enabled = false;

                textBoxSolutionName.Text = "";
                textBoxSolutionName.Enabled = false;
                labelSolutionName.Enabled = false;
                UpdateProjectTypesView(codebase);
            }
            else if (_dialogMode == DialogMode.ImportProject)
            {
                // The last imported file is reused only if it still exists and
                // SolutionFileSelected(false) silently accepts its code base version; on success
                // that call also puts the file into the tree, otherwise the stored path falls back
                // to My Documents.
                if (!File.Exists(DirectoryPathsHelper.Instance.LastImportProject))
                {
                    DirectoryPathsHelper.Instance.LastImportProject = DirectoryPathsHelper.Instance.MyDocuments;
                }
                else
                {
                    fileLocation.LocationString = DirectoryPathsHelper.Instance.LastImportProject;
                    if (!SolutionFileSelected(false))
                    {
                        DirectoryPathsHelper.Instance.LastImportProject = DirectoryPathsHelper.Instance.MyDocuments;
                        fileLocation.LocationString = DirectoryPathsHelper.Instance.LastImportProject;
                    }
                }


                this.Text = "Import Project";
                textBoxSolutionName.Enabled = false;
                codebase = SolutionManager.Instance.Solution.CodeBase;

                fileLocation.LabelText = "Solution File:";
                fileLocation.SelectFile = true;
                textBoxSolutionName.Text = "";
                textBoxSolutionName.Enabled = false;
                labelSolutionName.Enabled = false;
                // Subscribed after the startup check, so that check shows no message, while later
                // file picks call the overload that passes showError as true.
                fileLocation.SolutionFileSelected += new EventHandler<EventArgs>(SolutionFileSelected);
                
                // In this mode the tree is not filled from the code base's templates, only from
                // the chosen solution file.
                UpdateCodebaseVersionControl(codebase);
            }
            else
            {
                // Uses the version preselected in the version control; later version changes
                // rebuild the tree through codeBaseVersion_CodeBaseVersionChanged.
                codebase = CodeBasePoolManager.Instance.FindCodeBase(codeBaseVersion.CodeBaseInfo.Version);
                UpdateProjectTypesView(codebase);
            }
            treeViewProjectTypes.ExpandAll();
            
            // Subscribed last, so only version changes made after construction rebuild the tree.
            codeBaseVersion.CodeBaseVersionChanged += new EventHandler<EventArgs>(codeBaseVersion_CodeBaseVersionChanged);
        }


        /// <summary>
        /// Disables the version control and selects the pool entry whose version compares equal to
        /// the code base's; with no match the control keeps its current entry, and with several the
        /// last one wins.
        /// </summary>
        private void UpdateCodebaseVersionControl(CodeBase codebase)
        {
            this.codeBaseVersion.Enabled = false;
            foreach (CodeBasePoolManager.CodeBaseInfo info in CodeBasePoolManager.Instance.CodeBasePool)
            {
                if (codebase.Version.CompareTo(info.Version) == 0)
                {
                    codeBaseVersion.CodeBaseInfo = info;
                }
            }
        }

        void codeBaseVersion_CodeBaseVersionChanged(object sender, EventArgs e)
        {
            CodeBase codebase = CodeBasePoolManager.Instance.FindCodeBase(codeBaseVersion.CodeBaseInfo.Version);
            UpdateProjectTypesView(codebase);
        }

        /// <summary>
        /// On a version mismatch the tree and list are left as they were, and a message appears
        /// only when showError is true; on a match the tree is replaced by a single node for this
        /// file.
        /// </summary>
        bool SolutionFileSelected(bool showError)
        {
            BeeBuilderSolution solution = BeeBuilderSolution.Open(fileLocation.LocationString);
            if (!SolutionManager.Instance.Solution.CodeBase.Version.Equals(solution.CodeBase.Version))
            {
                if (showError)
                {
                    UserMessage.Information(String.Format(Resources.MsgCodebaseVersionMismatch, solution.CodeBase.Version.VersionString, SolutionManager.Instance.Solution.CodeBase.Version.VersionString));
                }
                return false;
            }
            ClearTemplateView();
            treeViewProjectTypes.Nodes.Clear();
           
            AddSolution(solution, fileLocation.LocationString);
            return true;
        }


        /// <summary>
        /// Handler for the location control's file selection; reports a version mismatch to the
        /// user.
        /// </summary>
        void SolutionFileSelected(object sender, EventArgs e)
        {
            SolutionFileSelected(true);
        }

        /// <summary>
        /// A blank description puts the name node at the top level. Otherwise it goes under a
        /// top-level node whose text matches the description ignoring case, created if missing, so
        /// two templates described as "Samples" share one "Samples" node. Only top-level nodes are
        /// searched, and if several match, the last one is used.
        /// </summary>
        void AddSolution(BeeBuilderSolution solution, string filename)
        {
            TreeNode tnDescription = null;
            if (solution.Description.Trim().Length > 0)
            {
                foreach (TreeNode tn in treeViewProjectTypes.Nodes)
                {
                    if (tn.Text.ToLower().Equals(solution.Description.ToLower()))
                    {
                        tnDescription = tn;
                    }
                }
                if (tnDescription == null)
                {
                    tnDescription = new TreeNode(solution.Description);
                    treeViewProjectTypes.Nodes.Add(tnDescription);
                }
            }
            TreeNode tnName = new TreeNode(solution.Name);
            // The file name in Tag is what treeViewProjectTypes_AfterSelect passes on to
            // UpdateTemplateView.
            tnName.Tag = filename;
            if (tnDescription == null)
            {
                treeViewProjectTypes.Nodes.Add(tnName);
            }
            else
            {
                tnDescription.Nodes.Add(tnName);
            }
            treeViewProjectTypes.ExpandAll();
        }

        /// <summary>
        /// Opens each template file of the code base to read its name and description for the tree.
        /// </summary>
        void UpdateProjectTypesView(CodeBase codebase)
        {
            ClearTemplateView();
            treeViewProjectTypes.Nodes.Clear();

            foreach (string templateFilename in codebase.TemplateFiles)
            {
                BeeBuilderSolution solution = BeeBuilderSolution.Open(templateFilename);
                AddSolution(solution, templateFilename);
            }
            treeViewProjectTypes.ExpandAll();
        }

        /// <summary>
        /// Also disables OK and empties the project name so a stale selection cannot be confirmed;
        /// labelDescription is not cleared here.
        /// </summary>
        void ClearTemplateView()
        {
            buttonOk.Enabled = false;
            textBoxProjectName.Text = "";
            listViewTemplates.Items.Clear();
        }

        void UpdateTemplateView(string templateFilename)
        {
            // Description group nodes have a null Tag, so selecting one leaves the list as it was.
            if (templateFilename != null)
            {
                ClearTemplateView();
                BeeBuilderSolution solution = BeeBuilderSolution.Open(templateFilename);
                foreach (BeeBuilderProject project in solution.Projects)
                {
                    ListViewItem item = new ListViewItem(project.Name);
                    // The project object kept in Tag is read back by the selection handler and by
                    // SelectedProject.
                    item.Tag = project;
                    listViewTemplates.Items.Add(item);
                }
            }
        }

        void treeViewProjectTypes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateTemplateView((string)treeViewProjectTypes.SelectedNode.Tag);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.FormClosing"></see> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.FormClosingEventArgs"></see> that contains the event data.</param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only the OK button closes with DialogResult.OK, so Cancel or the window's close box
            // skip all checks. (Mono raises this event before the OK button's Click handler.)
            if (DialogResult == DialogResult.OK)
            {
                // The location is stored before validation, so it is kept even if a check below
                // cancels the close.
                if (_dialogMode == DialogMode.NewProject)
                {
                    DirectoryPathsHelper.Instance.DefaultSolutionDirectory = fileLocation.LocationString;
                }

                if (_dialogMode == DialogMode.ImportProject)
                {                 
                    DirectoryPathsHelper.Instance.LastImportProject = fileLocation.LocationString;
                }    

                // Checks run in order and stop at the first failure; setting e.Cancel keeps the
                // dialog open for correction.
                if (string.IsNullOrEmpty(textBoxProjectName.Text))
                {
                    UserMessage.Information(Resources.MsgProjectNameEmpty);
                    e.Cancel = true;
                }
                else if (listViewTemplates.SelectedItems.Count <= 0)
                {
                    UserMessage.Information(Resources.MsgNoTemplateSelected);
                    e.Cancel = true;
                }
                else if (_dialogMode == DialogMode.NewProject)
                {
                    // Only new-project mode checks the solution name and file, since the other
                    // modes disable the name box.
                    if (String.IsNullOrEmpty(textBoxSolutionName.Text))
                    {
                        UserMessage.Information(Resources.MsgSolutionFileNameEmpty);
                        e.Cancel = true;
                    }
                    else
                    {
                        // An existing solution file prompts for overwrite, and any answer other
                        // than Yes cancels the close.
                        if (new FileInfo(FilePath).Exists)
                        {
                            //ask for overwrite
                            if (UserMessage.Warning(String.Format(Resources.MsgFileExistsOverride, textBoxSolutionName.Text)) != DialogResult.Yes)
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }
            // Called last so FormClosing subscribers see the final e.Cancel value.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Selecting an item proposes its project name, which the user may edit, and shows its
        /// description; losing the selection clears the description and disables OK.
        /// </summary>
        void listViewTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            if (listViewTemplates.SelectedItems.Count > 0)
            {
                // MultiSelect is false, so the first selected item is the only one.
                BeeBuilderProject p = (BeeBuilderProject)listViewTemplates.Items[listViewTemplates.SelectedItems[0].Index].Tag;
                textBoxProjectName.Text = p.Name;
                labelDescription.Text = p.Description;
                this.buttonOk.Enabled = true;
            }
            else
            {
                labelDescription.Text = "";
                this.buttonOk.Enabled = false;
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// This builds location, then a folder named after the solution, then the solution name
        /// with the solution extension appended. For example, "C:\Work" with "Demo" gives
        /// "C:\Work\Demo\Demo" plus that extension.
        /// </summary>
        internal string FilePath
        {
            get { return Path.Combine(Path.Combine(this.fileLocation.LocationString, this.SolutionName), this.textBoxSolutionName.Text + "." + Resources.GuiSolutionFileExtension); }
        }

        /// <summary>
        /// Like the other properties here, this reads the live control, so callers use it after the
        /// dialog closes with OK.
        /// </summary>
        internal string LocationPath
        {
            get { return this.fileLocation.LocationString; }
        }

        internal string SolutionName
        {
            get { return this.textBoxSolutionName.Text; }
        }

        internal string ProjectName
        {
            get { return this.textBoxProjectName.Text; }
        }

        internal CodeBasePoolManager.CodeBaseInfo CodeBaseInfo
        {
            get { return this.codeBaseVersion.CodeBaseInfo; }
        }

        /// <summary>
        /// Returns the project stored on the selected list item, or null when no item is selected.
        /// </summary>
        public BeeBuilderProject SelectedProject
        {
            get
            {
                if (listViewTemplates.SelectedItems.Count > 0)
                {
                    BeeBuilderProject p = (BeeBuilderProject)listViewTemplates.Items[listViewTemplates.SelectedItems[0].Index].Tag;
                    if (p != null)
                    {
                        return p;
                    }
                }
                return null;
            }
        }
        #endregion
    }
}
