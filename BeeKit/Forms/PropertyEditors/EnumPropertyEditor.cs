/*
 * Edits an enumeration property in a property grid by showing its allowed strings in a drop-down
 * list box and returning the one the user picked. EditValue fills the one reused list box from the
 * EnumProperty held in the descriptor item's tag and opens it through the editor service. A click
 * in the list closes the drop-down, which returns control to EditValue so it can read the
 * selection.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Windows.Forms.PropertyEditors
{
    class EnumPropertyEditor : UITypeEditor
    {
        private IWindowsFormsEditorService editorService;
        readonly ListBox _listBox = new ListBox();

        public EnumPropertyEditor()
        {
            this.ListBox.BorderStyle = BorderStyle.None;
            this.ListBox.Click += new EventHandler(ListBox_Click);
        }

        private void ListBox_Click(object sender, EventArgs e)
        {
            if (EditorService != null)
                EditorService.CloseDropDown();
        }

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// The casts throw if the descriptor is not a PropertySpecDescriptor or its tag is not an
        /// EnumProperty. Without an editor service, the incoming value is returned unchanged.
        /// Otherwise the value is replaced only when exactly one item is selected after the
        /// drop-down closes.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Cast the context.PropertyDescriptor to the custom descriptor.
            // It is used here only to get the Tag property, which contains
            // the edited enumeration property.
            EnumProperty property = ((EnumProperty)((PropertyBag.PropertySpecDescriptor)context.PropertyDescriptor).Item.Tag);

            this.ListBox.Items.Clear();

            foreach (string item in property.Enumerations)
            {
                this.ListBox.Items.Add(item);
            }

            // If the current value is not among the enumerations, nothing is selected at first.
            ListBox.SelectedItem = property.Value;

            this.EditorService = (IWindowsFormsEditorService) provider.GetService(typeof (IWindowsFormsEditorService));
            if (editorService != null)
            {
                this.EditorService.DropDownControl(this.ListBox);

                if (ListBox.SelectedIndices.Count == 1)
                {
                    value = ListBox.SelectedItem.ToString();
                }
            }
            return value;
        }

        public IWindowsFormsEditorService EditorService
        {
            get { return editorService; }
            set { editorService = value; }
        }
        public ListBox ListBox
        {
            get
            {
                return _listBox;
            }
        }
    }
}
