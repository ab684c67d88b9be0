/*
 * Lets the user tick projects of the current solution and exports them on a background thread
 * while the dialog stays open. An OK close is caught in FormClosing, which warns about projects
 * whose directories already exist. It then hides the selection controls, collects the ticked
 * projects into ExportParameters and starts a BackgroundWorker. The worker runs
 * ExportWorker_DoWork, which chooses a license path before calling the exporter, and
 * ExportWorker_RunWorkerCompleted then closes the form unless Exporter_ExportDirectoryExists
 * recorded a cancel. The private flags carry this state between the UI handlers and the worker's
 * callbacks.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.Business;

using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Forms
{
    public class ExportSolutionDialog : Galmevan.BeeKit.Windows.Forms.DialogBase
    {
        /// <summary>
        /// _exportFinished lets the Close issued on completion pass FormClosing; _exportCanceled
        /// keeps the form open after the user refuses an overwrite; _exportRunning makes
        /// FormClosing refuse closes while the worker runs.
        /// </summary>
        private bool _exportFinished = false;
        private bool _exportCanceled = false;
        private bool _exportRunning = false;
        /// <summary>
        /// Set only by the OK button and cleared on a refused overwrite, so a later close through
        /// Cancel skips the export block.
        /// </summary>
        private bool _OkButtonPressed = false;
        private Cursor _oldCursor;
        private System.ComponentModel.IContainer components;
        private Galmevan.BeeKit.Windows.Forms.UserControls.SelectProjects selectProjects;
        private Label label1;
        private Label label2;
        private Label label3;

        public ExportSolutionDialog()
        {
            InitializeComponent();
        }

        public void AddItem(BeeBuilderProject project, bool check)
        {
            selectProjects.AddItem(project, check);
        }

        private void ExportDialog_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closes that did not come from OK, and the close issued once the export has finished,
            // go through untouched.
            if (_OkButtonPressed && !_exportFinished)
            {
                // First: Check if there are other and checked projects that are already existing. If these
                //        typoical projects existing then most probably the Export dialog is used for migration
                //        of an entire BeeKit 2.2 Solution to the BeeKit 2.3 Solution Layout.
                //        => Initialize a warning message the the user has to interact with.
                string tempMessage = "";
                foreach (ListViewItem tempLVI in selectProjects.Items)
                {
                    if (tempLVI.Checked)
                    {
                        BeeBuilderProject tempProject = (BeeBuilderProject)tempLVI.Tag;                        
                        // A project counts as already exported when a directory named after it
                        // exists under the solution path; two such projects give a message listing
                        // both quoted names, one per line.
                        string tempPath = Path.Combine(SolutionManager.Instance.Solution.SolutionPath, tempProject.Name);

                        if(Directory.Exists(tempPath))
                        {
                            tempMessage = tempMessage + "'" + tempProject.Name + "'\n";
                        }
                    }                    
                }

                if (tempMessage.Length > 0)
                {
                    DialogResult dr = UserMessage.Warning(string.Format(Galmevan.BeeKit.Windows.Properties.Resources.MsgAlreadyExportedProject, tempMessage));
                    // Any answer but Yes returns without starting the export; a close while the
                    // export runs is still refused.
                    if (dr != DialogResult.Yes)
                    {
                        e.Cancel = _exportRunning;
                        return;
                    }
                }

                if (_exportRunning)
                {
                    // Still waiting?
                    e.Cancel = true;
                }
                else
                {
                    //order re. migration is not important for this function !!!
                    ControlBox = false;
                    // The selection controls and buttons are hidden so nothing can be changed or
                    // pressed again during the export; only label3 is left showing.
                    selectProjects.Visible = false;
                    label1.Visible = false;
                    label2.Visible = false;
                    buttonCancel.Visible = false;
                    buttonOk.Visible = false;

                    BeeBuilderSolution solution = SolutionManager.Instance.Solution;
                    label3.Visible = true;

                    _exportCanceled = false;
                    // The cursor saved here is restored in ExportWorker_RunWorkerCompleted.
                    OldCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    // BackgroundWorker
                    BackgroundWorker exportWorker = new BackgroundWorker();
                    exportWorker.WorkerReportsProgress = true;
                    exportWorker.DoWork += new DoWorkEventHandler(ExportWorker_DoWork);
                    exportWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ExportWorker_RunWorkerCompleted);

                    ExportParameters parameters = new ExportParameters();
                    // Only ticked items go in, and they are read here on the UI thread so the
                    // worker never touches the list view.
                    foreach (ListViewItem tempLVI in selectProjects.Items)
                    {
                        if (tempLVI.Checked)
                        {
                            parameters.AddProject((BeeBuilderProject)tempLVI.Tag);
                        }
                    }
                    exportWorker.RunWorkerAsync(parameters);
                    // Keeps the form open during the export. The Close call on completion passes
                    // because _exportFinished is then true.
                    e.Cancel = true;
                    _exportRunning = true;
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // FormClosing reads this flag to tell an OK close from any other close. The button
            // sets no DialogResult itself: Mono raises FormClosing then, before this handler.
            _OkButtonPressed = true;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// BackgroundWorker event handler: Method where the background operation is executed
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">ExportParameters object</param>
        private void ExportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread; exceptions from the export are caught and reported inside
            // this method.
            ExportParameters parameters = (ExportParameters)e.Argument;
            BeeBuilderSolution solution = SolutionManager.Instance.Solution;
            SolutionDirectoryExporter exporter = new SolutionDirectoryExporter(solution);  // exporter instatiation is plattform dependend : Windows 
            // The exporter is published on SolutionManager while the export runs and cleared again
            // after the try block.
            SolutionManager.Instance.SolutionExport = exporter;
            try
            {
                exporter.ExportDirectoryExists += 
                    new EventHandler<DirectoryExistsEventArgs>(Exporter_ExportDirectoryExists);

                UpgradeSolutionDialog d = new UpgradeSolutionDialog();

                // solution export
                if (typeof(cll.FLEXlmLicenseServer).Assembly.FullName == "cll, Version=1.0.0.0, Culture=neutral, PublicKeyToken=3a678ae96aaf17a3")
                {
                    // An already acquired code base pool exports directly; otherwise a server
                    // license is requested and held for the export by the using block, which
                    // disposes the value AcquireLicense returned.
                    if (CodeBasePoolManager.Instance.Acquired)
                    {
                        exporter.Export(parameters.Projects);
                    }
                    else
                    {
                        try
                        {
                            cll.FLEXlmLicenseServer server = new cll.FLEXlmLicenseServer();
                            using (server.AcquireLicense(1, 0))
                            {
                                exporter.Export(parameters.Projects);
                            }
                        }
                        catch (cll.Exception)
                        {
                            // When no license can be obtained, VerifyUpgrade on the projects is
                            // tried next; if that fails, whether to export depends on the license
                            // file.
                            if (d.VerifyUpgrade(parameters.Projects))
                            {
                                exporter.Export(parameters.Projects);
                            }
                            else
                            {
                                // The trial dialog is considered only for a demo or expired
                                // license, or a clock-turned-back one whose ExpireMode is not "N";
                                // in any other state this path exports nothing.
                                if (AppEntry.objMainForm.lFile1.IsDemo || AppEntry.objMainForm.lFile1.IsExpired || (AppEntry.objMainForm.lFile1.IsClockTurnedBack && AppEntry.objMainForm.lFile1.ExpireMode != "N"))
                                {
                                    CDemo cdemom = new CDemo();
                                    cdemom.LFile1 = AppEntry.objMainForm.lFile1;
                                    if (cdemom.IsExpired() || !CDemo.CurrentRun)	//Show only if expired or run first time in session, don't bother with dialog otherwise.
                                        cdemom.ShowDialog();
                                    // allowExport stays true when the dialog is skipped, so a
                                    // non-expired license that already showed the dialog this
                                    // session exports without asking.
                                    if (cdemom.allowExport)
                                    {
                                        exporter.Export(parameters.Projects);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    UserMessage.Error
                      ( "BeeKit returned an error while trying to access cll.dll"  + "\r\n");
                }

            }
            catch (SolutionDirectoryExporter.SolutionDirectoryCreationException ex)
            {
                UserMessage.Error(ex.Message);
            }
            catch (ProjectExporterBase.ProjectDirectoryCreationException ex)
            {
                UserMessage.Error(ex.Message);
            }
            catch (ProjectExporterBase.ProjectFileCreationException ex)
            {
                UserMessage.Error(ex.Message);
            }
            catch(Exception ex)
            {
                // Reports the inner exception when there is one, else the exception itself.
                Exception inner = ex.InnerException ?? ex;
                UserMessage.Error("BeeKit returned an error: " + inner.GetType().ToString() + " " + inner.Message);
            }
            finally
            {
                // Detaching here stops the exporter's event from reaching this dialog once the
                // method ends.
                exporter.ExportDirectoryExists -= new EventHandler<DirectoryExistsEventArgs>(Exporter_ExportDirectoryExists);
            }
            SolutionManager.Instance.SolutionExport = null;
        }

        /// <summary>
        /// BackgroundWorker event handler: Called, when background operation is done
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Holds an error raised by the background operation</param>
        private void ExportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread, because the worker was started from it.
            Cursor.Current = OldCursor;
            // After a refused overwrite the form stays open, showing only the Cancel button and
            // the cancelled message.
            if (!_exportCanceled)
            {
                _exportFinished = true;
                _exportRunning = false;
                this.Close();

                // Just re-throw exception from background exporter thread.
                // Makes B.Kit catch and handle that exception.
                if (e.Error != null)
                {
                    throw e.Error;
                }
            }
        }

        /// <summary>
        /// Invokes user dialog asking whether to overwrite an existing export of the project
        /// </summary>
        /// <param name="sender">Exporter raising the event</param>
        /// <param name="e">Existing directory and overwrite decision</param>
        private void Exporter_ExportDirectoryExists(object sender, DirectoryExistsEventArgs e)
        {
            // The event is raised on the worker thread; Invoke reruns this handler on the UI
            // thread and blocks the worker until the user has answered, so the decision is already
            // in e when the raising call returns.
            if (this.InvokeRequired) 
            {
                this.Invoke(new EventHandler<DirectoryExistsEventArgs>(Exporter_ExportDirectoryExists), new object[] { sender, e });
                return;
            }
            // else
            if (UserMessage.Warning(String.Format(Galmevan.BeeKit.Windows.Properties.Resources.MsgDirectoryExistsOverride, e.Directory)) == DialogResult.Yes)
            {
                e.Overwrite = true;
            }
            else
            {
                // A refusal leaves Overwrite unset, marks the export cancelled so completion does
                // not close the form, and clears the OK flag so the Cancel close is not taken for
                // another export.
                _exportCanceled = true;
                _OkButtonPressed = false;
                label3.Text = Galmevan.BeeKit.Windows.Properties.Resources.GuiExportCancelled;
                buttonCancel.Visible = true;
            }
        }

        public Cursor OldCursor
        {
            set
            {
                _oldCursor = value;
            }
            get
            {
                return _oldCursor;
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
            this.selectProjects = new Galmevan.BeeKit.Windows.Forms.UserControls.SelectProjects();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(322, 261);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOk.Location = new System.Drawing.Point(241, 261);
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // selectProjects
            // 
            this.selectProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectProjects.Location = new System.Drawing.Point(2, 46);
            this.selectProjects.Name = "selectProjects";
            this.selectProjects.Size = new System.Drawing.Size(402, 209);
            this.selectProjects.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(213, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Select Projects to be included in the Export.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Warning: Existing files will be overwritten!";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(106, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(170, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Exporting - Please wait.";
            this.label3.Visible = false;
            // 
            // ExportSolutionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(406, 288);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.selectProjects);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "ExportSolutionDialog";
            this.Text = "Export Solution";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportDialog_FormClosing);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.selectProjects, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Carries the ticked projects to the worker as the RunWorkerAsync argument.
        /// </summary>
        public class ExportParameters
        {
            private readonly List<BeeBuilderProject> _projects = new List<BeeBuilderProject>();
            public void AddProject(BeeBuilderProject project)
            {
                _projects.Add(project);
            }

            public ReadOnlyCollection<BeeBuilderProject> Projects
            {
                get
                {
                    // AsReadOnly wraps the list rather than copying it, so later AddProject calls
                    // show through a collection returned earlier.
                    return (_projects.AsReadOnly());
                }
            }
        }
    }
}
