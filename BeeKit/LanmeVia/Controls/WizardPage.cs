using System.Windows.Forms;

namespace LanmeVia.Controls
{
    #region WizardPage

    /// <summary>
    /// One page of a Wizard. A Standard page is shown under a header with its title and
    /// description; the other styles fill the wizard without a header.
    /// </summary>
    public class WizardPage : Panel
    {
        private WizardPageStyle _style = WizardPageStyle.Standard;
        private string _title = "";
        private string _description = "";

        public WizardPageStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
    #endregion
}
