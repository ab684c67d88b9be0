/*
 * The main application window of BeeKit. The constructor builds the designer controls, wraps them
 * in helper controls, and binds every menu item and toolbar button to a handler singleton that
 * carries a command. It also configures the license file object lFile1. When the window is first
 * shown, it initializes components, applies command-line options, and fills the start page from
 * the latest code base and the recent-solutions list. SolutionManager's SolutionAdded and
 * SolutionRemoving events switch between the property page and the start page. Window state and
 * size are restored in OnLoad, saved in OnClosed, and closing is cancelled when closing the open
 * solution fails.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.HelperTools;
using Galmevan.BeeKit.Validation;
using Galmevan.BeeKit.Windows.MenuStates;
using Galmevan.BeeKit.Windows.Workflow;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;
using Galmevan.BeeKit.Windows.Properties;
using Galmevan.Utilities.Reflection;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Settings=Galmevan.BeeKit.Windows.Properties.Settings;

namespace Galmevan.BeeKit.Windows.Forms
{
    internal partial class MainForm : System.Windows.Forms.Form
    {        
        #region  Constructors

        /// <summary>
        /// The constructor reads this field twice; if it is false at either point, an error box is
        /// shown and the process ends with exit code 1.
        /// </summary>
        public bool TrialCheck = true;

        /// <summary>
        /// Set once in the constructor and read through the Options property by
        /// HandleCommandLineOptions.
        /// </summary>
        private readonly CommandLineOptions _options;

        /// <summary>
        /// The license file object, created in the constructor with its Trigger, StatusChanged and
        /// Error events routed to the lFile1_ handlers below.
        /// </summary>
        public SKCLNET.LFile lFile1;

        /// <summary>
        /// The order matters: InitializeComponent must create the designer fields before
        /// InitializeMainView and InitializeMenu wrap and bind them, otherwise those methods would
        /// dereference null controls.
        /// </summary>
        public MainForm(CommandLineOptions options)
        {
            _options = options;
            InitializeComponent();
            InitializeMainView();
            InitializeMenu();

            lFile1 = new SKCLNET.LFile();

            if (TrialCheck == false)
            {
                MessageBox.Show("Cannot find one of BeeKit system components. Please reinstall BeeKit.", "BeeKit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
            lFile1.CPAlgorithm = 130;
            lFile1.CPAlgorithmDrive = "0";/*SKCPALGDRIV_FIRSTHARDDISK*/
            lFile1.DateFormat = "M/d/yyyy";
            lFile1.EZTrial = true;
            lFile1.LFOpenFlags = SKSTLibLib.SKLFOPENFLAGS.None;
            // The password is taken from a new UpgradeSolutionDialog instance; this class does not
            // hold it.
            lFile1.LFPassword = new UpgradeSolutionDialog().GetUpgradeRef();
            lFile1.LFType = SKSTLibLib.SKLFTYPES.LFTYPE_NReqNDemo;
            lFile1.Name = "lFile1";
            lFile1.SemPath = "C:\\";
            lFile1.SemPrefix = "sema";
            lFile1.SemType = SKSTLibLib.SKSEMTYPES.None;
            lFile1.UseEZTrigger = true;
            lFile1.UseLastUsedTime = true;
            // The handlers are attached before LFName is assigned.
            lFile1.Trigger += new SKCLNET.LFile.__Delegate_Trigger(this.lFile1_Trigger);
            lFile1.StatusChanged += new SKCLNET.LFile.__Delegate_StatusChanged(this.lFile1_StatusChanged);
            lFile1.Error += new SKCLNET.LFile.__Delegate_Error(this.lFile1_Error);


            // The file name is built from Application.StartupPath, so the file is looked for next
            // to the executable whatever the working directory is.
            lFile1.LFName = Application.StartupPath + Path.DirectorySeparatorChar + "Galmevan.BeeKit.UI.dlx";

            if (TrialCheck == false)
            {
                MessageBox.Show("Cannot access one of BeeKit system components. Please reinstall BeeKit.", "BeeKit Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1);
            }
        }

        
        #endregion

        #region Event handlers

        /// <summary>
        /// Restores the saved window state. The size is applied only for Normal, which matches
        /// OnClosed saving the size only in that state, so a maximized session never overwrites the
        /// last normal size. A NullReferenceException here is published, and base.OnLoad still runs
        /// so Load subscribers fire.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Settings settings = new Settings();
            try
            {
                WindowState = settings.WindowState;
                if (settings.WindowState == FormWindowState.Normal)
                {
                    Size = settings.WindowSize;
                }
            }
            catch (NullReferenceException ex)
            {
                ExceptionManager.Publish(ex);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Fills the getting-started browser by formatting the code base's text into a resource
        /// template, then points the external editors and wizards at the code base's directory.
        /// Called on first show and each time a solution is added.
        /// </summary>
        private void updateCodebaseInfo(CodeBase cb)
        {
            // Setting DocumentText replaces the current page, so repeated calls never append to
            // earlier text. cb must not be null.
            webBrowserGettingStarted.DocumentText = String.Format(Resources.GuiFormatTextWebBrowserControl, cb.GettingStartedText);
            
            EditorManager.Instance.InitializeExternalEditors(cb.DirectoryPath);
            WizardManager.Instance.InitializeExternalWizards(cb.DirectoryPath);
        }

        /// <summary>
        /// base.OnShown runs first so Shown subscribers fire, then components are initialized ahead
        /// of the options that may open a solution, and only then is the start page filled.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            //Initialize component before processing commandline args
            ComponentInitializer.Initialize();

            // Can open a solution named on the command line, which raises SolutionAdded and
            // switches to the property page before the start page content below is set.
            HandleCommandLineOptions();
            // A user who declined to choose a code base starts with an empty start page.
            CodeBase cb = CodeBasePoolManager.Instance.GetLatestCodeBase();
            if (cb != null)
            {
                updateCodebaseInfo(cb);
            }
            // The start page is shown without being entered, so its Enter handler has not filled
            // the list yet.
            updateListViewRecentSolutions(listViewRecentSolutions);
        }

        /// <summary>
        /// Public refresh of the getting-started text alone; unlike updateCodebaseInfo it does not
        /// reinitialize editors or wizards, and GetLatestCodeBase must return a code base here
        /// because cb is used directly.
        /// </summary>
        public void refreshCodebaseInfo()
        {
            CodeBase cb = CodeBasePoolManager.Instance.GetLatestCodeBase();
            webBrowserGettingStarted.DocumentText = String.Format(Resources.GuiFormatTextWebBrowserControl, cb.GettingStartedText);
        }

        /// <summary>
        /// If a solution is open, a false result from CloseSolutionCommand.Execute sets e.Cancel so
        /// the window stays open; base.OnClosing is called afterwards so Closing subscribers see
        /// that decision.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (SolutionManager.Instance.HasSolution())
            {
                if (!new CloseSolutionCommand().Execute())
                {
                    e.Cancel = true;
                }
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Persists window state after closing; the size is saved only in the Normal state, so
        /// closing while maximized keeps the previously stored normal size.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            Settings settings = new Settings();
            settings.WindowState = WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                settings.WindowSize = Size;
            }
            settings.Save();
        }

        #endregion

        #region Other stuff

        private void InitializeMainView()
        {
            String ver;
            ver = AssemblyAttributeAccessor.AssemblyVersion.ToString().Substring(0, AssemblyAttributeAccessor.AssemblyVersion.ToString().IndexOf('.', 3));

            this.Text = Resources.GuiApplicationName;
            labelProgramVersion.Text = string.Format(Resources.GuiMainFormCaption, AssemblyAttributeAccessor.AssemblyProduct,
                                                                                                ver);

            // The explorer wrapper is handed to SolutionManager so the manager can drive the tree.
            _solutionExploreControl = new SolutionExploreControl(treeViewSolutionExplorer);
            SolutionManager.Instance.SolutionExplore = _solutionExploreControl;
            _propertyGridControl = new PropertyGridControl(propertyGridComponentProperties);
            _outputListControl = new OutputListControl(richTextBoxOutputList);
            _statusLabelControl = new StatusStripControl(statusStrip);
            _userFeedBackControl = new UserFeedBackControl(tabControlUserFeedBack);
            // HelpControl receives the property grid wrapper as well as the browser, linking the
            // help pane to the grid.
            _helpControl = new HelpControl(webBrowserPropertyHelp, _propertyGridControl);
            _errorListControl = new ErrorListControl(listViewErrorList, tabControlUserFeedBack);
            
            // Indices 0 and 1 are the error-list and output pages, in the order the designer adds
            // them to tabControlUserFeedBack.
            tabControlUserFeedBack.TabPages[0].Text = Resources.GuiErrorList;
            tabControlUserFeedBack.TabPages[1].Text = Resources.GuiOutput;

            SolutionManager.Instance.SolutionAdded += SolutionAdded;
            SolutionManager.Instance.SolutionRemoving += SolutionRemoving;
        }

        /// <summary>
        /// Runs when a solution is added; it assumes SolutionManager.Instance.Solution is already
        /// set, switches to the property page and expands the whole explorer tree.
        /// </summary>
        private void SolutionAdded(object sender, EventArgs e)
        {
            updateCodebaseInfo(SolutionManager.Instance.Solution.CodeBase);
            tabControlMainView.SelectedTab = tabPagePropertyList;
            treeViewSolutionExplorer.ExpandAll();
        }

        /// <summary>
        /// Runs before a solution is removed; returns to the start page and rebuilds the
        /// recent-solutions list.
        /// </summary>
        private void SolutionRemoving(object sender, EventArgs e)
        {
            tabControlMainView.SelectedTab = tabPageStartPage;
            updateListViewRecentSolutions(listViewRecentSolutions);
        }

        /// <summary>
        /// Each handler singleton receives the menu items and toolbar buttons that share one
        /// action, plus the command to run, so for example the Save menu item and Save button
        /// behave the same.
        /// </summary>
        private void InitializeMenu()
        {
            aboutBeeBuilderToolStripMenuItem.Text = string.Format(Resources.GuiAbout, AssemblyAttributeAccessor.AssemblyProduct);

            ToolHandler.Instance.AddToolStripItem(toolsToolStripMenuItem);
            
            NewSolutionHandler.Instance.AddToolStripItem(newSolutionToolStripMenuItem);
            NewSolutionHandler.Instance.AddToolStripItem(newSolutionToolStripButton);
            NewSolutionHandler.Instance.Command = new NewSolutionCommand();

            SolutionPropertiesHandler.Instance.AddToolStripItem(solutionPropertiesToolStripMenuItem);
            SolutionPropertiesHandler.Instance.Command = new PropertiesSolutionCommand();

            ProjectPropertiesHandler.Instance.AddToolStripItem(projectPropertiesToolStripMenuItem);
            ProjectPropertiesHandler.Instance.Command = new PropertiesProjectCommand();
            
            OpenSolutionHandler.Instance.AddToolStripItem(openSolutionToolStripMenuItem);
            OpenSolutionHandler.Instance.AddToolStripItem(openSolutionToolStripButton);
            OpenSolutionHandler.Instance.Command = new OpenSolutionCommand();

            OpenDemoSolutionHandler.Instance.AddToolStripItem(openDemoSolutionToolStripMenuItem);
            OpenDemoSolutionHandler.Instance.Command = new OpenDemoSolutionCommand();
            
            CloseSolutionHandler.Instance.AddToolStripItem(closeSolutionToolStripMenuItem);
            CloseSolutionHandler.Instance.Command = new CloseSolutionCommand();
            
            SaveSolutionHandler.Instance.AddToolStripItem(saveToolStripMenuItem);
            SaveSolutionHandler.Instance.AddToolStripItem(saveToolStripButton);
            SaveSolutionHandler.Instance.Command = new SaveSolutionCommand();

            SaveAsSolutionHandler.Instance.AddToolStripItem(saveAsToolStripMenuItem);
            SaveAsSolutionHandler.Instance.Command = new SaveAsSolutionCommand();            

            ValidateSolutionHandler.Instance.AddToolStripItem(validateSolutionToolStripMenuItem);
            ValidateSolutionHandler.Instance.AddToolStripItem(validateSolutionToolStripButton);
            ValidateSolutionHandler.Instance.Command = new ValidateSolutionCommand();

            ValidateProjectHandler.Instance.AddToolStripItem(validateProjectToolStripMenuItem);
            ValidateProjectHandler.Instance.Command = new ValidateProjectCommand();

            ExportSolutionHandler.Instance.AddToolStripItem(exportSolutionToolStripMenuItem);
            ExportSolutionHandler.Instance.AddToolStripItem(exportSolutionToolStripButton);
            ExportSolutionHandler.Instance.Command = new ExportSolutionCommand();

            // One import handler serves the solution menu, the toolbar button and the project
            // menu; the export handler below does the same.
            ImportPropertiesHandler.Instance.AddToolStripItem(solutionImportPropertiesToolStripMenuItem);
            ImportPropertiesHandler.Instance.AddToolStripItem(importPropertiesToolStripButton);
            ImportPropertiesHandler.Instance.AddToolStripItem(projectImportPropertiesToolStripMenuItem);
            ImportPropertiesHandler.Instance.Command = new ImportPropertiesCommand();
            
            ExportPropertiesHandler.Instance.AddToolStripItem(solutionExportPropertiesToolStripMenuItem);
            ExportPropertiesHandler.Instance.AddToolStripItem(exportPropertiesToolStripButton);
            ExportPropertiesHandler.Instance.AddToolStripItem(projectExportPropertiesToolStripMenuItem);
            ExportPropertiesHandler.Instance.Command = new ExportPropertiesCommand();

            UpgradeCurrentSolutionHandler.Instance.AddToolStripItem(upgradeCodebaseToolStripMenuItem);
            UpgradeCurrentSolutionHandler.Instance.AddToolStripItem(upgradeCodebaseToolStripButton);
            UpgradeCurrentSolutionHandler.Instance.Command = new UpgradeSolutionCommand();
            
            NewProjectHandler.Instance.AddToolStripItem(addProjectToolStripMenuItem);
            NewProjectHandler.Instance.Command = new NewProjectWizardCommand();

            ImportProjectHandler.Instance.AddToolStripItem(importProjectToolStripMenuItem);
            ImportProjectHandler.Instance.Command = new ImportProjectCommand();
            
            RemoveProjectHandler.Instance.AddToolStripItem(removeProjectToolStripMenuItem);
            RemoveProjectHandler.Instance.Command = new RemoveProjectCommand();

            SelectCodeBaseHandler.Instance.AddToolStripItem(selectCodeBaseMenuItem);
            SelectCodeBaseHandler.Instance.Command = new SetupCodeBaseLocationCommand(this);
            
            AddComponentHandler.Instance.AddToolStripItem(addSoftwareComponentToolStripMenuItem);
            AddComponentHandler.Instance.Command = new AddComponentCommand();
            
            RemoveComponentHandler.Instance.AddToolStripItem(removeSoftwareComponentToolStripMenuItem);
            RemoveComponentHandler.Instance.Command = new RemoveComponentCommand();
            
            // No solution is open at construction, so the menus start in the solution-closed
            // state.
            MenuStateManager.Instance.State.SolutionClosed();
        }

        /// <summary>
        /// Parses the options; with EnableTools each helper tool's menu item is added to Tools and
        /// bound to its command, otherwise the Tools menu is hidden. A solution file named in the
        /// options is then opened.
        /// </summary>
        private void HandleCommandLineOptions()
        {
            try
            {
                Options.Parse();
                if (Options.EnableTools)
                {
                    HelperToolsMenu helperToolsMenu = new HelperToolsMenu();
                    foreach (MenuItemCommandPair pair in helperToolsMenu.MenuItemCommandPairs)
                    {
                        toolsToolStripMenuItem.DropDownItems.Add(pair.MenuItem);
                        new ToolStripItemHandlers.HelperToolHandler(pair.MenuItem, pair.Command);
                    }
                }
                else
                {
                    toolsToolStripMenuItem.Visible = false;
                }

                if (!string.IsNullOrEmpty(Options.SolutionFilename))
                {
                    new OpenSolutionCommand(Options.SolutionFilename).Execute();
                }
            }
            catch (Exception e)
            {
                ExceptionManager.Publish(e);
                MessageBox.Show(this, e.Message, Resources.ExceptionBeeBuider);
            }
        }

        /// <summary>
        /// Uses the open solution's code base URL when one exists, otherwise the latest code base,
        /// which must then be non-null.
        /// </summary>
        private void OnlineHelp_Click(object sender, EventArgs e)
        { 
            if((SolutionManager.Instance.Solution != null) && (SolutionManager.Instance.Solution.CodeBase != null))
                Process.Start(SolutionManager.Instance.Solution.CodeBase.OnlineHelpUrl);
            else
                Process.Start(CodeBasePoolManager.Instance.GetLatestCodeBase().OnlineHelpUrl);
        }

        /// <summary>
        /// Opens the help file named in settings; the designer wires both the BeeKit help menu item
        /// and onlineHelpToolStripButton to this handler.
        /// </summary>
        private void BeeKitHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Settings.Default.HelpFileName);
            
        }

        private void AboutBeeBuilder_Click(object sender, EventArgs e)
        {
            MainCommands.ShowAboutBox();
        }

        /// <summary>
        /// Close goes through OnClosing, so the close-solution step applies here too.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The start-page links run the same commands as the File menu.
        /// </summary>
        private void labelOpenAction_Click(object sender, EventArgs e)
        {
            new OpenSolutionCommand().Execute();
        }

        private void labelCreateAction_Click(object sender, EventArgs e)
        {
            new NewSolutionCommand().Execute();
        }
        #endregion

        #region Private utility functions
        /// <summary>
        /// Read-only access to the options passed to the constructor.
        /// </summary>
        private CommandLineOptions Options
        {
            get { return _options; }
        }

        // This function gets list of recent solutions and adds to
        // the listview on start page.
        private void updateListViewRecentSolutions(ListView listView)
        {
            //clear existing items first
            listView.Items.Clear();

            // Add recent solutions in order, in time MRU order
            foreach (string filename in SolutionManager.Instance.RecentSolutionFiles)
            {
                // FileInfo is used only for its Name, so the file need not exist; the full path
                // goes into Tag for the click handler and into the tooltip.
                FileInfo fi = new FileInfo(filename);
                ListViewItem item = new ListViewItem(fi.Name);
                item.Tag = filename;
                item.ToolTipText = filename;
                listView.Items.Add(item);
            }
        }

        
        /// <summary>
        /// Rebuilds the list each time focus enters the start page.
        /// </summary>
        private void tabPageStartPage_Enter(object sender, EventArgs e)
        {
            updateListViewRecentSolutions(listViewRecentSolutions);
        }

        /// <summary>
        /// MultiSelect is off and Activation is OneClick, so SelectedItems[0] is the clicked entry.
        /// A missing file prompts to drop it from the recent list and rebuild the list; other
        /// exceptions are not caught here.
        /// </summary>
        private void listViewRecentSolutions_Click(object sender, System.EventArgs e)
        {
            try
            {
                new OpenSolutionCommand((string)listViewRecentSolutions.SelectedItems[0].Tag).Execute();
            }
            catch (FileNotFoundException ex)
            {
                if (UserMessage.Question(Resources.MsgRemoveRefFromRecentList, ex.FileName) == DialogResult.Yes)
                {
                    SolutionManager.Instance.RemoveRecentSolutionFile(ex.FileName);
                    updateListViewRecentSolutions(listViewRecentSolutions);
                }
            }
        }
        
        /// <summary>
        /// FocusedItem.Tag must hold a ValidationErrorBaseType; the dialog is shown modally and
        /// disposed after it closes.
        /// </summary>
        private void listViewErrorList_Click(object sender, EventArgs e)
        {
            ErrorListDialog errorListDialog = new ErrorListDialog();
            errorListDialog.display((ValidationErrorBaseType) (listViewErrorList.FocusedItem.Tag));
            errorListDialog.ShowDialog();
            errorListDialog.Dispose();
        }

        /// <summary>
        /// Fills a vertical gradient from LightSteelBlue at the top to White at the bottom over the
        /// start-page split container's client rectangle. groupBoxStartPage_Paint also calls it
        /// with a group box's Graphics, where the same rectangle is drawn in the group box's
        /// coordinates; the brush is disposed each time.
        /// </summary>
        private void splitContainerStartPage_Panel2_Paint(object sender, PaintEventArgs e)
        {
            Rectangle gradientRectangle = splitContainerStartPage.ClientRectangle;
            Color start = System.Drawing.Color.LightSteelBlue;
            Color end = System.Drawing.Color.White;
            LinearGradientMode mode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            LinearGradientBrush gradientBrush = new LinearGradientBrush(gradientRectangle, start, end, mode);
            e.Graphics.FillRectangle(gradientBrush, gradientRectangle);
            gradientBrush.Dispose();
        }

        /// <summary>
        /// Builds a rounded rectangle from 18-pixel corner arcs inset by 1 pixel, joined by
        /// CloseFigure's straight edges. For rect 0,0,100,50, x = 81 and y = 31, so the arcs sit at
        /// (1,1), (81,1), (81,31) and (1,31), reaching 99 and 49. The caller disposes the path.
        /// </summary>
        private GraphicsPath CreateRoundedPath(Rectangle rect)
        {
            int size = 18;
            int x = rect.Width - size - 1 + rect.Left;
            int y = rect.Height - size - 1 + rect.Top;

            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            // Arcs run 180 to 270 degrees at top-left, 270 to 360 at top-right, 0 to 90 at
            // bottom-right and 90 to 180 at bottom-left, tracing the outline clockwise.
            path.AddArc(rect.Left + 1, rect.Top + 1, size, size, 180, 90);
            path.AddArc(x, rect.Top + 1, size, size, 270, 90);
            path.AddArc(x, y, size, size, 0, 90);
            path.AddArc(rect.Left + 1, y, size, size, 90, 90);
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Paints the gradient, then a dark slate blue rounded shape, then a window-coloured
        /// rounded shape starting at y = 21. This leaves a 21-pixel band at the top where the title
        /// is drawn in window colour at (12,3).
        /// </summary>
        private void groupBoxStartPage_Paint(object sender, PaintEventArgs e)
        {
            splitContainerStartPage_Panel2_Paint(sender, e);
            Rectangle gbRect = (sender as GroupBox).ClientRectangle;
            GraphicsPath gpOut = CreateRoundedPath(gbRect);
            
            e.Graphics.FillPath(Brushes.DarkSlateBlue, gpOut);
            // The height is reduced by 25, so the inner shape ends 4 pixels above the outer one:
            // for height 100 it spans 21 to 96.
            Rectangle gbInnerRect = new Rectangle(1, 21, gbRect.Width - 2, gbRect.Height - 25);
            GraphicsPath gpIn = CreateRoundedPath(gbInnerRect);
            e.Graphics.FillPath(SystemBrushes.Window, gpIn);
            e.Graphics.DrawString((sender as GroupBox).Text, (sender as GroupBox).Font, SystemBrushes.Window, 12, 3);
            gpOut.Dispose();
            gpIn.Dispose();
        }
        
        /// <summary>
        /// The explorer caption turns to active-caption colours while focus is inside the tree and
        /// back on leave; the messages caption below does the same for the feedback tabs.
        /// </summary>
        private void treeViewSolutionExplorer_Enter(object sender, EventArgs e)
        {
            labelSolutionExplorer.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
            labelSolutionExplorer.ForeColor = Color.FromKnownColor(KnownColor.ActiveCaptionText);
        }

        private void treeViewSolutionExplorer_Leave(object sender, EventArgs e)
        {
            labelSolutionExplorer.BackColor = Color.FromKnownColor(KnownColor.InactiveCaption);
            labelSolutionExplorer.ForeColor = Color.FromKnownColor(KnownColor.InactiveCaptionText);
        }

        private void tabControlUserFeedBack_Enter(object sender, EventArgs e)
        {
            labelMessages.BackColor = Color.FromKnownColor(KnownColor.ActiveCaption);
            labelMessages.ForeColor = Color.FromKnownColor(KnownColor.ActiveCaptionText);
        }

        private void tabControlUserFeedBack_Leave(object sender, EventArgs e)
        {
            labelMessages.BackColor = Color.FromKnownColor(KnownColor.InactiveCaption);
            labelMessages.ForeColor = Color.FromKnownColor(KnownColor.InactiveCaptionText);
        }

        /// <summary>
        /// Attached to lFile1.StatusChanged in the constructor; it returns at once for a demo or
        /// expired state, and the startup flag is not read.
        /// </summary>
        private void lFile1_StatusChanged(bool startup)
        {
            if (lFile1.IsDemo)
            {
                return;
            }
            if (lFile1.IsExpired)
            {
                return;
            }
            if ((lFile1.IsDemo == false) && (lFile1.IsExpired == false))
            {
                if (lFile1.IsClockTurnedBack)
                {
                    if (lFile1.ExpireMode != "N")
                    {
                        //Do nothing
                    }
                }
            }
        }

        /// <summary>
        /// Attached to lFile1.Trigger; only event number 0 shows a message, and every other event
        /// number is ignored.
        /// </summary>
        private void lFile1_Trigger(int event_num, int event_data)
        {
            switch (event_num)
            {
                case 0: // Invalid Registration
                    MessageBox.Show("Invalid Registration Code.");
                    break;
            }
        }

        private void lFile1_Error()
        {
        }

        private void requestLicenseFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainCommands.ShowRequestLicenseBox();
        }


        /// <summary>
        /// The licensing help file is looked for next to the executable, the same way LFName is
        /// built.
        /// </summary>
        private void beeStackLicensingHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Application.StartupPath + Path.DirectorySeparatorChar + "BeeStackLicensing.chm");
        }
        #endregion
    }
}
