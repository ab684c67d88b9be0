/*
 * A path picker in which the text box is the only store of the location. The browse button opens
 * either a file dialog filtered to solution files or a folder dialog, depending on SelectFile, and
 * seeds it with the current text. A chosen path is written back into the text box. Only file mode
 * then raises SolutionFileSelected, and it does so after the text is updated. Typing in the box
 * raises no event.
 */
using System;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;

namespace Galmevan.BeeKit.Windows.Forms.UserControls
{
    /// <summary>
    /// A labelled path box with a "..." button that browses for a folder, or for a solution file
    /// when SelectFile is set. Picking a file raises SolutionFileSelected.
    /// </summary>
    public class FileLocation : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelLocation;
        private TextBox textBoxLocation;
        private Button buttonBrowse;
        private bool _selectFile;

        public event EventHandler<EventArgs> SolutionFileSelected;

        public FileLocation()
        {
            InitializeComponent();
            // Hooked up after InitializeComponent, which is where the button is created.
            buttonBrowse.Click += new EventHandler(ButtonBrowse_Click);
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
            this.labelLocation = new System.Windows.Forms.Label();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(0, 5);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(51, 13);
            this.labelLocation.TabIndex = 0;
            this.labelLocation.Text = "Location:";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLocation.Location = new System.Drawing.Point(78, 2);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(284, 20);
            this.textBoxLocation.TabIndex = 1;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.Location = new System.Drawing.Point(368, 0);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(32, 24);
            this.buttonBrowse.TabIndex = 2;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            // 
            // FileLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelLocation);
            this.Controls.Add(this.textBoxLocation);
            this.Controls.Add(this.buttonBrowse);
            this.Name = "FileLocation";
            this.Size = new System.Drawing.Size(400, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Cancelling the browse dialog keeps the current location.
        /// </summary>
        private void ButtonBrowse_Click(object sender, EventArgs e)
        {
            if (SelectFile)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                // Seeding the dialog with the current text lets it open on the file chosen before.
                dialog.FileName = LocationString;
                // The filter resource is used as a format string with the solution file extension
                // as its argument, so both texts are changed in resources rather than here.
                dialog.Filter = String.Format(Resources.GuiSolutionFileBrowseFilter, Resources.GuiSolutionFileExtension);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The text is set before the event is raised, so a subscriber reading
                    // LocationString sees the newly chosen file.
                    LocationString = dialog.FileName;
                    OnSolutionFileSelected();
                }
            }
            else
            {
                // Folder mode raises no event; callers read LocationString when they need the
                // folder.
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.SelectedPath = LocationString;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    LocationString = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Being protected virtual, a derived control can override this to react to the selection
        /// or to keep the event from being raised.
        /// </summary>
        protected virtual void OnSolutionFileSelected()
        {
            EventHandler<EventArgs> handler = SolutionFileSelected;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the folder, or the file when SelectFile is set.
        /// </summary>
        public string LocationString
        {
            // Whatever the user typed counts as much as what a dialog returned; nothing here
            // checks that the path exists.
            get { return textBoxLocation.Text; }
            set { textBoxLocation.Text = value; }
        }

        /// <summary>
        /// Gets or sets the text of the label in front of the path.
        /// </summary>
        public string LabelText
        {
            get { return labelLocation.Text; }
            set { labelLocation.Text = value; }
        }

        /// <summary>
        /// Gets or sets whether the button browses for a solution file instead of a folder.
        /// </summary>
        public bool SelectFile
        {
            // The flag is read on each click, so a change takes effect at the next browse.
            get { return _selectFile; }
            set { _selectFile = value; }
        }
    }
}
