/*
 * Stacks a name box above a multi-line description box. Only the name box is watched: each change
 * of its text, whether typed or set through NameText, is forwarded as NameTextChanged with this
 * control as sender. The description raises nothing and is only read or written through
 * DescriptionText.
 */
using System;
using System.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Forms.UserControls
{
    /// <summary>
    /// A name box above a multi-line description box. Every change of the name raises
    /// NameTextChanged.
    /// </summary>
    public class NameAndDescription : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelDescription;
        private TextBox textBoxDescription;

        public event EventHandler<EventArgs> NameTextChanged;

        public NameAndDescription()
        {
            InitializeComponent();
            textBoxName.TextChanged += new EventHandler(TextBoxName_TextChanged);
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
        /// Controls are added in reverse of their screen order because docking works from the end
        /// of the Controls collection. The name label, added last, takes the top first, and the
        /// Fill description box, added first, gets the space that remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(400, 17);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "&Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.TabIndex = 1;
            // 
            // labelDescription
            // 
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.labelDescription.Size = new System.Drawing.Size(400, 23);
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Text = "&Description:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxDescription.TabIndex = 3;
            // 
            // NameAndDescription
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Name = "NameAndDescription";
            this.Size = new System.Drawing.Size(400, 142);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void TextBoxName_TextChanged(object sender, EventArgs e)
        {
            EventHandler<EventArgs> handler = NameTextChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public string NameText
        {
            get { return textBoxName.Text; }
            // Setting this from code also raises NameTextChanged, since the box fires TextChanged
            // for programmatic changes too.
            set { textBoxName.Text = value; }
        }

        public string DescriptionText
        {
            get { return textBoxDescription.Text; }
            set { textBoxDescription.Text = value; }
        }
    }
}
