using System.Windows.Forms;
using System.Xml;
using Galmevan.BeeKit.Business;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Edits the name and description of a solution. OK writes them back, which marks the
    /// solution dirty when they changed.
    /// </summary>
    public class SolutionPropertyDialog : NewEmptyProjectDialog
    {
        private readonly BeeBuilderSolution _solution;

        public SolutionPropertyDialog(BeeBuilderSolution solution)
        {
            _solution = solution;
            this.Text = "Solution Properties";
            nameAndDescription.NameText = solution.Name;
            nameAndDescription.DescriptionText = solution.Description;
        }

        /// <summary>
        /// The description is stored as XML content: text the solution refuses keeps the dialog
        /// open with the error shown.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                try
                {
                    _solution.Name = ProjectName;
                    _solution.Description = ProjectDescription;
                }
                catch (XmlException ex)
                {
                    UserMessage.Error(ex.Message);
                    e.Cancel = true;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
