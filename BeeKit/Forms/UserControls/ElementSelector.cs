/*
 * Wraps a details-view ListView that has a name column and a description column. AddItem turns
 * each ElementSelectorItem into a row and keeps the item in the row's Tag. SelectedItem reads that
 * Tag back, so callers get their own objects rather than list rows. Selection changes in the list
 * are forwarded as this control's SelectedIndexChanged, with the control itself as sender.
 */
using System;
using System.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Forms.UserControls
{
    /// <summary>
    /// A single-selection list of <see cref="ElementSelectorItem"/>s showing name and description.
    /// </summary>
    public class ElementSelector : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ListView listViewItems;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderDescription;

        public event EventHandler<EventArgs> SelectedIndexChanged;

        public ElementSelector()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent because listViewItems does not exist before
            // that call.
            listViewItems.SelectedIndexChanged += new EventHandler(ListViewItems_SelectedIndexChanged);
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
            this.listViewItems = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewItems
            // 
            this.listViewItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderDescription});
            this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewItems.FullRowSelect = true;
            this.listViewItems.HideSelection = false;
            this.listViewItems.MultiSelect = false;
            this.listViewItems.Name = "listViewItems";
            this.listViewItems.TabIndex = 0;
            this.listViewItems.UseCompatibleStateImageBehavior = false;
            this.listViewItems.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 100;
            // 
            // columnHeaderDescription
            // 
            this.columnHeaderDescription.Text = "Description";
            this.columnHeaderDescription.Width = 300;
            // 
            // ElementSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewItems);
            this.Name = "ElementSelector";
            this.Size = new System.Drawing.Size(400, 190);
            this.ResumeLayout(false);
        }

        private void ListViewItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler<EventArgs> handler = SelectedIndexChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void Clear()
        {
            listViewItems.Items.Clear();
        }

        public void AddItem(ElementSelectorItem item)
        {
            // The first string fills the Name column and the second becomes the Description
            // subitem, matching the column order set in InitializeComponent.
            ListViewItem listItem = new ListViewItem(new string[] { item.Name, item.Description });
            listItem.Tag = item;
            listViewItems.Items.Add(listItem);
        }

        /// <summary>
        /// Gets the selected item, or null when nothing is selected.
        /// </summary>
        public ElementSelectorItem SelectedItem
        {
            get
            {
                if (listViewItems.SelectedItems.Count == 0)
                {
                    return null;
                }
                // Index 0 is the only possible selection since MultiSelect is off. The cast holds
                // because the list is private and AddItem is the only place rows are added.
                return (ElementSelectorItem)listViewItems.SelectedItems[0].Tag;
            }
        }
    }
}
