/*
 * Lets the user pick a code base version newer than the open solution's, then shows which exported
 * files the resulting upgrade would overwrite. Leaving the first page builds an
 * ExportedSolutionUpgrader, prepares and compares the solutions, and turns its overwrite actions
 * into checkable rows. Each row's Tag holds the action object itself, so ticking a row changes
 * that action directly, and anything reading Upgrader later sees the same choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Upgrade;
using Galmevan.BeeKit.Windows.Forms.UserControls;
using LanmeVia.Controls;

namespace Galmevan.BeeKit.Windows.Forms.Wizards
{
    /// <summary>
    /// Upgrades the open solution, which must be saved and exported, to a newer code base version.
    /// The first page picks the version and whether the exported files' properties are imported
    /// first; the second lists the exported files the upgrade would overwrite, each of which the
    /// user may keep, and can preview the new files beside them. UpgradeSolutionCommand runs the
    /// <see cref="Upgrader"/> after Finish.
    /// </summary>
    public class UpgradeSolutionWizard : Form
    {
        private IContainer components = null;
        private Wizard wizard;
        private WizardPage pageVersion;
        private WizardPage pageFiles;
        private ElementSelector versionSelector;
        private CheckBox checkBoxImportProperties;
        private ListView listViewFiles;
        private ColumnHeader columnHeaderProject;
        private ColumnHeader columnHeaderFile;
        private Button buttonPreview;
        private Panel panelPreview;
        /// <summary>
        /// Assigned only when a pass of Wizard_NextClick succeeds; each later successful pass
        /// replaces it with a fresh upgrader.
        /// </summary>
        private ExportedSolutionUpgrader _upgrader;

        public UpgradeSolutionWizard()
        {
            InitializeComponent();
            GalmevanVersion version = SolutionManager.Instance.Solution.CodeBase.Version;
            foreach (CodeBasePoolManager.CodeBaseInfo info in CodeBasePoolManager.Instance.CodeBasePool)
            {
                // Only strictly newer versions are offered; with none, the selector stays empty
                // and Next answers with the prompt to select a version.
                if (info.Version.CompareTo(version) > 0)
                {
                    ElementSelectorItem item = new ElementSelectorItem(info.Version.VersionString, info.Description);
                    item.Tag = info;
                    versionSelector.AddItem(item);
                }
            }
            // Index 0, the version page, is the one Wizard_NextClick handles; index 1 is last, so
            // there the wizard's button reads Finish.
            wizard.Pages.AddRange(new WizardPage[] { pageVersion, pageFiles });
            wizard.SelectedIndex = 0;
            wizard.NextClick += new CancelEventHandler(Wizard_NextClick);
            listViewFiles.ItemChecked += new ItemCheckedEventHandler(ListViewFiles_ItemChecked);
            buttonPreview.Click += new EventHandler(ButtonPreview_Click);
        }

        /// <summary>
        /// Leaving the first page builds a new upgrader for the chosen version, which upgrades
        /// the solution file in place, and lists the files it would overwrite.
        /// </summary>
        private void Wizard_NextClick(object sender, CancelEventArgs e)
        {
            // On the files page nothing is checked and Cancel stays false, so Finish closes the
            // form with OK.
            if (wizard.SelectedIndex != 0)
            {
                return;
            }
            BeeBuilderSolution solution = SolutionManager.Instance.Solution;
            // The snapshot the export writes beside the solution file.
            string exportedFilename = Path.ChangeExtension(solution.FullFilename, "exported");
            // The page is kept until the upgrader is ready.
            e.Cancel = true;
            if (!File.Exists(exportedFilename))
            {
                UserMessage.Information("The solution has not been exported yet. Please export it before upgrading it.");
                return;
            }
            if (versionSelector.SelectedItem == null)
            {
                UserMessage.Information("Please select the code base version to upgrade to.");
                return;
            }
            CodeBasePoolManager.CodeBaseInfo info = (CodeBasePoolManager.CodeBaseInfo)versionSelector.SelectedItem.Tag;
            ExportedSolutionUpgrader upgrader = new ExportedSolutionUpgrader(exportedFilename, solution.FullFilename,
                new SolutionUpgrader.UpgradeFileInfo(solution.CodeBase.Version, info.Version));
            // PrepareSolutions must run before CompareFiles; if either throws, the error is shown,
            // the page stays, and _upgrader keeps whatever it held before.
            try
            {
                upgrader.PrepareSolutions(solution, checkBoxImportProperties.Checked);
                upgrader.CompareFiles();
            }
            catch (Exception ex)
            {
                UserMessage.Error(ex);
                return;
            }
            _upgrader = upgrader;
            // Going Back and pressing Next again repeats this pass, so old rows are cleared rather
            // than added to.
            listViewFiles.Items.Clear();
            foreach (KeyValuePair<UpgradeActionKey, UpgradeActionBase> pair in upgrader.UpgradeActions)
            {
                // Only overwrite actions become rows; the upgrader's other action kinds are not
                // listed and cannot be changed here.
                OverwriteAction action = pair.Value as OverwriteAction;
                if (action != null)
                {
                    ListViewItem item = new ListViewItem(new string[] { pair.Key.ProjectName, action.File.RelativeDestinationPath });
                    item.Tag = action;
                    // Each box starts from the action's current DoOverwrite, so the list first
                    // shows the upgrader's own default.
                    item.Checked = action.DoOverwrite;
                    listViewFiles.Items.Add(item);
                }
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Writes the tick straight into the OverwriteAction the row carries, so the stored
        /// upgrader needs no separate copy of the user's choices.
        /// </summary>
        private void ListViewFiles_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ((OverwriteAction)e.Item.Tag).DoOverwrite = e.Item.Checked;
        }

        private void ButtonPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // The button sits on the files page, which is reached only after a successful Next
                // has stored the upgrader, so Upgrader is set here.
                Upgrader.PreviewUpgrade();
                UserMessage.Information("Each checked file now has its upgraded version beside it, with the extension \"." + ProjectDirectoryUpgrader.FilePreviewExtension + "\".");
            }
            catch (Exception ex)
            {
                UserMessage.Error(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WinForms docks controls from the last added to the first, so the checkbox and the
        /// preview panel, added after their Fill siblings, take the bottom edge first and the
        /// selector and file list fill what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard = new LanmeVia.Controls.Wizard();
            this.pageVersion = new LanmeVia.Controls.WizardPage();
            this.pageFiles = new LanmeVia.Controls.WizardPage();
            this.versionSelector = new Galmevan.BeeKit.Windows.Forms.UserControls.ElementSelector();
            this.checkBoxImportProperties = new System.Windows.Forms.CheckBox();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.columnHeaderProject = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFile = new System.Windows.Forms.ColumnHeader();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.pageVersion.SuspendLayout();
            this.pageFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.Name = "wizard";
            this.wizard.TabIndex = 0;
            // 
            // pageVersion
            // 
            this.pageVersion.Controls.Add(this.versionSelector);
            this.pageVersion.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.pageVersion.Controls.Add(this.checkBoxImportProperties);
            this.pageVersion.Description = "Choose the code base version to upgrade the solution and its exported files to.";
            this.pageVersion.Name = "pageVersion";
            this.pageVersion.Title = "Code Base Version";
            // 
            // versionSelector
            // 
            this.versionSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.versionSelector.Name = "versionSelector";
            this.versionSelector.TabIndex = 0;
            // 
            // checkBoxImportProperties
            // 
            this.checkBoxImportProperties.Checked = true;
            this.checkBoxImportProperties.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxImportProperties.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.checkBoxImportProperties.Name = "checkBoxImportProperties";
            this.checkBoxImportProperties.Size = new System.Drawing.Size(476, 30);
            this.checkBoxImportProperties.TabIndex = 1;
            this.checkBoxImportProperties.Text = "&Import the properties changed in the exported files before the upgrade";
            // 
            // pageFiles
            // 
            this.pageFiles.Controls.Add(this.listViewFiles);
            this.pageFiles.Controls.Add(this.panelPreview);
            this.pageFiles.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.pageFiles.Description = "Checked files are overwritten by their upgraded versions; unchecked files are kept.";
            this.pageFiles.Name = "pageFiles";
            this.pageFiles.Title = "Files to Overwrite";
            // 
            // listViewFiles
            // 
            this.listViewFiles.CheckBoxes = true;
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProject,
            this.columnHeaderFile});
            this.listViewFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.TabIndex = 0;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderProject
            // 
            this.columnHeaderProject.Text = "Project";
            this.columnHeaderProject.Width = 140;
            // 
            // columnHeaderFile
            // 
            this.columnHeaderFile.Text = "File";
            this.columnHeaderFile.Width = 310;
            // 
            // buttonPreview
            // 
            this.buttonPreview.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.Size = new System.Drawing.Size(75, 23);
            this.buttonPreview.TabIndex = 1;
            this.buttonPreview.Text = "&Preview";
            // 
            // panelPreview
            // 
            this.panelPreview.Controls.Add(this.buttonPreview);
            this.panelPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.panelPreview.Size = new System.Drawing.Size(476, 29);
            // 
            // UpgradeSolutionWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 360);
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeSolutionWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrade Solution";
            this.pageVersion.ResumeLayout(false);
            this.pageFiles.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets the upgrader built for the chosen version and files; null before the first page
        /// was left.
        /// </summary>
        internal ExportedSolutionUpgrader Upgrader
        {
            get { return _upgrader; }
        }
    }
}
