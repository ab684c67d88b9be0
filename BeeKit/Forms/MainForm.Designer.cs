namespace Galmevan.BeeKit.Windows.Forms
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainerStartPage = new System.Windows.Forms.SplitContainer();
            this.pictureBoxApplicationIcon = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelProgramVersion = new System.Windows.Forms.Label();
            this.splitContainerStartPageWorkArea = new System.Windows.Forms.SplitContainer();
            this.groupBoxRecentSolutions = new System.Windows.Forms.GroupBox();
            this.listViewRecentSolutions = new System.Windows.Forms.ListView();
            this.panelRecentSolutions = new System.Windows.Forms.Panel();
            this.labelCreateAction = new System.Windows.Forms.Label();
            this.labelOpenAction = new System.Windows.Forms.Label();
            this.labelCreate = new System.Windows.Forms.Label();
            this.labelOpen = new System.Windows.Forms.Label();
            this.groupBoxGettingStarted = new System.Windows.Forms.GroupBox();
            this.webBrowserGettingStarted = new System.Windows.Forms.WebBrowser();
            this.propertyGridComponentProperties = new System.Windows.Forms.PropertyGrid();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDemoSolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeSolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectCodeBaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.solutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.solutionExportPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.solutionImportPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.validateSolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeCodebaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.addProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.solutionPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectExportPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectImportPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.validateProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.addSoftwareComponentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.removeSoftwareComponentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.removeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.projectPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beeKitHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.requestLicenseFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutBeeBuilderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.newSolutionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openSolutionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exportSolutionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.exportPropertiesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.importPropertiesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.validateSolutionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.upgradeCodebaseToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.onlineHelpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.listViewErrorList = new System.Windows.Forms.ListView();
            this.errorColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.projectColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.labelSolutionExplorer = new System.Windows.Forms.Label();
            this.splitContainerMainForm = new System.Windows.Forms.SplitContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControlMainView = new System.Windows.Forms.TabControl();
            this.tabPageStartPage = new System.Windows.Forms.TabPage();
            this.tabPagePropertyList = new System.Windows.Forms.TabPage();
            this.splitContainerProperty = new System.Windows.Forms.SplitContainer();
            this.webBrowserPropertyHelp = new System.Windows.Forms.WebBrowser();
            this.labelHelp = new System.Windows.Forms.Label();
            this.tabControlUserFeedBack = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.richTextBoxOutputList = new System.Windows.Forms.RichTextBox();
            this.labelMessages = new System.Windows.Forms.Label();
            this.treeViewSolutionExplorer = new System.Windows.Forms.TreeView();
            this.beeStackLicensingHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerStartPage.Panel1.SuspendLayout();
            this.splitContainerStartPage.Panel2.SuspendLayout();
            this.splitContainerStartPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxApplicationIcon)).BeginInit();
            this.splitContainerStartPageWorkArea.Panel1.SuspendLayout();
            this.splitContainerStartPageWorkArea.Panel2.SuspendLayout();
            this.splitContainerStartPageWorkArea.SuspendLayout();
            this.groupBoxRecentSolutions.SuspendLayout();
            this.panelRecentSolutions.SuspendLayout();
            this.groupBoxGettingStarted.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.splitContainerMainForm.Panel1.SuspendLayout();
            this.splitContainerMainForm.Panel2.SuspendLayout();
            this.splitContainerMainForm.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControlMainView.SuspendLayout();
            this.tabPageStartPage.SuspendLayout();
            this.tabPagePropertyList.SuspendLayout();
            this.splitContainerProperty.Panel1.SuspendLayout();
            this.splitContainerProperty.Panel2.SuspendLayout();
            this.splitContainerProperty.SuspendLayout();
            this.tabControlUserFeedBack.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerStartPage
            // 
            resources.ApplyResources(this.splitContainerStartPage, "splitContainerStartPage");
            this.splitContainerStartPage.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerStartPage.Name = "splitContainerStartPage";
            // 
            // splitContainerStartPage.Panel1
            // 
            this.splitContainerStartPage.Panel1.BackColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.splitContainerStartPage.Panel1, "splitContainerStartPage.Panel1");
            this.splitContainerStartPage.Panel1.Controls.Add(this.pictureBoxApplicationIcon);
            this.splitContainerStartPage.Panel1.Controls.Add(this.label1);
            this.splitContainerStartPage.Panel1.Controls.Add(this.labelProgramVersion);
            // 
            // splitContainerStartPage.Panel2
            // 
            this.splitContainerStartPage.Panel2.Controls.Add(this.splitContainerStartPageWorkArea);
            resources.ApplyResources(this.splitContainerStartPage.Panel2, "splitContainerStartPage.Panel2");
            this.splitContainerStartPage.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainerStartPage_Panel2_Paint);
            // 
            // pictureBoxApplicationIcon
            // 
            this.pictureBoxApplicationIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxApplicationIcon.Image = global::Galmevan.BeeKit.Windows.Properties.Resources.Freelogo;
            resources.ApplyResources(this.pictureBoxApplicationIcon, "pictureBoxApplicationIcon");
            this.pictureBoxApplicationIcon.Name = "pictureBoxApplicationIcon";
            this.pictureBoxApplicationIcon.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.Window;
            this.label1.Name = "label1";
            // 
            // labelProgramVersion
            // 
            resources.ApplyResources(this.labelProgramVersion, "labelProgramVersion");
            this.labelProgramVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelProgramVersion.ForeColor = System.Drawing.SystemColors.Window;
            this.labelProgramVersion.Name = "labelProgramVersion";
            // 
            // splitContainerStartPageWorkArea
            // 
            this.splitContainerStartPageWorkArea.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainerStartPageWorkArea, "splitContainerStartPageWorkArea");
            this.splitContainerStartPageWorkArea.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerStartPageWorkArea.Name = "splitContainerStartPageWorkArea";
            // 
            // splitContainerStartPageWorkArea.Panel1
            // 
            this.splitContainerStartPageWorkArea.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerStartPageWorkArea.Panel1.Controls.Add(this.groupBoxRecentSolutions);
            // 
            // splitContainerStartPageWorkArea.Panel2
            // 
            this.splitContainerStartPageWorkArea.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerStartPageWorkArea.Panel2.Controls.Add(this.groupBoxGettingStarted);
            // 
            // groupBoxRecentSolutions
            // 
            this.groupBoxRecentSolutions.Controls.Add(this.listViewRecentSolutions);
            this.groupBoxRecentSolutions.Controls.Add(this.panelRecentSolutions);
            resources.ApplyResources(this.groupBoxRecentSolutions, "groupBoxRecentSolutions");
            this.groupBoxRecentSolutions.ForeColor = System.Drawing.SystemColors.WindowText;
            this.groupBoxRecentSolutions.Name = "groupBoxRecentSolutions";
            this.groupBoxRecentSolutions.TabStop = false;
            this.groupBoxRecentSolutions.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBoxStartPage_Paint);
            // 
            // listViewRecentSolutions
            // 
            this.listViewRecentSolutions.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewRecentSolutions.BackColor = System.Drawing.SystemColors.Window;
            this.listViewRecentSolutions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewRecentSolutions.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.listViewRecentSolutions, "listViewRecentSolutions");
            this.listViewRecentSolutions.MultiSelect = false;
            this.listViewRecentSolutions.Name = "listViewRecentSolutions";
            this.listViewRecentSolutions.ShowItemToolTips = true;
            this.listViewRecentSolutions.UseCompatibleStateImageBehavior = false;
            this.listViewRecentSolutions.View = System.Windows.Forms.View.List;
            this.listViewRecentSolutions.Click += new System.EventHandler(this.listViewRecentSolutions_Click);
            // 
            // panelRecentSolutions
            // 
            this.panelRecentSolutions.BackColor = System.Drawing.SystemColors.Window;
            this.panelRecentSolutions.Controls.Add(this.labelCreateAction);
            this.panelRecentSolutions.Controls.Add(this.labelOpenAction);
            this.panelRecentSolutions.Controls.Add(this.labelCreate);
            this.panelRecentSolutions.Controls.Add(this.labelOpen);
            resources.ApplyResources(this.panelRecentSolutions, "panelRecentSolutions");
            this.panelRecentSolutions.Name = "panelRecentSolutions";
            // 
            // labelCreateAction
            // 
            resources.ApplyResources(this.labelCreateAction, "labelCreateAction");
            this.labelCreateAction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelCreateAction.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelCreateAction.Name = "labelCreateAction";
            this.labelCreateAction.Click += new System.EventHandler(this.labelCreateAction_Click);
            // 
            // labelOpenAction
            // 
            resources.ApplyResources(this.labelOpenAction, "labelOpenAction");
            this.labelOpenAction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelOpenAction.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelOpenAction.Name = "labelOpenAction";
            this.labelOpenAction.Click += new System.EventHandler(this.labelOpenAction_Click);
            // 
            // labelCreate
            // 
            resources.ApplyResources(this.labelCreate, "labelCreate");
            this.labelCreate.Name = "labelCreate";
            // 
            // labelOpen
            // 
            resources.ApplyResources(this.labelOpen, "labelOpen");
            this.labelOpen.Name = "labelOpen";
            // 
            // groupBoxGettingStarted
            // 
            this.groupBoxGettingStarted.Controls.Add(this.webBrowserGettingStarted);
            resources.ApplyResources(this.groupBoxGettingStarted, "groupBoxGettingStarted");
            this.groupBoxGettingStarted.ForeColor = System.Drawing.SystemColors.WindowText;
            this.groupBoxGettingStarted.Name = "groupBoxGettingStarted";
            this.groupBoxGettingStarted.TabStop = false;
            this.groupBoxGettingStarted.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBoxStartPage_Paint);
            // 
            // webBrowserGettingStarted
            // 
            resources.ApplyResources(this.webBrowserGettingStarted, "webBrowserGettingStarted");
            this.webBrowserGettingStarted.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserGettingStarted.Name = "webBrowserGettingStarted";
            this.webBrowserGettingStarted.Tag = "";
            this.webBrowserGettingStarted.Url = new System.Uri("", System.UriKind.Relative);
            // 
            // propertyGridComponentProperties
            // 
            resources.ApplyResources(this.propertyGridComponentProperties, "propertyGridComponentProperties");
            this.propertyGridComponentProperties.LineColor = System.Drawing.SystemColors.InactiveCaption;
            this.propertyGridComponentProperties.Name = "propertyGridComponentProperties";
            this.propertyGridComponentProperties.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.solutionToolStripMenuItem,
            this.projectToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.mainMenu, "mainMenu");
            this.mainMenu.Name = "mainMenu";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSolutionToolStripMenuItem,
            this.openToolStripMenuItem,
            this.closeSolutionToolStripMenuItem,
            this.toolStripMenuItem2,
            this.selectCodeBaseMenuItem,
            this.toolStripMenuItem4,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripMenuItem5,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // newSolutionToolStripMenuItem
            // 
            resources.ApplyResources(this.newSolutionToolStripMenuItem, "newSolutionToolStripMenuItem");
            this.newSolutionToolStripMenuItem.Name = "newSolutionToolStripMenuItem";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openSolutionToolStripMenuItem,
            this.openDemoSolutionToolStripMenuItem});
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            // 
            // openSolutionToolStripMenuItem
            // 
            resources.ApplyResources(this.openSolutionToolStripMenuItem, "openSolutionToolStripMenuItem");
            this.openSolutionToolStripMenuItem.Name = "openSolutionToolStripMenuItem";
            // 
            // openDemoSolutionToolStripMenuItem
            // 
            resources.ApplyResources(this.openDemoSolutionToolStripMenuItem, "openDemoSolutionToolStripMenuItem");
            this.openDemoSolutionToolStripMenuItem.Name = "openDemoSolutionToolStripMenuItem";
            // 
            // closeSolutionToolStripMenuItem
            // 
            resources.ApplyResources(this.closeSolutionToolStripMenuItem, "closeSolutionToolStripMenuItem");
            this.closeSolutionToolStripMenuItem.Name = "closeSolutionToolStripMenuItem";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // selectCodeBaseMenuItem
            // 
            resources.ApplyResources(this.selectCodeBaseMenuItem, "selectCodeBaseMenuItem");
            this.selectCodeBaseMenuItem.Name = "selectCodeBaseMenuItem";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // saveToolStripMenuItem
            // 
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            // 
            // saveAsToolStripMenuItem
            // 
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // solutionToolStripMenuItem
            // 
            this.solutionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportSolutionToolStripMenuItem,
            this.toolStripSeparator5,
            this.solutionExportPropertiesToolStripMenuItem,
            this.solutionImportPropertiesToolStripMenuItem,
            this.toolStripSeparator6,
            this.validateSolutionToolStripMenuItem,
            this.upgradeCodebaseToolStripMenuItem,
            this.toolStripSeparator7,
            this.addProjectToolStripMenuItem,
            this.importProjectToolStripMenuItem,
            this.toolStripSeparator8,
            this.solutionPropertiesToolStripMenuItem});
            this.solutionToolStripMenuItem.Name = "solutionToolStripMenuItem";
            resources.ApplyResources(this.solutionToolStripMenuItem, "solutionToolStripMenuItem");
            // 
            // exportSolutionToolStripMenuItem
            // 
            resources.ApplyResources(this.exportSolutionToolStripMenuItem, "exportSolutionToolStripMenuItem");
            this.exportSolutionToolStripMenuItem.Name = "exportSolutionToolStripMenuItem";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // solutionExportPropertiesToolStripMenuItem
            // 
            resources.ApplyResources(this.solutionExportPropertiesToolStripMenuItem, "solutionExportPropertiesToolStripMenuItem");
            this.solutionExportPropertiesToolStripMenuItem.Name = "solutionExportPropertiesToolStripMenuItem";
            // 
            // solutionImportPropertiesToolStripMenuItem
            // 
            resources.ApplyResources(this.solutionImportPropertiesToolStripMenuItem, "solutionImportPropertiesToolStripMenuItem");
            this.solutionImportPropertiesToolStripMenuItem.Name = "solutionImportPropertiesToolStripMenuItem";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // validateSolutionToolStripMenuItem
            // 
            resources.ApplyResources(this.validateSolutionToolStripMenuItem, "validateSolutionToolStripMenuItem");
            this.validateSolutionToolStripMenuItem.Name = "validateSolutionToolStripMenuItem";
            // 
            // upgradeCodebaseToolStripMenuItem
            // 
            resources.ApplyResources(this.upgradeCodebaseToolStripMenuItem, "upgradeCodebaseToolStripMenuItem");
            this.upgradeCodebaseToolStripMenuItem.Name = "upgradeCodebaseToolStripMenuItem";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // addProjectToolStripMenuItem
            // 
            resources.ApplyResources(this.addProjectToolStripMenuItem, "addProjectToolStripMenuItem");
            this.addProjectToolStripMenuItem.Name = "addProjectToolStripMenuItem";
            // 
            // importProjectToolStripMenuItem
            // 
            resources.ApplyResources(this.importProjectToolStripMenuItem, "importProjectToolStripMenuItem");
            this.importProjectToolStripMenuItem.Name = "importProjectToolStripMenuItem";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // solutionPropertiesToolStripMenuItem
            // 
            resources.ApplyResources(this.solutionPropertiesToolStripMenuItem, "solutionPropertiesToolStripMenuItem");
            this.solutionPropertiesToolStripMenuItem.Name = "solutionPropertiesToolStripMenuItem";
            // 
            // projectToolStripMenuItem
            // 
            this.projectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectExportPropertiesToolStripMenuItem,
            this.projectImportPropertiesToolStripMenuItem,
            this.toolStripSeparator10,
            this.validateProjectToolStripMenuItem,
            this.toolStripSeparator11,
            this.addSoftwareComponentToolStripMenuItem,
            this.toolStripSeparator12,
            this.removeSoftwareComponentToolStripMenuItem,
            this.toolStripSeparator13,
            this.removeProjectToolStripMenuItem,
            this.toolStripSeparator14,
            this.projectPropertiesToolStripMenuItem});
            this.projectToolStripMenuItem.Name = "projectToolStripMenuItem";
            resources.ApplyResources(this.projectToolStripMenuItem, "projectToolStripMenuItem");
            // 
            // projectExportPropertiesToolStripMenuItem
            // 
            resources.ApplyResources(this.projectExportPropertiesToolStripMenuItem, "projectExportPropertiesToolStripMenuItem");
            this.projectExportPropertiesToolStripMenuItem.Name = "projectExportPropertiesToolStripMenuItem";
            // 
            // projectImportPropertiesToolStripMenuItem
            // 
            resources.ApplyResources(this.projectImportPropertiesToolStripMenuItem, "projectImportPropertiesToolStripMenuItem");
            this.projectImportPropertiesToolStripMenuItem.Name = "projectImportPropertiesToolStripMenuItem";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // validateProjectToolStripMenuItem
            // 
            resources.ApplyResources(this.validateProjectToolStripMenuItem, "validateProjectToolStripMenuItem");
            this.validateProjectToolStripMenuItem.Name = "validateProjectToolStripMenuItem";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // addSoftwareComponentToolStripMenuItem
            // 
            resources.ApplyResources(this.addSoftwareComponentToolStripMenuItem, "addSoftwareComponentToolStripMenuItem");
            this.addSoftwareComponentToolStripMenuItem.Name = "addSoftwareComponentToolStripMenuItem";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // removeSoftwareComponentToolStripMenuItem
            // 
            resources.ApplyResources(this.removeSoftwareComponentToolStripMenuItem, "removeSoftwareComponentToolStripMenuItem");
            this.removeSoftwareComponentToolStripMenuItem.Name = "removeSoftwareComponentToolStripMenuItem";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // removeProjectToolStripMenuItem
            // 
            resources.ApplyResources(this.removeProjectToolStripMenuItem, "removeProjectToolStripMenuItem");
            this.removeProjectToolStripMenuItem.Name = "removeProjectToolStripMenuItem";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // projectPropertiesToolStripMenuItem
            // 
            resources.ApplyResources(this.projectPropertiesToolStripMenuItem, "projectPropertiesToolStripMenuItem");
            this.projectPropertiesToolStripMenuItem.Name = "projectPropertiesToolStripMenuItem";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.beeKitHelpToolStripMenuItem,
            this.requestLicenseFileToolStripMenuItem,
            this.beeStackLicensingHelpToolStripMenuItem,
            this.onlineHelpToolStripMenuItem,
            this.toolStripMenuItem1,
            this.aboutBeeBuilderToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // beeKitHelpToolStripMenuItem
            // 
            resources.ApplyResources(this.beeKitHelpToolStripMenuItem, "beeKitHelpToolStripMenuItem");
            this.beeKitHelpToolStripMenuItem.Name = "beeKitHelpToolStripMenuItem";
            this.beeKitHelpToolStripMenuItem.Click += new System.EventHandler(this.BeeKitHelp_Click);
            // 
            // requestLicenseFileToolStripMenuItem
            // 
            this.requestLicenseFileToolStripMenuItem.Name = "requestLicenseFileToolStripMenuItem";
            resources.ApplyResources(this.requestLicenseFileToolStripMenuItem, "requestLicenseFileToolStripMenuItem");
            this.requestLicenseFileToolStripMenuItem.Click += new System.EventHandler(this.requestLicenseFileToolStripMenuItem_Click);
            // 
            // onlineHelpToolStripMenuItem
            // 
            resources.ApplyResources(this.onlineHelpToolStripMenuItem, "onlineHelpToolStripMenuItem");
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.OnlineHelp_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // aboutBeeBuilderToolStripMenuItem
            // 
            this.aboutBeeBuilderToolStripMenuItem.Name = "aboutBeeBuilderToolStripMenuItem";
            resources.ApplyResources(this.aboutBeeBuilderToolStripMenuItem, "aboutBeeBuilderToolStripMenuItem");
            this.aboutBeeBuilderToolStripMenuItem.Click += new System.EventHandler(this.AboutBeeBuilder_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            resources.ApplyResources(this.toolStripStatusLabel, "toolStripStatusLabel");
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSolutionToolStripButton,
            this.openSolutionToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator3,
            this.exportSolutionToolStripButton,
            this.toolStripSeparator4,
            this.exportPropertiesToolStripButton,
            this.importPropertiesToolStripButton,
            this.toolStripSeparator1,
            this.validateSolutionToolStripButton,
            this.upgradeCodebaseToolStripButton,
            this.toolStripSeparator2,
            this.onlineHelpToolStripButton});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.TabStop = true;
            // 
            // newSolutionToolStripButton
            // 
            this.newSolutionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.newSolutionToolStripButton, "newSolutionToolStripButton");
            this.newSolutionToolStripButton.Name = "newSolutionToolStripButton";
            // 
            // openSolutionToolStripButton
            // 
            this.openSolutionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.openSolutionToolStripButton, "openSolutionToolStripButton");
            this.openSolutionToolStripButton.Name = "openSolutionToolStripButton";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.Name = "saveToolStripButton";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // exportSolutionToolStripButton
            // 
            this.exportSolutionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.exportSolutionToolStripButton, "exportSolutionToolStripButton");
            this.exportSolutionToolStripButton.Image = global::Galmevan.BeeKit.Windows.Properties.Resources.ExportSolution;
            this.exportSolutionToolStripButton.Name = "exportSolutionToolStripButton";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // exportPropertiesToolStripButton
            // 
            this.exportPropertiesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.exportPropertiesToolStripButton, "exportPropertiesToolStripButton");
            this.exportPropertiesToolStripButton.Image = global::Galmevan.BeeKit.Windows.Properties.Resources.ExportProperties;
            this.exportPropertiesToolStripButton.Name = "exportPropertiesToolStripButton";
            // 
            // importPropertiesToolStripButton
            // 
            this.importPropertiesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.importPropertiesToolStripButton, "importPropertiesToolStripButton");
            this.importPropertiesToolStripButton.Image = global::Galmevan.BeeKit.Windows.Properties.Resources.ImportProperties;
            this.importPropertiesToolStripButton.Name = "importPropertiesToolStripButton";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // validateSolutionToolStripButton
            // 
            this.validateSolutionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.validateSolutionToolStripButton, "validateSolutionToolStripButton");
            this.validateSolutionToolStripButton.Image = global::Galmevan.BeeKit.Windows.Properties.Resources.ValidateSolution;
            this.validateSolutionToolStripButton.Name = "validateSolutionToolStripButton";
            // 
            // upgradeCodebaseToolStripButton
            // 
            this.upgradeCodebaseToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.upgradeCodebaseToolStripButton, "upgradeCodebaseToolStripButton");
            this.upgradeCodebaseToolStripButton.Image = global::Galmevan.BeeKit.Windows.Properties.Resources.UpdateCodebase;
            this.upgradeCodebaseToolStripButton.Name = "upgradeCodebaseToolStripButton";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // onlineHelpToolStripButton
            // 
            this.onlineHelpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.onlineHelpToolStripButton, "onlineHelpToolStripButton");
            this.onlineHelpToolStripButton.Name = "onlineHelpToolStripButton";
            this.onlineHelpToolStripButton.Click += new System.EventHandler(this.BeeKitHelp_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "");
            this.imageList.Images.SetKeyName(12, "");
            this.imageList.Images.SetKeyName(13, "");
            this.imageList.Images.SetKeyName(14, "");
            this.imageList.Images.SetKeyName(15, "");
            this.imageList.Images.SetKeyName(16, "");
            this.imageList.Images.SetKeyName(17, "");
            // 
            // listViewErrorList
            // 
            this.listViewErrorList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewErrorList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.errorColumnHeader,
            this.descriptionColumnHeader,
            this.projectColumnHeader});
            resources.ApplyResources(this.listViewErrorList, "listViewErrorList");
            this.listViewErrorList.FullRowSelect = true;
            this.listViewErrorList.GridLines = true;
            this.listViewErrorList.MultiSelect = false;
            this.listViewErrorList.Name = "listViewErrorList";
            this.listViewErrorList.UseCompatibleStateImageBehavior = false;
            this.listViewErrorList.View = System.Windows.Forms.View.Details;
            this.listViewErrorList.Click += new System.EventHandler(this.listViewErrorList_Click);
            // 
            // errorColumnHeader
            // 
            resources.ApplyResources(this.errorColumnHeader, "errorColumnHeader");
            // 
            // descriptionColumnHeader
            // 
            resources.ApplyResources(this.descriptionColumnHeader, "descriptionColumnHeader");
            // 
            // projectColumnHeader
            // 
            resources.ApplyResources(this.projectColumnHeader, "projectColumnHeader");
            // 
            // labelSolutionExplorer
            // 
            this.labelSolutionExplorer.BackColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(this.labelSolutionExplorer, "labelSolutionExplorer");
            this.labelSolutionExplorer.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.labelSolutionExplorer.Name = "labelSolutionExplorer";
            // 
            // splitContainerMainForm
            // 
            this.splitContainerMainForm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainerMainForm, "splitContainerMainForm");
            this.splitContainerMainForm.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerMainForm.Name = "splitContainerMainForm";
            // 
            // splitContainerMainForm.Panel1
            // 
            this.splitContainerMainForm.Panel1.Controls.Add(this.splitContainer1);
            // 
            // splitContainerMainForm.Panel2
            // 
            this.splitContainerMainForm.Panel2.Controls.Add(this.treeViewSolutionExplorer);
            this.splitContainerMainForm.Panel2.Controls.Add(this.labelSolutionExplorer);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControlMainView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlUserFeedBack);
            this.splitContainer1.Panel2.Controls.Add(this.labelMessages);
            // 
            // tabControlMainView
            // 
            this.tabControlMainView.Controls.Add(this.tabPageStartPage);
            this.tabControlMainView.Controls.Add(this.tabPagePropertyList);
            resources.ApplyResources(this.tabControlMainView, "tabControlMainView");
            this.tabControlMainView.Name = "tabControlMainView";
            this.tabControlMainView.SelectedIndex = 0;
            // 
            // tabPageStartPage
            // 
            resources.ApplyResources(this.tabPageStartPage, "tabPageStartPage");
            this.tabPageStartPage.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageStartPage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageStartPage.Controls.Add(this.splitContainerStartPage);
            this.tabPageStartPage.Name = "tabPageStartPage";
            this.tabPageStartPage.Enter += new System.EventHandler(this.tabPageStartPage_Enter);
            // 
            // tabPagePropertyList
            // 
            this.tabPagePropertyList.BackColor = System.Drawing.Color.Transparent;
            this.tabPagePropertyList.Controls.Add(this.splitContainerProperty);
            resources.ApplyResources(this.tabPagePropertyList, "tabPagePropertyList");
            this.tabPagePropertyList.Name = "tabPagePropertyList";
            this.tabPagePropertyList.UseVisualStyleBackColor = true;
            // 
            // splitContainerProperty
            // 
            resources.ApplyResources(this.splitContainerProperty, "splitContainerProperty");
            this.splitContainerProperty.Name = "splitContainerProperty";
            // 
            // splitContainerProperty.Panel1
            // 
            this.splitContainerProperty.Panel1.Controls.Add(this.propertyGridComponentProperties);
            // 
            // splitContainerProperty.Panel2
            // 
            this.splitContainerProperty.Panel2.Controls.Add(this.webBrowserPropertyHelp);
            this.splitContainerProperty.Panel2.Controls.Add(this.labelHelp);
            // 
            // webBrowserPropertyHelp
            // 
            this.webBrowserPropertyHelp.AllowNavigation = false;
            this.webBrowserPropertyHelp.AllowWebBrowserDrop = false;
            this.webBrowserPropertyHelp.CausesValidation = false;
            resources.ApplyResources(this.webBrowserPropertyHelp, "webBrowserPropertyHelp");
            this.webBrowserPropertyHelp.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserPropertyHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserPropertyHelp.Name = "webBrowserPropertyHelp";
            // 
            // labelHelp
            // 
            this.labelHelp.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.labelHelp, "labelHelp");
            this.labelHelp.Name = "labelHelp";
            // 
            // tabControlUserFeedBack
            // 
            resources.ApplyResources(this.tabControlUserFeedBack, "tabControlUserFeedBack");
            this.tabControlUserFeedBack.Controls.Add(this.tabPage1);
            this.tabControlUserFeedBack.Controls.Add(this.tabPage2);
            this.tabControlUserFeedBack.Name = "tabControlUserFeedBack";
            this.tabControlUserFeedBack.SelectedIndex = 0;
            this.tabControlUserFeedBack.Enter += new System.EventHandler(this.tabControlUserFeedBack_Enter);
            this.tabControlUserFeedBack.Leave += new System.EventHandler(this.tabControlUserFeedBack_Leave);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listViewErrorList);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.richTextBoxOutputList);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // richTextBoxOutputList
            // 
            this.richTextBoxOutputList.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxOutputList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBoxOutputList, "richTextBoxOutputList");
            this.richTextBoxOutputList.Name = "richTextBoxOutputList";
            this.richTextBoxOutputList.ReadOnly = true;
            // 
            // labelMessages
            // 
            this.labelMessages.BackColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(this.labelMessages, "labelMessages");
            this.labelMessages.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.labelMessages.Name = "labelMessages";
            // 
            // treeViewSolutionExplorer
            // 
            resources.ApplyResources(this.treeViewSolutionExplorer, "treeViewSolutionExplorer");
            this.treeViewSolutionExplorer.HideSelection = false;
            this.treeViewSolutionExplorer.ImageList = this.imageList;
            this.treeViewSolutionExplorer.Name = "treeViewSolutionExplorer";
            this.treeViewSolutionExplorer.Enter += new System.EventHandler(this.treeViewSolutionExplorer_Enter);
            this.treeViewSolutionExplorer.Leave += new System.EventHandler(this.treeViewSolutionExplorer_Leave);
            // 
            // beeStackLicensingHelpToolStripMenuItem
            // 
            this.beeStackLicensingHelpToolStripMenuItem.Name = "beeStackLicensingHelpToolStripMenuItem";
            resources.ApplyResources(this.beeStackLicensingHelpToolStripMenuItem, "beeStackLicensingHelpToolStripMenuItem");
            this.beeStackLicensingHelpToolStripMenuItem.Click += new System.EventHandler(this.beeStackLicensingHelpToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerMainForm);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "MainForm";
            this.splitContainerStartPage.Panel1.ResumeLayout(false);
            this.splitContainerStartPage.Panel1.PerformLayout();
            this.splitContainerStartPage.Panel2.ResumeLayout(false);
            this.splitContainerStartPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxApplicationIcon)).EndInit();
            this.splitContainerStartPageWorkArea.Panel1.ResumeLayout(false);
            this.splitContainerStartPageWorkArea.Panel2.ResumeLayout(false);
            this.splitContainerStartPageWorkArea.ResumeLayout(false);
            this.groupBoxRecentSolutions.ResumeLayout(false);
            this.panelRecentSolutions.ResumeLayout(false);
            this.panelRecentSolutions.PerformLayout();
            this.groupBoxGettingStarted.ResumeLayout(false);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainerMainForm.Panel1.ResumeLayout(false);
            this.splitContainerMainForm.Panel2.ResumeLayout(false);
            this.splitContainerMainForm.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControlMainView.ResumeLayout(false);
            this.tabPageStartPage.ResumeLayout(false);
            this.tabPagePropertyList.ResumeLayout(false);
            this.splitContainerProperty.Panel1.ResumeLayout(false);
            this.splitContainerProperty.Panel2.ResumeLayout(false);
            this.splitContainerProperty.ResumeLayout(false);
            this.tabControlUserFeedBack.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Member Declarations
        
        private SolutionExploreControl _solutionExploreControl;
        private OutputListControl _outputListControl;
        private StatusStripControl _statusLabelControl;
        private UserFeedBackControl _userFeedBackControl;
        private HelpControl _helpControl;
        private ErrorListControl _errorListControl;
        private PropertyGridControl _propertyGridControl;
        #endregion

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aboutBeeBuilderToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripButton onlineHelpToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem newSolutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem closeSolutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton newSolutionToolStripButton;
        private System.Windows.Forms.ToolStripButton openSolutionToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label labelSolutionExplorer;
        private System.Windows.Forms.ListView listViewErrorList;
        private System.Windows.Forms.ColumnHeader descriptionColumnHeader;
        private System.Windows.Forms.SplitContainer splitContainerMainForm;
        private System.Windows.Forms.ToolStripMenuItem addSoftwareComponentToolStripMenuItem;
        private System.Windows.Forms.WebBrowser webBrowserPropertyHelp;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainerProperty;
        private System.Windows.Forms.Label labelHelp;
        private System.Windows.Forms.TreeView treeViewSolutionExplorer;
        private System.Windows.Forms.TabControl tabControlUserFeedBack;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RichTextBox richTextBoxOutputList;
        private System.Windows.Forms.ToolStripMenuItem removeSoftwareComponentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem solutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectCodeBaseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.PropertyGrid propertyGridComponentProperties;
        private System.Windows.Forms.ColumnHeader projectColumnHeader;
        private System.Windows.Forms.ToolStripMenuItem openSolutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDemoSolutionToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader errorColumnHeader;
        private System.Windows.Forms.ToolStripMenuItem upgradeCodebaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validateSolutionToolStripMenuItem;
        private System.Windows.Forms.Label labelMessages;
        private System.Windows.Forms.TabControl tabControlMainView;
        private System.Windows.Forms.TabPage tabPagePropertyList;
        private System.Windows.Forms.TabPage tabPageStartPage;
        private System.Windows.Forms.SplitContainer splitContainerStartPage;
        private System.Windows.Forms.PictureBox pictureBoxApplicationIcon;
        private System.Windows.Forms.Label labelProgramVersion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainerStartPageWorkArea;
        private System.Windows.Forms.ListView listViewRecentSolutions;
        private System.Windows.Forms.GroupBox groupBoxRecentSolutions;
        private System.Windows.Forms.GroupBox groupBoxGettingStarted;
        private System.Windows.Forms.WebBrowser webBrowserGettingStarted;
        private System.Windows.Forms.ToolStripButton exportSolutionToolStripButton;
        private System.Windows.Forms.ToolStripButton upgradeCodebaseToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton validateSolutionToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem beeKitHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton exportPropertiesToolStripButton;
        private System.Windows.Forms.ToolStripButton importPropertiesToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem exportSolutionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem solutionExportPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem solutionImportPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem importProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem solutionPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectExportPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectImportPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem validateProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem projectPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.Panel panelRecentSolutions;
        private System.Windows.Forms.Label labelCreate;
        private System.Windows.Forms.Label labelOpen;
        private System.Windows.Forms.Label labelCreateAction;
        private System.Windows.Forms.Label labelOpenAction;
        private System.Windows.Forms.ToolStripMenuItem requestLicenseFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beeStackLicensingHelpToolStripMenuItem;
    }
}
