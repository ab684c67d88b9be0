using System.Windows.Forms;
using Galmevan.Utilities.Reflection;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Shows the product name, version, copyright and company read from the assembly attributes.
    /// </summary>
    internal class AboutBox : DialogBase
    {
        private Label labelProduct;
        private Label labelVersion;
        private Label labelCopyright;
        private Label labelCompany;

        public AboutBox()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which creates the labels; before that call they are
            // null.
            this.Text = "About " + AssemblyAttributeAccessor.AssemblyProduct;
            labelProduct.Text = AssemblyAttributeAccessor.AssemblyProduct;
            labelVersion.Text = "Version " + AssemblyAttributeAccessor.AssemblyVersion;
            labelCopyright.Text = AssemblyAttributeAccessor.AssemblyCopyright;
            labelCompany.Text = AssemblyAttributeAccessor.AssemblyCompany;
        }

        private void InitializeComponent()
        {
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelCompany = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Visible = false;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(205, 128);
            // 
            // labelProduct
            // 
            this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProduct.Location = new System.Drawing.Point(12, 12);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(268, 24);
            this.labelProduct.TabIndex = 2;
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(12, 44);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(268, 17);
            this.labelVersion.TabIndex = 3;
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(12, 68);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(268, 17);
            this.labelCopyright.TabIndex = 4;
            // 
            // labelCompany
            // 
            this.labelCompany.Location = new System.Drawing.Point(12, 92);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(268, 17);
            this.labelCompany.TabIndex = 5;
            // 
            // AboutBox
            // 
            this.ClientSize = new System.Drawing.Size(292, 163);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelCompany);
            this.Name = "AboutBox";
            this.ResumeLayout(false);
        }
    }
}
