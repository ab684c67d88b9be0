/*
 * Shows one validation error read-only in a resizable window: four labelled text boxes stretch
 * with its width, the help box also grows with its height, and the base dialog's Cancel button is
 * hidden.
 */
using System.Windows.Forms;
using Galmevan.BeeKit.Validation;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Shows one validation error of the error list in full: the error, where it comes from, its
    /// description and the help text.
    /// </summary>
    internal class ErrorListDialog : DialogBase
    {
        private Label labelError;
        private Label labelOrigin;
        private Label labelDescription;
        private Label labelHelp;
        private TextBox textBoxError;
        private TextBox textBoxOrigin;
        private TextBox textBoxDescription;
        private TextBox textBoxHelp;

        public ErrorListDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call after construction; each call replaces all four texts with the fields of the given
        /// error.
        /// </summary>
        public void display(ValidationErrorBaseType error)
        {
            textBoxError.Text = error.Error;
            textBoxOrigin.Text = error.Origin;
            textBoxDescription.Text = error.ErrorDescription;
            textBoxHelp.Text = error.HelpPrioritized;
        }

        private void InitializeComponent()
        {
            this.labelError = new System.Windows.Forms.Label();
            this.labelOrigin = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelHelp = new System.Windows.Forms.Label();
            this.textBoxError = new System.Windows.Forms.TextBox();
            this.textBoxOrigin = new System.Windows.Forms.TextBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.textBoxHelp = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Visible = false;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(397, 301);
            // 
            // labelError
            // 
            this.labelError.AutoSize = true;
            this.labelError.Location = new System.Drawing.Point(12, 15);
            this.labelError.Name = "labelError";
            this.labelError.Text = "Error:";
            // 
            // textBoxError
            // 
            this.textBoxError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxError.Location = new System.Drawing.Point(90, 12);
            this.textBoxError.Name = "textBoxError";
            this.textBoxError.ReadOnly = true;
            this.textBoxError.Size = new System.Drawing.Size(382, 20);
            this.textBoxError.TabIndex = 2;
            // 
            // labelOrigin
            // 
            this.labelOrigin.AutoSize = true;
            this.labelOrigin.Location = new System.Drawing.Point(12, 41);
            this.labelOrigin.Name = "labelOrigin";
            this.labelOrigin.Text = "Origin:";
            // 
            // textBoxOrigin
            // 
            this.textBoxOrigin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOrigin.Location = new System.Drawing.Point(90, 38);
            this.textBoxOrigin.Name = "textBoxOrigin";
            this.textBoxOrigin.ReadOnly = true;
            this.textBoxOrigin.Size = new System.Drawing.Size(382, 20);
            this.textBoxOrigin.TabIndex = 3;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 67);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Description:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDescription.Location = new System.Drawing.Point(90, 64);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.Size = new System.Drawing.Size(382, 100);
            this.textBoxDescription.TabIndex = 4;
            // 
            // labelHelp
            // 
            this.labelHelp.AutoSize = true;
            this.labelHelp.Location = new System.Drawing.Point(12, 173);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.Text = "Help:";
            // 
            // textBoxHelp
            // 
            this.textBoxHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxHelp.Location = new System.Drawing.Point(90, 170);
            this.textBoxHelp.Multiline = true;
            this.textBoxHelp.Name = "textBoxHelp";
            this.textBoxHelp.ReadOnly = true;
            this.textBoxHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxHelp.Size = new System.Drawing.Size(382, 120);
            this.textBoxHelp.TabIndex = 5;
            // 
            // ErrorListDialog
            // 
            this.ClientSize = new System.Drawing.Size(484, 336);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.textBoxError);
            this.Controls.Add(this.labelOrigin);
            this.Controls.Add(this.textBoxOrigin);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelHelp);
            this.Controls.Add(this.textBoxHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "ErrorListDialog";
            this.Text = "Validation Error";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
