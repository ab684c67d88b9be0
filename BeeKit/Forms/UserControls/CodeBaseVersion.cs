/*
 * Shows the version of the code base chosen from the pool, starting on the highest version found,
 * and lets the user pick another through SelectCodeBaseVersionDialog. Every change of CodeBaseInfo
 * refreshes the label and raises CodeBaseVersionChanged.
 */
using System;
using Galmevan.BeeKit.Business;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Windows.Forms.UserControls
{
    public class CodeBaseVersion : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label labelCodeBaseVersion;
        private Button buttonCodeBaseVersion;
        /// <summary>
        /// Backing delegate for CodeBaseVersionChanged, combined and removed by hand in the event
        /// accessors.
        /// </summary>
        private EventHandler<EventArgs> _codeBaseVersionChanged;
        CodeBasePoolManager.CodeBaseInfo _codeBaseInfo;
        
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
            this.label1 = new System.Windows.Forms.Label();
            this.labelCodeBaseVersion = new System.Windows.Forms.Label();
            this.buttonCodeBaseVersion = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Code Base Version:";
            // 
            // labelCodeBaseVersion
            // 
            this.labelCodeBaseVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCodeBaseVersion.AutoSize = true;
            this.labelCodeBaseVersion.Location = new System.Drawing.Point(133, 6);
            this.labelCodeBaseVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelCodeBaseVersion.Name = "labelCodeBaseVersion";
            this.labelCodeBaseVersion.Size = new System.Drawing.Size(51, 17);
            this.labelCodeBaseVersion.TabIndex = 1;
            this.labelCodeBaseVersion.Text = "v 1.0.1";
            // 
            // buttonCodeBaseVersion
            // 
            this.buttonCodeBaseVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCodeBaseVersion.Location = new System.Drawing.Point(366, 0);
            this.buttonCodeBaseVersion.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCodeBaseVersion.Name = "buttonCodeBaseVersion";
            this.buttonCodeBaseVersion.Size = new System.Drawing.Size(32, 30);
            this.buttonCodeBaseVersion.TabIndex = 2;
            this.buttonCodeBaseVersion.Text = "...";
            this.buttonCodeBaseVersion.UseVisualStyleBackColor = true;
            // 
            // CodeBaseVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelCodeBaseVersion);
            this.Controls.Add(this.buttonCodeBaseVersion);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "CodeBaseVersion";
            this.Size = new System.Drawing.Size(398, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public event EventHandler<EventArgs> CodeBaseVersionChanged
        {
          // Synchronized locks the control instance, so concurrent adds and removes cannot lose a
          // handler.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add {
             _codeBaseVersionChanged = (EventHandler<EventArgs>)Delegate.Combine(_codeBaseVersionChanged, value);
          }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove {
             _codeBaseVersionChanged = (EventHandler<EventArgs>)Delegate.Remove(_codeBaseVersionChanged, value);
          }
        }
        public CodeBaseVersion()
        {
            InitializeComponent();
            buttonCodeBaseVersion.Click += new EventHandler(ButtonCodeBaseVersion_Click);
            
            // Keeps the highest version: with pool versions 1.0, 1.2 and 1.1, the setter runs for
            // 1.0 and then 1.2 and skips 1.1; an empty pool leaves CodeBaseInfo null and the label
            // empty.
            foreach (CodeBasePoolManager.CodeBaseInfo ci in CodeBasePoolManager.Instance.CodeBasePool)
            {
                if (CodeBaseInfo == null || CodeBaseInfo.Version.CompareTo(ci.Version) < 0)
                {
                    CodeBaseInfo = ci;
                }
            }
            UpdateLabel();
        }

        private void ButtonCodeBaseVersion_Click(object sender, EventArgs e)
        {         
            SelectCodeBaseVersionDialog dialog = new SelectCodeBaseVersionDialog();
            DialogResult result = dialog.ShowDialog();
            
            // Cancelling keeps the current choice, and picking the same info again raises no
            // change, since the setter compares first.
            if (result == DialogResult.OK)
            {
                CodeBaseInfo = dialog.SelectedCodeBaseInfo;
            }
            // The dialog is disposed by hand because ShowDialog does not dispose a form when it
            // closes.
            dialog.Dispose();
        }

        protected virtual void OnCodeBaseVersionChanged() 
        {
            UpdateLabel();
            if (_codeBaseVersionChanged != null) {
                _codeBaseVersionChanged(this, EventArgs.Empty);
            }
        }

        private void UpdateLabel()
        {
            if (CodeBaseInfo != null)
            {
                labelCodeBaseVersion.Text = CodeBaseInfo.Version.VersionString;
            }
            else
            {
                labelCodeBaseVersion.Text = "";
            }
        }

        internal CodeBasePoolManager.CodeBaseInfo CodeBaseInfo
        {
            get { return _codeBaseInfo; }
            set 
            {
                // Setting the value already held does nothing, so the label update and the event
                // run only on a real change.
                if (_codeBaseInfo != value)
                {
                    _codeBaseInfo = value;
                    UpdateLabel();
                    OnCodeBaseVersionChanged();
                }
            }
        }
    }
}
