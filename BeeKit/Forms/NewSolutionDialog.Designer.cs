  namespace Galmevan.BeeKit.Windows.Forms
  {
      partial class NewSolutionDialog
      {
          private System.ComponentModel.IContainer components = null;

          protected override void Dispose(bool disposing)
          {
              if (disposing && (components != null))
              {
                  components.Dispose();
              }
              base.Dispose(disposing);
          }

          #region Windows Form Designer generated code

          private void InitializeComponent()
          {
              this.codeBaseVersion = new Galmevan.BeeKit.Windows.Forms.UserControls.CodeBaseVersion();
              this.fileLocation = new Galmevan.BeeKit.Windows.Forms.UserControls.FileLocation();
              this.nameAndDescription = new Galmevan.BeeKit.Windows.Forms.UserControls.NameAndDescription();
              this.SuspendLayout();
              // 
              // buttonCancel
              // 
              this.buttonCancel.Location = new System.Drawing.Point(335, 227);
              this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
              this.buttonCancel.TabIndex = 4;
              // 
              // buttonOk
              // 
              this.buttonOk.Location = new System.Drawing.Point(242, 227);
              this.buttonOk.Margin = new System.Windows.Forms.Padding(2);
              this.buttonOk.TabIndex = 3;
              // 
              // codeBaseVersion
              // 
              this.codeBaseVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                          | System.Windows.Forms.AnchorStyles.Right)));
              this.codeBaseVersion.Location = new System.Drawing.Point(10, 5);
              this.codeBaseVersion.Margin = new System.Windows.Forms.Padding(4);
              this.codeBaseVersion.Name = "codeBaseVersion";
              this.codeBaseVersion.Size = new System.Drawing.Size(400, 24);
              this.codeBaseVersion.TabIndex = 0;
              // 
              // fileLocation
              // 
              this.fileLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                          | System.Windows.Forms.AnchorStyles.Right)));
              this.fileLocation.Location = new System.Drawing.Point(10, 185);
              this.fileLocation.LocationString = "";
              this.fileLocation.Margin = new System.Windows.Forms.Padding(4);
              this.fileLocation.Name = "fileLocation";
              this.fileLocation.Size = new System.Drawing.Size(400, 24);
              this.fileLocation.TabIndex = 2;
              // 
              // nameAndDescription
              // 
              this.nameAndDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                          | System.Windows.Forms.AnchorStyles.Left)
                          | System.Windows.Forms.AnchorStyles.Right)));
              this.nameAndDescription.DescriptionText = "";
              this.nameAndDescription.Location = new System.Drawing.Point(10, 35);
              this.nameAndDescription.Margin = new System.Windows.Forms.Padding(4);
              this.nameAndDescription.Name = "nameAndDescription";
              this.nameAndDescription.NameText = "";
              this.nameAndDescription.Size = new System.Drawing.Size(400, 142);
              this.nameAndDescription.TabIndex = 1;
              // 
              // NewSolutionDialog
              // 
              this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
              this.ClientSize = new System.Drawing.Size(416, 261);
              this.Controls.Add(this.codeBaseVersion);
              this.Controls.Add(this.nameAndDescription);
              this.Controls.Add(this.fileLocation);
              this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
              this.Margin = new System.Windows.Forms.Padding(4);
              this.MinimumSize = new System.Drawing.Size(227, 250);
              this.Name = "NewSolutionDialog";
              this.Text = "New Solution";
              this.Controls.SetChildIndex(this.fileLocation, 0);
              this.Controls.SetChildIndex(this.buttonCancel, 0);
              this.Controls.SetChildIndex(this.nameAndDescription, 0);
              this.Controls.SetChildIndex(this.buttonOk, 0);
              this.Controls.SetChildIndex(this.codeBaseVersion, 0);
              this.ResumeLayout(false);
          }

          #endregion

          private Galmevan.BeeKit.Windows.Forms.UserControls.CodeBaseVersion codeBaseVersion;
          private Galmevan.BeeKit.Windows.Forms.UserControls.FileLocation fileLocation;
          private Galmevan.BeeKit.Windows.Forms.UserControls.NameAndDescription nameAndDescription;
      }
  }
