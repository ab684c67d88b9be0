/*
 * A two-page wizard form. The constructor opens every demo solution file of the newest code base
 * and lists each one in an ElementSelector, then fills in the default solution folder. The
 * NextClick handler gates both pages: it copies the chosen demo's name and description onto the
 * second page and checks the target file before finishing. After the dialog closes, the caller
 * reads the chosen demo, name, description and folder through the properties. The form itself
 * writes nothing to disk.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.Windows.Forms.UserControls;
using Galmevan.BeeKit.Windows.Properties;
using LanmeVia.Controls;

namespace Galmevan.BeeKit.Windows.Forms.Wizards
{
    /// <summary>
    /// Picks a demo solution of the latest code base, then the name, description and folder of
    /// the copy that OpenDemoSolutionCommand makes and opens.
    /// </summary>
    public class OpenDemoSolutionWizard : Form
    {
        private IContainer components = null;
        private Wizard wizard;
        private WizardPage pageDemo;
        private WizardPage pageSolution;
        private ElementSelector demoSelector;
        private NameAndDescription nameAndDescription;
        private FileLocation fileLocation;
        /// <summary>
        /// Holds the demo whose name and description were last copied to the second page. It stays
        /// null until the first page is left with a selection.
        /// </summary>
        private BeeBuilderSolution _demoSolution;

        public OpenDemoSolutionWizard()
        {
            InitializeComponent();
            foreach (string demoFile in CodeBasePoolManager.Instance.GetLatestCodeBase().SolutionDemoFiles)
            {
                // Every demo is opened up front, so the chosen one needs no second open. An
                // exception from opening any one file leaves the constructor unfinished.
                BeeBuilderSolution demo = BeeBuilderSolution.Open(demoFile);
                ElementSelectorItem item = new ElementSelectorItem(demo.Name, demo.Description);
                item.Tag = demo;
                demoSelector.AddItem(item);
            }
            fileLocation.LocationString = DirectoryPathsHelper.Instance.DefaultSolutionDirectory;
            // pageDemo comes first, so index 0 in Wizard_NextClick means the demo page and any
            // other index means the solution page.
            wizard.Pages.AddRange(new WizardPage[] { pageDemo, pageSolution });
            wizard.SelectedIndex = 0;
            wizard.NextClick += new CancelEventHandler(Wizard_NextClick);
        }

        /// <summary>
        /// Leaving the first page needs a demo; choosing another demo fills in its name and
        /// description. Finishing needs a name, and an existing solution file is overwritten only
        /// when the user agrees.
        /// </summary>
        private void Wizard_NextClick(object sender, CancelEventArgs e)
        {
            if (wizard.SelectedIndex == 0)
            {
                if (demoSelector.SelectedItem == null)
                {
                    UserMessage.Information("Please select a demo solution.");
                    e.Cancel = true;
                }
                else if (demoSelector.SelectedItem.Tag != _demoSolution)
                {
                    // Because of the comparison with _demoSolution, going back and forward without
                    // changing the demo keeps any name and description the user typed. Picking
                    // another demo overwrites both.
                    _demoSolution = (BeeBuilderSolution)demoSelector.SelectedItem.Tag;
                    nameAndDescription.NameText = _demoSolution.Name;
                    nameAndDescription.DescriptionText = _demoSolution.Description;
                }
            }
            else if (string.IsNullOrEmpty(SolutionName))
            {
                UserMessage.Information(Resources.MsgFileNameEmpty);
                e.Cancel = true;
            }
            else
            {
                // For a folder D:\Sol and the name Blink, this builds D:\Sol\Blink\Blink.ext,
                // where ext is the extension from resources. That is a folder named after the
                // solution holding a file of the same name.
                string file = Path.Combine(Path.Combine(DestinationPath, SolutionName), SolutionName + "." + Resources.GuiSolutionFileExtension);
                // The && means the warning appears only when that file exists; any answer but Yes
                // keeps the wizard on this page.
                if (File.Exists(file) && UserMessage.Warning(string.Format(Resources.MsgFileExistsOverride, SolutionName)) != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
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

        private void InitializeComponent()
        {
            this.wizard = new LanmeVia.Controls.Wizard();
            this.pageDemo = new LanmeVia.Controls.WizardPage();
            this.pageSolution = new LanmeVia.Controls.WizardPage();
            this.demoSelector = new Galmevan.BeeKit.Windows.Forms.UserControls.ElementSelector();
            this.nameAndDescription = new Galmevan.BeeKit.Windows.Forms.UserControls.NameAndDescription();
            this.fileLocation = new Galmevan.BeeKit.Windows.Forms.UserControls.FileLocation();
            this.pageDemo.SuspendLayout();
            this.pageSolution.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.Name = "wizard";
            this.wizard.TabIndex = 0;
            // 
            // pageDemo
            // 
            this.pageDemo.Controls.Add(this.demoSelector);
            this.pageDemo.Description = "Choose the demo solution to start from.";
            this.pageDemo.Name = "pageDemo";
            this.pageDemo.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.pageDemo.Title = "Demo Solution";
            // 
            // demoSelector
            // 
            this.demoSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.demoSelector.Name = "demoSelector";
            this.demoSelector.TabIndex = 0;
            // 
            // pageSolution
            // 
            this.pageSolution.Controls.Add(this.nameAndDescription);
            this.pageSolution.Controls.Add(this.fileLocation);
            this.pageSolution.Description = "Name and describe your copy of the demo and choose its folder.";
            this.pageSolution.Name = "pageSolution";
            this.pageSolution.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            this.pageSolution.Title = "Solution";
            // 
            // nameAndDescription
            // 
            this.nameAndDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameAndDescription.Name = "nameAndDescription";
            this.nameAndDescription.TabIndex = 0;
            // 
            // fileLocation
            // 
            this.fileLocation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fileLocation.Name = "fileLocation";
            this.fileLocation.Size = new System.Drawing.Size(476, 30);
            this.fileLocation.TabIndex = 1;
            // 
            // OpenDemoSolutionWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 360);
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenDemoSolutionWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Demo Solution";
            this.pageDemo.ResumeLayout(false);
            this.pageSolution.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets the folder the solution folder is created in.
        /// </summary>
        internal string DestinationPath
        {
            // Read straight from the text box, so this is whatever the user typed or browsed to.
            get { return fileLocation.LocationString; }
        }

        internal string SolutionName
        {
            get { return nameAndDescription.NameText; }
        }

        internal string SolutionDescription
        {
            get { return nameAndDescription.DescriptionText; }
        }

        /// <summary>
        /// Gets the demo chosen on the first page.
        /// </summary>
        internal BeeBuilderSolution DemoSolution
        {
            // Null until the first page has been left with a demo selected.
            get { return _demoSolution; }
        }
    }
}
