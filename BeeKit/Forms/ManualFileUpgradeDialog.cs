/*
 * Shows one fixed message with only an OK button: the base dialog's Cancel is hidden and OK is
 * moved under the text.
 */
namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Points the user to the upgrade of an exported solution's files. Nothing opens it yet.
    /// </summary>
    internal class ManualFileUpgradeDialog : DialogBase
    {
        private System.Windows.Forms.Label labelText;

        public ManualFileUpgradeDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Visible = false;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(205, 88);
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(12, 12);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(268, 64);
            this.labelText.Text = "The exported files of a solution are upgraded with Solution > Upgrade Codebase; open the solution and choose it there.";
            // 
            // ManualFileUpgradeDialog
            // 
            this.ClientSize = new System.Drawing.Size(292, 123);
            this.Controls.Add(this.labelText);
            this.Name = "ManualFileUpgradeDialog";
            this.Text = "Manual File Upgrade";
            this.ResumeLayout(false);
        }
    }
}
