using System.Windows.Forms;
using Galmevan.BeeKit.Business;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Edits the name and description of a project. OK writes them back, which marks the
    /// solution dirty when they changed.
    /// </summary>
    public class ProjectPropertiesDialog : NewEmptyProjectDialog
    {
        private readonly BeeBuilderProject _project;

        public ProjectPropertiesDialog(BeeBuilderProject project)
        {
            _project = project;
            this.Text = "Project Properties";
            nameAndDescription.NameText = project.Name;
            nameAndDescription.DescriptionText = project.Description;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                _project.Name = ProjectName;
                _project.Description = ProjectDescription;
            }
            base.OnFormClosing(e);
        }
    }
}
