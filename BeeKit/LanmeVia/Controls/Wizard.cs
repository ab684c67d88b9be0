/*
 * Pages are shown by setting SelectedIndex, which hides every page in the page panel, adds the
 * chosen one on first display, and sets the header and buttons from it. Back only lowers the
 * index; Next first asks NextClick handlers, then either raises the index or, on the last page,
 * gives the hosting form DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanmeVia.Controls
{
    #region Wizard

    /// <summary>
    /// Shows one page of <see cref="Pages"/> at a time with Back, Next and Cancel buttons. Next
    /// raises NextClick, which may refuse the step; on the last page the button reads Finish and
    /// closes the form with DialogResult.OK. Cancel closes it with DialogResult.Cancel.
    /// </summary>
    public class Wizard : UserControl
    {
        private readonly WizardPagesCollection _pages;
        /// <summary>
        /// Stays -1 until a caller sets SelectedIndex, so a new wizard shows no page.
        /// </summary>
        private int _selectedIndex = -1;
        private Panel panelHeader;
        private Label labelTitle;
        private Label labelDescription;
        private Panel panelPages;
        private Panel panelButtons;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonCancel;

        /// <summary>
        /// Raised when Next or Finish is pressed, before the step; setting Cancel keeps the page.
        /// </summary>
        public event CancelEventHandler NextClick;

        public Wizard()
        {
            InitializeComponent();
            _pages = new WizardPagesCollection(this);
            buttonBack.Click += new EventHandler(ButtonBack_Click);
            buttonNext.Click += new EventHandler(ButtonNext_Click);
        }

        /// <summary>
        /// Docking runs from the last control added to the first, so the button panel takes the
        /// bottom and the header the top before the page panel fills the middle.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.panelPages = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelHeader.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.SystemColors.Window;
            this.panelHeader.Controls.Add(this.labelDescription);
            this.panelHeader.Controls.Add(this.labelTitle);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(500, 58);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(12, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(476, 18);
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(24, 28);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(464, 28);
            this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // panelPages
            // 
            this.panelPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPages.Name = "panelPages";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonBack);
            this.panelButtons.Controls.Add(this.buttonNext);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(500, 40);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(251, 8);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 23);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "< &Back";
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.Location = new System.Drawing.Point(332, 8);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(413, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // Wizard
            // 
            this.Controls.Add(this.panelPages);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelButtons);
            this.Name = "Wizard";
            this.Size = new System.Drawing.Size(500, 360);
            this.panelHeader.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Back is enabled only above index 0, so this never goes below 0; it raises no NextClick,
        /// so pages are left backwards without checks.
        /// </summary>
        private void ButtonBack_Click(object sender, EventArgs e)
        {
            SelectedIndex--;
        }

        private void ButtonNext_Click(object sender, EventArgs e)
        {
            // All handlers share this one args object, so whichever handler last sets Cancel
            // decides whether the step happens.
            CancelEventArgs args = new CancelEventArgs();
            if (NextClick != null)
            {
                NextClick(this, args);
            }
            if (args.Cancel)
            {
                return;
            }
            if (SelectedIndex < Pages.Count - 1)
            {
                SelectedIndex++;
            }
            else
            {
                // Setting DialogResult closes a form shown with ShowDialog; Cancel does the same
                // through its button's DialogResult.
                FindForm().DialogResult = DialogResult.OK;
            }
        }

        public WizardPagesCollection Pages
        {
            get { return _pages; }
        }

        /// <summary>
        /// Gets or sets the index of the page shown; -1 shows none.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < -1 || value >= Pages.Count)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                _selectedIndex = value;
                // Pages join the page panel the first time they are shown; a removed page stays
                // there hidden.
                foreach (Control control in panelPages.Controls)
                {
                    control.Visible = false;
                }
                // With two pages: index 0 disables Back and shows "Next >", index 1 enables Back
                // and shows "Finish"; -1 disables both buttons.
                buttonBack.Enabled = value > 0;
                buttonNext.Enabled = value >= 0;
                buttonNext.Text = value == Pages.Count - 1 ? "&Finish" : "&Next >";
                panelHeader.Visible = false;
                if (value >= 0)
                {
                    WizardPage page = Pages[value];
                    if (!panelPages.Controls.Contains(page))
                    {
                        page.Dock = DockStyle.Fill;
                        panelPages.Controls.Add(page);
                    }
                    page.Visible = true;
                    panelHeader.Visible = page.Style == WizardPageStyle.Standard;
                    labelTitle.Text = page.Title;
                    labelDescription.Text = page.Description;
                }
            }
        }
    }
    #endregion
}
