/*
 * A checked list in which each row shows a project name and keeps the project itself in Tag.
 * Callers walk Items, test Checked and cast Tag back to collect the chosen projects. The control
 * raises no events of its own, so its state is read only when needed.
 */
using System.Windows.Forms;
using Galmevan.BeeKit.Business;

namespace Galmevan.BeeKit.Windows.Forms.UserControls
{
    /// <summary>
    /// A check box list of projects. Each item shows the project name and holds the project in Tag.
    /// </summary>
    public class SelectProjects : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ListView listViewProjects;
        private ColumnHeader columnHeaderProject;

        public SelectProjects()
        {
            InitializeComponent();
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
            this.listViewProjects = new System.Windows.Forms.ListView();
            this.columnHeaderProject = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewProjects
            // 
            this.listViewProjects.CheckBoxes = true;
            this.listViewProjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProject});
            this.listViewProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewProjects.FullRowSelect = true;
            this.listViewProjects.Name = "listViewProjects";
            this.listViewProjects.TabIndex = 0;
            this.listViewProjects.UseCompatibleStateImageBehavior = false;
            this.listViewProjects.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderProject
            // 
            this.columnHeaderProject.Text = "Project";
            this.columnHeaderProject.Width = 380;
            // 
            // SelectProjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewProjects);
            this.Name = "SelectProjects";
            this.Size = new System.Drawing.Size(400, 200);
            this.ResumeLayout(false);
        }

        public void AddItem(BeeBuilderProject project, bool check)
        {
            // Only the name is copied into the row, so a later rename of the project does not
            // change the text shown.
            ListViewItem item = new ListViewItem(project.Name);
            item.Checked = check;
            item.Tag = project;
            listViewProjects.Items.Add(item);
        }

        /// <summary>
        /// Gets the items, one per project added.
        /// </summary>
        public ListView.ListViewItemCollection Items
        {
            // This is the inner list's live collection, so checking or unchecking rows shows up
            // here at once without any copying.
            get { return listViewProjects.Items; }
        }
    }
}
