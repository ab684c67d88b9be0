/*
 * Builds a licence-request form in code, one labelled row per field, each placed below the
 * previous one by a running offset. The OK button, relabelled "Save...", asks for a target file.
 * It then serializes a License read from the current field values. Only when that write succeeds
 * does it set DialogResult to OK. A cancelled file choice, or an IO or access error, leaves the
 * dialog open so the user can try again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Collects the details of a licence request into a License and, on OK, saves it as XML to a
    /// file the user picks, to be sent to Galmevan. The dialog stays open when no file is chosen
    /// or the file cannot be written.
    /// </summary>
    internal class RequestLicense : DialogBase
    {
        private TextBox textBoxLicenseName;
        private TextBox textBoxActivationCode;
        private TextBox textBoxEndUserName;
        private TextBox textBoxCompanyName;
        private TextBox textBoxTitle;
        private TextBox textBoxAddress;
        private TextBox textBoxCountry;
        private TextBox textBoxTelephone;
        private TextBox textBoxEmail;
        private ComboBox comboBoxType;
        private TextBox textBoxHostId;
        private TextBox textBoxHostName;
        private NumericUpDown numericUpDownLicenseCount;
        /// <summary>
        /// Top of the next row in pixels, advanced by AddRow; the buttons and the client size are
        /// placed from its final value.
        /// </summary>
        private int _nextRow;

        public RequestLicense()
        {
            InitializeComponent();
            // The items are the enum values themselves, which lets License cast SelectedItem
            // straight back to LicenseType.
            comboBoxType.DataSource = Enum.GetValues(typeof(LicenseType));
            textBoxHostName.Text = Environment.MachineName;
            buttonOk.Click += new EventHandler(buttonOk_Click);
        }

        /// <summary>
        /// The request as the user filled it in.
        /// </summary>
        public License License
        {
            get
            {
                // Each read builds a new License from what the fields hold at that moment, so Save
                // writes the latest edits.
                License license = new License();
                license.LicenseName = textBoxLicenseName.Text;
                license.ActivationCode = textBoxActivationCode.Text;
                license.EndUserName = textBoxEndUserName.Text;
                license.CompanyName = textBoxCompanyName.Text;
                license.Title = textBoxTitle.Text;
                license.Address = textBoxAddress.Text;
                license.Country = textBoxCountry.Text;
                license.Telephone = textBoxTelephone.Text;
                license.Email = textBoxEmail.Text;
                license.Type = (LicenseType)comboBoxType.SelectedItem;
                license.HostId = textBoxHostId.Text;
                license.HostName = textBoxHostName.Text;
                // The control is limited to 1 to 1000, so the cast to int always fits.
                license.LicenseCount = (int)numericUpDownLicenseCount.Value;
                return license;
            }
        }

        /// <summary>
        /// Writes the request with XmlSerializer to the given file.
        /// </summary>
        public void Save(string fileName)
        {
            // StreamWriter creates or overwrites the file, and the using block closes it even when
            // Serialize throws; exceptions go on to the caller.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                new XmlSerializer(typeof(License)).Serialize(writer, License);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Save License Request";
            dialog.Filter = "License request (*.xml)|*.xml";
            dialog.FileName = "LicenseRequest.xml";
            dialog.OverwritePrompt = true;
            // Returning without setting DialogResult keeps the form open.
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            try
            {
                Save(dialog.FileName);
                // Set only after Save returns, so a failed write never closes the dialog.
                DialogResult = DialogResult.OK;
            }
            catch (IOException ex)
            {
                // The error is shown and DialogResult stays unset, so the user can pick another
                // file.
                UserMessage.Error(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                UserMessage.Error(ex);
            }
        }

        /// <summary>
        /// Call order fixes both the top-to-bottom layout and the tab order of the rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.textBoxLicenseName = AddTextBox("License name:", 20);
            this.textBoxActivationCode = AddTextBox("Activation code:", 20);
            this.textBoxEndUserName = AddTextBox("Your name:", 20);
            this.textBoxCompanyName = AddTextBox("Company:", 20);
            this.textBoxTitle = AddTextBox("Title:", 20);
            this.textBoxAddress = AddTextBox("Address:", 46);
            this.textBoxAddress.Multiline = true;
            this.textBoxCountry = AddTextBox("Country:", 20);
            this.textBoxTelephone = AddTextBox("Telephone:", 20);
            this.textBoxEmail = AddTextBox("E-mail:", 20);
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            AddRow("License type:", this.comboBoxType, 21);
            this.textBoxHostId = AddTextBox("Host ID:", 20);
            this.textBoxHostName = AddTextBox("Host name:", 20);
            this.numericUpDownLicenseCount = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLicenseCount.Minimum = new decimal(1);
            this.numericUpDownLicenseCount.Maximum = new decimal(1000);
            this.numericUpDownLicenseCount.Value = new decimal(1);
            AddRow("Licenses:", this.numericUpDownLicenseCount, 20);
            // 
            // buttonOk
            // 
            // The button sets no DialogResult itself: Mono closes the dialog with it even when
            // buttonOk_Click resets it, so the handler sets OK once the request is saved.
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOk.Location = new System.Drawing.Point(256, _nextRow + 8);
            this.buttonOk.TabIndex = 100;
            this.buttonOk.Text = "Save...";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(337, _nextRow + 8);
            this.buttonCancel.TabIndex = 101;
            // 
            // RequestLicense
            // 
            this.ClientSize = new System.Drawing.Size(424, _nextRow + 43);
            this.Name = "RequestLicense";
            this.Text = "Request License File";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox AddTextBox(string labelText, int height)
        {
            TextBox textBox = new TextBox();
            AddRow(labelText, textBox, height);
            return textBox;
        }

        /// <summary>
        /// Adds a label and its field as the next row of the form.
        /// </summary>
        private void AddRow(string labelText, Control field, int height)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, _nextRow + 15);
            label.Text = labelText;
            field.Location = new System.Drawing.Point(110, _nextRow + 12);
            field.Size = new System.Drawing.Size(302, height);
            // Taken before the two Adds, so fields get rising tab indices in row order.
            field.TabIndex = Controls.Count;
            Controls.Add(label);
            Controls.Add(field);
            // Example: the first 20-high row has its label at y 15 and field at y 12, then the
            // offset moves to 26; the 46-high address row moves it by 52.
            _nextRow += height + 6;
        }
    }
}
