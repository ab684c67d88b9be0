/*
 * Writes progress messages from solution export, property import and property export runs into a
 * rich text box as an indented log, with errors in red. The constructor subscribes to the
 * notifications SolutionManager raises when a worker is set or replaced. Each "added" handler then
 * attaches to the new worker's progress events, and each "removing" handler detaches from the
 * outgoing one, read from the same SolutionManager property. Every progress handler formats a
 * resource string and passes it to AppendLine with an indent level, with deeper items getting
 * larger levels. The log is cleared when the solution is being removed or when the user picks
 * Clear All.
 */
using System;
using Galmevan.BeeKit.Business;
using System.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Forms
{
    class OutputListControl
    {
        #region Constructor

        /// <summary>
        /// Supplied by the caller and kept for the control's lifetime; every message, colour change
        /// and scroll goes through this one box.
        /// </summary>
        readonly RichTextBox _outputTextBox;
        /// <summary>
        /// Attached to the text box in the constructor and holds only the Clear All item.
        /// </summary>
        private ContextMenu messagesContextMenu = new ContextMenu();

        public OutputListControl(RichTextBox outputTextBox)
        {
            this._outputTextBox = outputTextBox;
            // Resizing can move the visible region, so the handler scrolls back to the caret that
            // AppendLine leaves at the end.
            this._outputTextBox.SizeChanged += new EventHandler(SizeChanged);

            // Replaces any context menu the box already had, so Clear All is the only entry the
            // user sees.
            this._outputTextBox.ContextMenu = messagesContextMenu;
            MenuItem clearAllMenuItem = new MenuItem("Clear All");
            clearAllMenuItem.Click += new EventHandler(clearAllMenuItem_Click);
            messagesContextMenu.MenuItems.Add(clearAllMenuItem);
            
            // Solution events
            SolutionManager.Instance.ExporterAdded += new EventHandler<EventArgs>(ExporterAdded);
            SolutionManager.Instance.ExporterRemoving += new EventHandler<EventArgs>(ExporterRemoving);

            SolutionManager.Instance.PropertyImporterAdded += new EventHandler<EventArgs>(PropertyImporterAdded);
            SolutionManager.Instance.PropertyImporterRemoving += new EventHandler<EventArgs>(PropertyImporterRemoving);

            SolutionManager.Instance.PropertyExporterAdded += new EventHandler<EventArgs>(PropertyExporterAdded);
            SolutionManager.Instance.PropertyExporterRemoving += new EventHandler<EventArgs>(PropertyExporterRemoving);

            // The log is cleared here so that messages from one solution do not carry over into
            // the next.
            SolutionManager.Instance.SolutionRemoving += new EventHandler<EventArgs>(SolutionRemoving);
        }
        #endregion

        #region Exporter events

        private RichTextBox OutputTextBox
        {
            get
            { return _outputTextBox; }
        }
        /// <summary>
        /// SolutionManager raises this after SolutionExport has been set to a non-null exporter,
        /// and the handler attaches the five export progress handlers to it. When it is raised off
        /// the UI thread, it calls itself again through Invoke on the text box's thread and
        /// returns, so the body runs only on the UI thread.
        /// </summary>
        private void ExporterAdded(object sender, EventArgs e)
        {
            if (OutputTextBox.InvokeRequired)
            {
                OutputTextBox.Invoke(new EventHandler<EventArgs>(ExporterAdded), sender, e);
                return;
            }
            SolutionDirectoryExporter exporter = SolutionManager.Instance.SolutionExport;
            if (exporter != null)
            {
                exporter.SolutionExporting += new EventHandler<SolutionDirectoryExporter.ExportSolutionEventArgs>(exporter_SolutionExporting);
                exporter.ProjectExporting += new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExporting);
                exporter.ProjectExportProgress += new EventHandler<ProjectExporterBase.ExportProjectProgressEventArgs>(exporter_ProjectExportProgress);
                exporter.ProjectExported += new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExported);
                exporter.SolutionExported += new EventHandler<SolutionDirectoryExporter.ExportSolutionEventArgs>(exporter_SolutionExported);
            }
        }

        /// <summary>
        /// SolutionManager raises this before overwriting SolutionExport, so the property still
        /// returns the outgoing exporter. Detaching with freshly created delegates works because
        /// delegates compare equal when they wrap the same method on the same target.
        /// </summary>
        private void ExporterRemoving(object sender, EventArgs e)
        {
            if (OutputTextBox.InvokeRequired)
            {
                OutputTextBox.Invoke(new EventHandler<EventArgs>(ExporterRemoving), sender, e);
                return;
            }
            SolutionDirectoryExporter exporter = SolutionManager.Instance.SolutionExport;
            if (exporter != null)
            {
                exporter.SolutionExporting -= new EventHandler<SolutionDirectoryExporter.ExportSolutionEventArgs>(exporter_SolutionExporting);
                exporter.ProjectExporting -= new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExporting);
                exporter.ProjectExportProgress -= new EventHandler<ProjectExporterBase.ExportProjectProgressEventArgs>(exporter_ProjectExportProgress);
                exporter.ProjectExported -= new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExported);
                exporter.SolutionExported -= new EventHandler<SolutionDirectoryExporter.ExportSolutionEventArgs>(exporter_SolutionExported);
            }
        }

        #region Exporter invokers
        /// <summary>
        /// Each export handler follows the same pattern: if the call arrives off the text box's
        /// thread, it re-invokes itself there and returns, because the RichTextBox may only be
        /// updated from the thread that created it.
        /// </summary>
        private void exporter_SolutionExporting(object sender, SolutionDirectoryExporter.ExportSolutionEventArgs e)
        {
            if (OutputTextBox.InvokeRequired)
            {
                OutputTextBox.Invoke(new EventHandler<SolutionDirectoryExporter.ExportSolutionEventArgs>(exporter_SolutionExporting), sender, e);
                return;
            }
            this.AppendLine(String.Format(Properties.Resources.GuiExportingSolution, e.SolutionName, e.SolutionDirectory), false, 0);
        }

        void exporter_ProjectExporting(object sender, ProjectExporterBase.ExportProjectEventArgs e)
        {
            if (OutputTextBox.InvokeRequired)
            {
                OutputTextBox.Invoke(new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExporting), sender, e);
                return;
            }
            this.AppendLine(String.Format(Properties.Resources.GuiExportingProject, e.ProjectName, e.ProjectDirectory), false, 1);
        }

        void exporter_ProjectExportProgress(object sender, ProjectExporterBase.ExportProjectProgressEventArgs e)
        {
            if (OutputTextBox.InvokeRequired)
            {
                OutputTextBox.Invoke(new EventHandler<ProjectExporterBase.ExportProjectProgressEventArgs>(exporter_ProjectExportProgress), sender, e);
                return;
            }
            // A source file that does not exist is still logged at file level, but with the
            // not-found message and the error flag, so it shows in red.
            if (e.SourceFileExists)
                this.AppendLine(String.Format(Properties.Resources.GuiExportingFile, e.Filename), false, 2);
            else
                this.AppendLine(String.Format(Properties.Resources.MsgFileNotFound, e.Filename), true, 2);
        }

        void exporter_ProjectExported(object sender, ProjectExporterBase.ExportProjectEventArgs e)
        {
            if (OutputTextBox.InvokeRequired)
            {
                OutputTextBox.Invoke(new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_ProjectExported), sender, e);
                return;
            }
            this.AppendLine(String.Format(Properties.Resources.GuiProjectExported, e.ProjectName), false, 1);
        }

        void exporter_SolutionExported(object sender, SolutionDirectoryExporter.ExportSolutionEventArgs e)
        {
            if (OutputTextBox.InvokeRequired)
            {
                OutputTextBox.Invoke(new EventHandler<SolutionDirectoryExporter.ExportSolutionEventArgs>(exporter_SolutionExported), sender, e);
                return;
            }
            this.AppendLine(String.Format(Properties.Resources.GuiSolutionExported, e.SolutionName, e.SolutionDirectory), false, 0);
        }
        #endregion
        #endregion

        #region Property events
        /// <summary>
        /// SolutionManager raises this only after PropertyImporter has been set to a non-null
        /// value, so the importer is used without a null check.
        /// </summary>
        private void PropertyImporterAdded(object sender, EventArgs e)
        {
            ProjectDirectoryImporter importer = SolutionManager.Instance.PropertyImporter;
            importer.ProjectImporting += new EventHandler<ProjectDirectoryImporter.ImportProjectEventArgs>(importer_ProjectImporting);
            importer.ProjectImportProgress += new EventHandler<ProjectDirectoryImporter.ImportProjectProgressEventArgs>(importer_ProjectImportProgress);
            importer.ProjectImported += new EventHandler<ProjectDirectoryImporter.ImportProjectEventArgs>(importer_ProjectImported);
            importer.InvalidValue += new EventHandler<InvalidValueEventArgs>(importer_InvalidValue);
        }

        /// <summary>
        /// SolutionManager raises this before PropertyImporter is overwritten, so this reads the
        /// importer that is being detached.
        /// </summary>
        private void PropertyImporterRemoving(object sender, EventArgs e)
        {
            ProjectDirectoryImporter importer = SolutionManager.Instance.PropertyImporter;
            importer.ProjectImporting -= new EventHandler<ProjectDirectoryImporter.ImportProjectEventArgs>(importer_ProjectImporting);
            importer.ProjectImportProgress -= new EventHandler<ProjectDirectoryImporter.ImportProjectProgressEventArgs>(importer_ProjectImportProgress);
            importer.ProjectImported -= new EventHandler<ProjectDirectoryImporter.ImportProjectEventArgs>(importer_ProjectImported);
            importer.InvalidValue -= new EventHandler<InvalidValueEventArgs>(importer_InvalidValue);
        }

        #region Property invokers
        /// <summary>
        /// The import log nests project lines at level 0, file lines at 1 and invalid value errors
        /// at 2.
        /// </summary>
        private void importer_ProjectImporting(object sender, ProjectDirectoryImporter.ImportProjectEventArgs e)
        {
            this.AppendLine(String.Format(Properties.Resources.GuiImportingPropertiesFromProject, e.ProjectName), false, 0);
        }

        private void importer_ProjectImportProgress(object sender, ProjectDirectoryImporter.ImportProjectProgressEventArgs e)
        {
            if (e.FileExists)
                this.AppendLine(String.Format(Properties.Resources.GuiImportPropertiesFromFile, e.Filename), false, 1);
            else
                this.AppendLine(String.Format(Properties.Resources.MsgFileNotFound,e.Filename), true, 1);
        }

        private void importer_ProjectImported(object sender, ProjectDirectoryImporter.ImportProjectEventArgs e)
        {
            this.AppendLine(String.Format(Properties.Resources.GuiImportedPropertiesFromProject, e.ProjectName), false, 0);
        }

        /// <summary>
        /// Reports, in red, the property's name, the rejected imported value and the file it came
        /// from.
        /// </summary>
        private void importer_InvalidValue(object sender, InvalidValueEventArgs e)
        {
            this.AppendLine(String.Format(Properties.Resources.GuiPropertyImportError, e.Property.Name,
                e.ImportedValue, e.FileName), true, 2);
        }
        #endregion
        #endregion

        #region Property exporter events

        /// <summary>
        /// As with the importer, SolutionManager raises this only after a non-null PropertyExporter
        /// has been stored.
        /// </summary>
        private void PropertyExporterAdded(object sender, EventArgs e)
        {
            ProjectPropertiesExporter exporter = SolutionManager.Instance.PropertyExporter;
            exporter.ProjectExporting += new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_PropertyExporting);
            exporter.ProjectExportProgress += new EventHandler<ProjectExporterBase.ExportProjectProgressEventArgs>(exporter_PropertyExportProgress);
            exporter.ProjectExported += new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_PropertyExported);
        }

        /// <summary>
        /// SolutionManager raises this before replacing PropertyExporter, so the outgoing exporter
        /// is the one detached.
        /// </summary>
        private void PropertyExporterRemoving(object sender, EventArgs e)
        {

            ProjectPropertiesExporter exporter = SolutionManager.Instance.PropertyExporter;
            exporter.ProjectExporting -= new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_PropertyExporting);
            exporter.ProjectExportProgress -= new EventHandler<ProjectExporterBase.ExportProjectProgressEventArgs>(exporter_PropertyExportProgress);
            exporter.ProjectExported -= new EventHandler<ProjectExporterBase.ExportProjectEventArgs>(exporter_PropertyExported);
        }

        private void SolutionRemoving(object sender, EventArgs e)
        {
            // Solution is about to be removed, clear the messages.
            _outputTextBox.Clear();
        }

        #region Property exporter invokers
        private void exporter_PropertyExporting(object sender, ProjectExporterBase.ExportProjectEventArgs e)
        {
            this.AppendLine(String.Format(Properties.Resources.GuiExportingPropertiesFromProject, e.ProjectName), false, 0);
        }

        /// <summary>
        /// A missing file is reported in red at the same level as a found file.
        /// </summary>
        private void exporter_PropertyExportProgress(object sender, ProjectExporterBase.ExportProjectProgressEventArgs e)
        {
            if (e.SourceFileExists)
                this.AppendLine(String.Format(Properties.Resources.GuiExportPropertiesFromFile, e.Filename), false, 1);
            else
                this.AppendLine(String.Format(Properties.Resources.MsgFileNotFound, e.Filename), true, 1);
        }

        private void exporter_PropertyExported(object sender, ProjectExporterBase.ExportProjectEventArgs e)
        {
            this.AppendLine(String.Format(Properties.Resources.GuiExportedPropertiesFromProject, e.ProjectName), false, 0);
        }


        #endregion
        #endregion

        #region General output methods

        /// <summary>
        /// Starts a new line and indents it by indentLevel + 1 groups of three spaces, so level 0
        /// gives 3 spaces and level 2 gives 9, while a negative level gives none. It then appends
        /// the text, selects only that text to colour it red for errors or black otherwise, and
        /// puts an empty selection at the end. Finally it scrolls the caret into view so the newest
        /// line stays visible.
        /// </summary>
        private void AppendLine(string line, bool error, int indentLevel)
        {
            this.OutputTextBox.Focus();
            // Add a new line
            this.OutputTextBox.AppendText("\n");
            // The loop runs while the level is zero or more, so it always adds one more group than
            // the level number.
            while (indentLevel >= 0)
            {
                this.OutputTextBox.AppendText("   ");
                indentLevel--;
            }
            // Set the text at the end of the text
            this.OutputTextBox.SelectionStart = this.OutputTextBox.Text.Length;
            // Append the text
            this.OutputTextBox.AppendText(line);

            // Set the text color
            this.OutputTextBox.SelectionStart = this.OutputTextBox.Text.Length - line.Length;
            // The selection covers only the appended text, computed back from the end as
            // Text.Length - line.Length. This relies on Text.Length matching the positions AppendText
            // produced.
            this.OutputTextBox.SelectionLength = line.Length;
            if (error)
                this.OutputTextBox.SelectionColor = System.Drawing.Color.Red;
            else
                this.OutputTextBox.SelectionColor = System.Drawing.Color.Black;

            // Unselect the text
            this.OutputTextBox.SelectionStart = this.OutputTextBox.Text.Length;
            // With the selection collapsed at the end, no text stays highlighted, and the caret
            // sits where SizeChanged and the next ScrollToCaret expect it.
            this.OutputTextBox.SelectionLength = 0;

            this.OutputTextBox.ScrollToCaret();
            this.OutputTextBox.Invalidate();

            
        }

        private void SizeChanged(object sender, EventArgs e)
        {
            this.OutputTextBox.ScrollToCaret();
            this.OutputTextBox.Invalidate();
        }



        /// <summary>
        /// Only the text is removed; every event subscription stays in place, so later runs keep
        /// logging.
        /// </summary>
        private void clearAllMenuItem_Click(object sender, EventArgs e)
        {
            this.OutputTextBox.Clear();
        }

        #endregion
    }
}
