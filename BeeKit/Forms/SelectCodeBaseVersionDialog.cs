/*
 * Lists every code base version from the pool manager's singleton in an element selector and keeps
 * the matching pool entry in each item's Tag. The OK button is enabled only while an item is
 * selected. After the dialog closes, callers read SelectedCodeBaseInfo to get that entry back, or
 * null when nothing is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.Windows.Forms.UserControls;

namespace Galmevan.BeeKit.Windows.Forms
{
    public class SelectCodeBaseVersionDialog : DialogBase
    {
        private IContainer components = null;
        private ElementSelector componentSelector;

        public SelectCodeBaseVersionDialog()
        {
            InitializeComponent();

            this.FillCodeBaseVersions();
            // OK starts disabled because filling selects nothing; the handler below turns it on
            // once SelectedItem is non-null.
            buttonOk.Enabled = false;
            this.componentSelector.SelectedIndexChanged += new EventHandler<EventArgs>(ComponentSelector_SelectedIndexChanged);
        }

        private void FillCodeBaseVersions()
        {
            // Clearing first keeps entries from being duplicated if the list is filled again.
            this.componentSelector.Clear();
            ElementSelectorItem item;
            foreach (CodeBasePoolManager.CodeBaseInfo entry in Galmevan.BeeKit.CodeBaseAdaptation.CodeBasePoolManager.Instance.CodeBasePool)
            {
                item = new ElementSelectorItem(entry.Version.VersionString, entry.Description);
                // SelectedCodeBaseInfo depends on every Tag holding a CodeBaseInfo, because it
                // casts the Tag without checking.
                item.Tag = entry;
                this.componentSelector.AddItem(item);
            }
        }

        /// <summary>
        /// Disables OK when the selection becomes null and enables it for any other selection.
        /// </summary>
        private void ComponentSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.componentSelector.SelectedItem == null)
            {
                buttonOk.Enabled = false;
                return;
            }
            buttonOk.Enabled = true;
        }

        public CodeBasePoolManager.CodeBaseInfo SelectedCodeBaseInfo
        {
            get
            {
                if (this.componentSelector.SelectedItem == null) return null;
                return (CodeBasePoolManager.CodeBaseInfo)this.componentSelector.SelectedItem.Tag;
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
            this.componentSelector = new Galmevan.BeeKit.Windows.Forms.UserControls.ElementSelector();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(364, 203);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonCancel.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(276, 203);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOk.TabIndex = 1;
            // 
            // componentSelector
            // 
            this.componentSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.componentSelector.Location = new System.Drawing.Point(10, 5);
            this.componentSelector.Margin = new System.Windows.Forms.Padding(4);
            this.componentSelector.Name = "componentSelector";
            this.componentSelector.Size = new System.Drawing.Size(427, 192);
            this.componentSelector.TabIndex = 0;
            // 
            // SelectCodeBaseVersionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(450, 237);
            this.Controls.Add(this.componentSelector);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(226, 250);
            this.Name = "SelectCodeBaseVersionDialog";
            this.Text = "Select Code Base Version";
            this.Controls.SetChildIndex(this.buttonCancel, 0);
            this.Controls.SetChildIndex(this.buttonOk, 0);
            this.Controls.SetChildIndex(this.componentSelector, 0);
            this.ResumeLayout(false);
        }
    }
}
