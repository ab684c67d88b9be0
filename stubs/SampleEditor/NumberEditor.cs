// Sample of an external property editor, outside code that BeeKit's EditorManager loads from the code
// base's Editors folder (this project builds into stubs/codebase/2.0/Editors). The sample code base
// names it in the editor attribute of the LED count property.
using System.Drawing;
using System.Windows.Forms;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.Windows.Forms.Editors;

namespace SampleEditor
{
    /// <summary>
    /// Asks for a whole number from 1 to 32 in a small dialog and sets it as the property's value.
    /// </summary>
    public class NumberEditor : IPropertyEditor
    {
        public string Name
        {
            get { return "NumberEditor"; }
        }

        /// <summary>
        /// True when the user confirmed a number and the property took it.
        /// </summary>
        public bool Execute(ComponentPropertyBase property)
        {
            ValueProperty valueProperty = (ValueProperty)property;
            using (Form dialog = new Form())
            {
                NumericUpDown number = new NumericUpDown();
                number.Minimum = 1;
                number.Maximum = 32;
                decimal value;
                if (decimal.TryParse(valueProperty.Value, out value) && value >= number.Minimum && value <= number.Maximum)
                {
                    number.Value = value;
                }
                number.SetBounds(12, 12, 120, 20);
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(12, 44, 75, 23);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(93, 44, 75, 23);

                dialog.Text = property.DisplayName;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ClientSize = new Size(180, 79);
                dialog.Controls.AddRange(new Control[] { number, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                valueProperty.Value = number.Value.ToString();
                return true;
            }
        }
    }
}
