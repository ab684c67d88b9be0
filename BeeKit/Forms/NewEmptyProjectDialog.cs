/*
 * Collects a name and description for a new empty project in a dialog whose OK and Cancel buttons
 * come from DialogBase. The constructor builds the layout, disables OK and subscribes to the name
 * field's change event, so OK is clickable only while the name is non-empty. Callers then read
 * ProjectName and ProjectDescription, which pass the text through from the nameAndDescription
 * control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.UserControls;


namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// This is the new empty project dialog
    /// </summary>
    public class NewEmptyProjectDialog : DialogBase
    {
        #region Variables

        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        protected NameAndDescription nameAndDescription;

        #endregion

        #region Destruction

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed, otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameAndDescription = new NameAndDescription ();
            this.SuspendLayout ();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point (426, 313);
            this.buttonCancel.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point (318, 313);
            this.buttonOk.TabIndex = 1;
            // 
            // nameAndDescription
            // 
            this.nameAndDescription.Anchor = ( (AnchorStyles) ( ( ( ( AnchorStyles.Top | AnchorStyles.Bottom )
                        | AnchorStyles.Left )
                        | AnchorStyles.Right ) ) );
            this.nameAndDescription.DescriptionText = "";
            this.nameAndDescription.Location = new System.Drawing.Point (13, 6);
            this.nameAndDescription.Margin = new Padding (5);
            this.nameAndDescription.Name = "nameAndDescription";
            this.nameAndDescription.NameText = "";
            this.nameAndDescription.Size = new System.Drawing.Size (520, 298);
            this.nameAndDescription.TabIndex = 0;
            //
            // NewEmptyProjectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (8F, 16F);
            this.ClientSize = new System.Drawing.Size (539, 354);
            this.Controls.Add (this.nameAndDescription);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Margin = new Padding (5);
            this.MinimumSize = new System.Drawing.Size (300, 300);
            this.Name = "NewEmptyProjectDialog";
            this.Text = "New Empty Project";
            this.Controls.SetChildIndex (this.buttonCancel, 0);
            this.Controls.SetChildIndex (this.buttonOk, 0);
            this.Controls.SetChildIndex (this.nameAndDescription, 0);
            this.ResumeLayout (false);
        }

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public NewEmptyProjectDialog()
        {
             //            
             // Required designer constructor
             //            
            InitializeComponent();            
            
             // disable ok button
            buttonOk.Enabled = false;            
                       
            // Subscribed after InitializeComponent has created the control; each name edit
            // re-checks whether OK may be enabled.
            nameAndDescription.NameTextChanged += new EventHandler<EventArgs>(NameAndDescription_NameTextChanged);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only null or empty text disables OK, so a name made only of spaces still enables it.
        /// </summary>
        private void NameAndDescription_NameTextChanged(object sender, EventArgs e)
        {
            // enable the OK button if we have something in the name
            if (String.IsNullOrEmpty(nameAndDescription.NameText))
                buttonOk.Enabled = false;
            else
                buttonOk.Enabled = true;
        }

        #endregion

        #region Properties

        public string ProjectName
        {
            get
            {
                // Read from the control on each access rather than stored when OK is pressed.
                return nameAndDescription.NameText;
            }
        }

        public string ProjectDescription
        {
            get
            {
                return nameAndDescription.DescriptionText;
            }
        }
        #endregion
    }
}
