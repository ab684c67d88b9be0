namespace Galmevan.BeeKit.Windows.Forms
{
    partial class NewProjectDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeViewProjectTypes = new System.Windows.Forms.TreeView();
            this.labelProjectTypes = new System.Windows.Forms.Label();
            this.listViewTemplates = new System.Windows.Forms.ListView();
            this.labelTemplates = new System.Windows.Forms.Label();
            this.textBoxSolutionName = new System.Windows.Forms.TextBox();
            this.labelSolutionName = new System.Windows.Forms.Label();
            this.textBoxProjectName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.fileLocation = new Galmevan.BeeKit.Windows.Forms.UserControls.FileLocation();
            this.labelDescription = new System.Windows.Forms.Label();
            this.codeBaseVersion = new Galmevan.BeeKit.Windows.Forms.UserControls.CodeBaseVersion();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(494, 512);
            this.buttonCancel.TabIndex = 6;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(413, 512);
            this.buttonOk.TabIndex = 5;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeViewProjectTypes);
            this.splitContainer1.Panel1.Controls.Add(this.labelProjectTypes);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listViewTemplates);
            this.splitContainer1.Panel2.Controls.Add(this.labelTemplates);
            this.splitContainer1.Size = new System.Drawing.Size(580, 368);
            this.splitContainer1.SplitterDistance = 290;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            // 
            // treeViewProjectTypes
            // 
            this.treeViewProjectTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewProjectTypes.HideSelection = false;
            this.treeViewProjectTypes.Location = new System.Drawing.Point(0, 13);
            this.treeViewProjectTypes.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.treeViewProjectTypes.Name = "treeViewProjectTypes";
            this.treeViewProjectTypes.Size = new System.Drawing.Size(290, 355);
            this.treeViewProjectTypes.TabIndex = 0;
            this.treeViewProjectTypes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewProjectTypes_AfterSelect);
            // 
            // labelProjectTypes
            // 
            this.labelProjectTypes.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelProjectTypes.Location = new System.Drawing.Point(0, 0);
            this.labelProjectTypes.Name = "labelProjectTypes";
            this.labelProjectTypes.Size = new System.Drawing.Size(290, 13);
            this.labelProjectTypes.TabIndex = 20;
            this.labelProjectTypes.Text = "&Project types:";
            // 
            // listViewTemplates
            // 
            this.listViewTemplates.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTemplates.FullRowSelect = true;
            this.listViewTemplates.HideSelection = false;
            this.listViewTemplates.Location = new System.Drawing.Point(0, 13);
            this.listViewTemplates.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.listViewTemplates.MultiSelect = false;
            this.listViewTemplates.Name = "listViewTemplates";
            this.listViewTemplates.Size = new System.Drawing.Size(286, 355);
            this.listViewTemplates.TabIndex = 1;
            this.listViewTemplates.UseCompatibleStateImageBehavior = false;
            this.listViewTemplates.View = System.Windows.Forms.View.List;
            this.listViewTemplates.SelectedIndexChanged += new System.EventHandler(this.listViewTemplates_SelectedIndexChanged);
            // 
            // labelTemplates
            // 
            this.labelTemplates.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTemplates.Location = new System.Drawing.Point(0, 0);
            this.labelTemplates.Name = "labelTemplates";
            this.labelTemplates.Size = new System.Drawing.Size(286, 13);
            this.labelTemplates.TabIndex = 22;
            this.labelTemplates.Text = "Templates:";
            // 
            // textBoxSolutionName
            // 
            this.textBoxSolutionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSolutionName.Location = new System.Drawing.Point(80, 454);
            this.textBoxSolutionName.Name = "textBoxSolutionName";
            this.textBoxSolutionName.Size = new System.Drawing.Size(500, 20);
            this.textBoxSolutionName.TabIndex = 3;
            // 
            // labelSolutionName
            // 
            this.labelSolutionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSolutionName.AutoSize = true;
            this.labelSolutionName.Location = new System.Drawing.Point(2, 457);
            this.labelSolutionName.Name = "labelSolutionName";
            this.labelSolutionName.Size = new System.Drawing.Size(79, 13);
            this.labelSolutionName.TabIndex = 18;
            this.labelSolutionName.Text = "Solution Name:";
            // 
            // textBoxProjectName
            // 
            this.textBoxProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProjectName.Location = new System.Drawing.Point(80, 428);
            this.textBoxProjectName.Name = "textBoxProjectName";
            this.textBoxProjectName.Size = new System.Drawing.Size(500, 20);
            this.textBoxProjectName.TabIndex = 2;
            // 
            // labelName
            // 
            this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(2, 431);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(74, 13);
            this.labelName.TabIndex = 16;
            this.labelName.Text = "Project Name:";
            // 
            // fileLocation
            // 
            this.fileLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fileLocation.LabelText = "Location:";
            this.fileLocation.Location = new System.Drawing.Point(2, 478);
            this.fileLocation.LocationString = "";
            this.fileLocation.Margin = new System.Windows.Forms.Padding(4);
            this.fileLocation.Name = "fileLocation";
            this.fileLocation.SelectFile = false;
            this.fileLocation.Size = new System.Drawing.Size(577, 24);
            this.fileLocation.TabIndex = 4;
            // 
            // labelDescription
            // 
            this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelDescription.Location = new System.Drawing.Point(3, 374);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelDescription.Size = new System.Drawing.Size(577, 21);
            this.labelDescription.TabIndex = 14;
            this.labelDescription.Text = "A project for creating ....";
            // 
            // codeBaseVersion
            // 
            this.codeBaseVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.codeBaseVersion.Location = new System.Drawing.Point(3, 398);
            this.codeBaseVersion.Name = "codeBaseVersion";
            this.codeBaseVersion.Size = new System.Drawing.Size(210, 24);
            this.codeBaseVersion.TabIndex = 1;
            // 
            // NewProjectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 542);
            this.Controls.Add(this.codeBaseVersion);
            this.Controls.Add(this.textBoxSolutionName);
            this.Controls.Add(this.fileLocation);
            this.Controls.Add(this.labelSolutionName);
            this.Controls.Add(this.textBoxProjectName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(250, 400);
            this.Name = "NewProjectDialog";
            this.Text = "New Project";
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.Controls.SetChildIndex(this.labelDescription, 0);
            this.Controls.SetChildIndex(this.labelName, 0);
            this.Controls.SetChildIndex(this.textBoxProjectName, 0);
            this.Controls.SetChildIndex(this.labelSolutionName, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.fileLocation, 0);
            this.Controls.SetChildIndex(this.textBoxSolutionName, 0);
            this.Controls.SetChildIndex(this.codeBaseVersion, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox textBoxSolutionName;
        private System.Windows.Forms.Label labelSolutionName;
        private System.Windows.Forms.TextBox textBoxProjectName;
        private System.Windows.Forms.Label labelName;
        private UserControls.FileLocation fileLocation;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TreeView treeViewProjectTypes;
        private System.Windows.Forms.Label labelProjectTypes;
        private System.Windows.Forms.ListView listViewTemplates;
        private System.Windows.Forms.Label labelTemplates;
        private UserControls.CodeBaseVersion codeBaseVersion;
        private DialogMode _dialogMode;

    }
}
