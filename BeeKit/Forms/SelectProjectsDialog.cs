/*
 * Hosts a SelectProjects list under a prompt label in a resizable dialog. Subclasses give the
 * caption and prompt, callers fill the list through AddItem, and after OK they read the choices
 * from Items.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Windows.Forms.UserControls;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Lets the user check the projects a command works on. The caller adds the projects and reads
    /// the checked items back after OK.
    /// </summary>
    public abstract class SelectProjectsDialog : DialogBase
    {
        private IContainer components = null;
        private SelectProjects selectProjects;
        private Label labelPrompt;

        /// <summary>
        /// Initializes a new instance with its caption and the prompt above the list.
        /// </summary>
        protected SelectProjectsDialog(string text, string prompt)
        {
            InitializeComponent();
            this.Text = text;
            labelPrompt.Text = prompt;
        }

        public void AddItem(BeeBuilderProject project, bool check)
        {
            // The flag sets whether the new item starts checked.
            selectProjects.AddItem(project, check);
        }

        /// <summary>
        /// Gets the items, one per project added: Checked tells the choice, Tag holds the project.
        /// </summary>
        public ListView.ListViewItemCollection Items
        {
            get { return selectProjects.Items; }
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
        /// Each SetChildIndex to 0 brings that control to the front, so the OK button ends topmost,
        /// then Cancel, the prompt label, and the project list at the back.
        /// </summary>
        private void InitializeComponent()
        {
            this.selectProjects = new Galmevan.BeeKit.Windows.Forms.UserControls.SelectProjects();
            this.labelPrompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(322, 261);
            this.buttonCancel.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(241, 261);
            this.buttonOk.TabIndex = 1;
            // 
            // selectProjects
            // 
            this.selectProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectProjects.Location = new System.Drawing.Point(2, 36);
            this.selectProjects.Name = "selectProjects";
            this.selectProjects.Size = new System.Drawing.Size(402, 219);
            this.selectProjects.TabIndex = 0;
            // 
            // labelPrompt
            // 
            this.labelPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPrompt.Location = new System.Drawing.Point(2, 2);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(402, 32);
            this.labelPrompt.TabIndex = 3;
            // 
            // SelectProjectsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(406, 288);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.selectProjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(250, 200);
            this.Name = "SelectProjectsDialog";
            this.Controls.SetChildIndex(this.selectProjects, 0);
            this.Controls.SetChildIndex(this.labelPrompt, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.ResumeLayout(false);
        }
    }
}
