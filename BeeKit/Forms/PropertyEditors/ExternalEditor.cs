using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Windows.Forms.PropertyEditors
{
    /// <summary>
    /// Opens the external property editor of a PropertyBag row (PropertySpec.AdvancedEditor) on
    /// the property the row stands for (PropertySpec.Tag).
    /// </summary>
    class ExternalEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// The editor changes the property itself, so the value read back afterwards is returned.
        /// Mono's grid takes a returned value only when it differs from the property's, so the grid
        /// that asked is refreshed to show it.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            PropertyBag.PropertySpecDescriptor descriptor = (PropertyBag.PropertySpecDescriptor)context.PropertyDescriptor;
            if (descriptor.Item.AdvancedEditor.Execute((ComponentPropertyBase)descriptor.Item.Tag))
            {
                Control grid = (Control)provider.GetService(typeof(IWindowsFormsEditorService));
                while (grid != null && !(grid is PropertyGrid))
                {
                    grid = grid.Parent;
                }
                if (grid != null)
                {
                    grid.Refresh();
                }
                return descriptor.GetValue(context.Instance);
            }
            return value;
        }
    }
}
