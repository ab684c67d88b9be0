/*
 * Binds a WinForms PropertyGrid to whichever component the solution explorer has entered, through
 * one shared PropertyBag. On ComponentEnter, each IProperty becomes a PropertySpec whose Tag holds
 * that property. The bag's value-requested and value-changing events then read and write the model
 * through ComponentPropertyHelper. Leaving the component or removing the solution empties the bag,
 * reassigns it and refreshes the grid. The grid's context menu offers Reset for the selected row.
 * Entering the grid or selecting a row raises ComponentPropertySelected with the row's IProperty.
 * The constructor wires every handler, so SolutionManager.Instance and its SolutionExplore must
 * already exist.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Galmevan.BeeKit.CodeBaseAdaptation;
using System.IO;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms.PropertyEditors;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Helpers.Xml;
using Galmevan.BeeKit.Validation;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using System.Text;

namespace Galmevan.BeeKit.Windows.Forms
{
    internal class PropertyGridControl
    {
        /// <summary>
        /// Attached to the grid in the constructor, and it holds only the Reset item.
        /// </summary>
        private readonly ContextMenu _contextMenuPropertyGrid = new ContextMenu();
        private readonly MenuItem _menuItemReset = new MenuItem(Properties.Resources.MenuReset);
        /// <summary>
        /// This one bag is reused for every component: its Properties are cleared and refilled
        /// instead of creating a new bag.
        /// </summary>
        private readonly PropertyBag                        _propertyBag       = new PropertyBag();
        private readonly PropertyGrid _propertyGrid;

        internal PropertyGridControl(PropertyGrid propertyGrid)
        {
            _propertyGrid = propertyGrid;

            SolutionManager.Instance.SolutionRemoving       += SolutionRemoving;
            PropertyGrid.SelectedGridItemChanged            += PropertyGrid_SelectedGridItemChanged;
            PropertyGrid.Enter                              += PropertyGrid_Enter;
            // Reset starts disabled, and Popup recomputes its state every time the menu opens.
            MenuItemReset.Enabled                           = false;
            MenuItemReset.Click                             += MenuItemReset_Click;
            ContextMenuPropertyGrid.MenuItems.Add(MenuItemReset);
            PropertyGrid.ContextMenu                        = ContextMenuPropertyGrid;
            ContextMenuPropertyGrid.Popup                   += ContextMenuPropertyGrid_Popup;
            // Every value the grid shows or edits passes through these two handlers, which convert
            // between the IProperty model and grid values.
            PropertyBag.PropertyValueRequested              += PropertyBag_PropertyValueRequested;
            PropertyBag.PropertyValueChanging               += PropertyBag_PropertyValueChanging;

            SolutionManager.Instance.SolutionExplore.ComponentEnter += SolutionExplore_ComponentEnter;
            SolutionManager.Instance.SolutionExplore.ComponentLeave += SolutionExplore_ComponentLeave;
        }

        public event EventHandler<ObjectEventArgs<IProperty>> ComponentPropertySelected;

        private void ContextMenuPropertyGrid_Popup(object sender, EventArgs e)
        {
            // Disabling first means a menu opened with no row selected, or on a row without a
            // descriptor, leaves Reset disabled.
            MenuItemReset.Enabled   =       false;
            if (PropertyGrid.SelectedGridItem != null && PropertyGrid.SelectedGridItem.PropertyDescriptor != null)
            {
                // The descriptor is asked with a null component, so whether a reset is possible is
                // decided by the bag's descriptor alone.
                MenuItemReset.Enabled   =       PropertyGrid.SelectedGridItem.PropertyDescriptor.CanResetValue(null);
            }
        }

        private void MenuItemReset_Click(object sender, EventArgs e)
        {
            // This runs only after Popup enabled Reset, which required a descriptor. Item.Tag is
            // the IProperty that CreatePropertySpec stored.
            PropertyBag.PropertySpecDescriptor      propDesc    = (PropertyBag.PropertySpecDescriptor)PropertyGrid.SelectedGridItem.PropertyDescriptor;
            IProperty                               property    = (IProperty)propDesc.Item.Tag;
            
            property.Reset();
            // Refresh makes the grid request the values again, so the value after the reset is
            // shown.
            PropertyGrid.Refresh();
        }

        /// <summary>
        /// Entering the grid announces the current row again, so listeners update even when focus
        /// returns without a change of selection.
        /// </summary>
        private void PropertyGrid_Enter         (object sender, EventArgs                    e)
        {
            OnComponentPropertySelected();
        }

        private void PropertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            OnComponentPropertySelected();
        }

        private void OnComponentPropertySelected()
        {
            // For a category row the descriptor is null, so the cast gives null and no event is
            // raised.
            if (PropertyGrid.SelectedGridItem != null)
            {
                PropertyBag.PropertySpecDescriptor      propDesc    = (PropertyBag.PropertySpecDescriptor)PropertyGrid.SelectedGridItem.PropertyDescriptor;
                if (propDesc != null)
                {
                    IProperty                           property    = (IProperty)propDesc.Item.Tag;

                    // With no subscribers, nothing is raised.
                    if (ComponentPropertySelected != null)
                    {
                        ComponentPropertySelected(this, new ObjectEventArgs<IProperty>(property));
                    }
                }
            }
        }

        private void PropertyBag_PropertyValueChanging(object sender, PropertySpecEventArgs e)
        {
            // A failed conversion or failed validation arrives here as a BaseApplicationException
            // thrown by the helper.
            ComponentPropertyHelper.SetPropertyValue((IProperty)e.Property.Tag, e.Value);
        }

        private void PropertyBag_PropertyValueRequested(object sender, PropertySpecEventArgs e)
        {
            e.Value     = ComponentPropertyHelper.GetPropertyValue((IProperty)e.Property.Tag);
        }

        
        private void SolutionRemoving           (object sender, EventArgs              e)
        {
            // Emptying the bag leaves no rows pointing at properties of the solution being
            // removed.
            PropertyBag.Properties.Clear();
            PropertyGrid.SelectedObject                         = PropertyBag;
            // Mono's grid ignores the same object assigned again; Refresh rebuilds the rows there.
            PropertyGrid.Refresh();
        }

        private void SolutionExplore_ComponentEnter(object sender, ObjectEventArgs<ComponentBase> e)
        {
            // Clearing before refilling keeps rows of the previously entered component from
            // lingering.
            PropertyBag.Properties.Clear();

            foreach (IProperty property in e.Value.Properties)
            {
                PropertySpec propSpec                           = ComponentPropertyHelper.CreatePropertySpec(property);
                // A null spec means the property's type is not handled, so that property gets no
                // row.
                if (propSpec != null)
                {
                    PropertyBag.Properties.Add(propSpec);
                }
            }
            PropertyGrid.SelectedObject = PropertyBag;
            PropertyGrid.Refresh();
        }

        private void SolutionExplore_ComponentLeave(object sender, ObjectEventArgs<ComponentBase> e)
        {
            // This does the same reset as SolutionRemoving: empty bag, reassign, refresh.
            PropertyBag.Properties.Clear();
            PropertyGrid.SelectedObject = PropertyBag;
            PropertyGrid.Refresh();
        }


        public ContextMenu ContextMenuPropertyGrid
        {
            get { return _contextMenuPropertyGrid; }
        }

        public MenuItem MenuItemReset
        {
            get { return _menuItemReset; }
        }

        public PropertyBag PropertyBag
        {
            get { return _propertyBag; }
        }

        public PropertyGrid PropertyGrid
        {
            get { return _propertyGrid; }
        }

        /// <summary>
        /// Maps each IProperty subtype to a grid type, a default value and grid values. The three
        /// methods test the types in the same order and must stay consistent with each other. The
        /// private constructor leaves only the static members usable.
        /// </summary>
        private class ComponentPropertyHelper
        {
            private ComponentPropertyHelper()
            {
            }

            static public PropertySpec CreatePropertySpec   (IProperty property)
            {
                PropertySpec propSpec   = null;
                
                // how the field appears in the property grid depends on the type of the input element
                if (property is ValueProperty)
                {
                    // The cast to ComponentPropertyBase is what gives access to PreferredEditor
                    // further down.
                    ComponentPropertyBase elem = (ComponentPropertyBase)property;
                    // Complex and boolean properties are tested before the generic value case;
                    // every other value property is shown as formatted text.
                    if (property is ComplexValueProperty)
                    {
                        ValueProperty cModel    = (ValueProperty)property;
                        // A complex property is a read-only text row. For DisplayName "Clock" it
                        // shows "(Clock)", the same string GetPropertyValue returns, so the
                        // current value always equals the default.
                        propSpec                = new PropertySpec(cModel.DisplayName, typeof(string));
                        propSpec.DefaultValue   = "(" + cModel.DisplayName + ")";
                        propSpec.Attributes     = new Attribute[] { new ReadOnlyAttribute(true) };
                    }
                    else if (property is BooleanProperty)
                    {
                        BooleanProperty cModel  = (BooleanProperty)property;
                        propSpec                = new PropertySpec(cModel.DisplayName, typeof(bool  ));
                        propSpec.DefaultValue   = cModel.ValueDefault;
                    }
                    else
                    {
                        ValueProperty cModel   = (ValueProperty)property;
                        propSpec                = new PropertySpec(cModel.DisplayName, typeof(string));
                        // The default is formatted with ValueToFormat, the same conversion
                        // GetPropertyValue uses, so the default and current strings share one
                        // format.
                        propSpec.DefaultValue   = cModel.ValueToFormat(cModel.ValueDefault);

                    }
                    // The external editor is used only when a preferred editor is named and
                    // EditorManager resolves it; otherwise the default editing for the row's type
                    // applies.
                    if (elem.PreferredEditor != null && EditorManager.Instance.Editor(elem.PreferredEditor) != null)
                    {
                        propSpec.EditorTypeName     = typeof(ExternalEditor).AssemblyQualifiedName;
                        propSpec.AdvancedEditor     = EditorManager.Instance.Editor(elem.PreferredEditor);
                    }
                }
                else if (property is EnumProperty)
                {
                    EnumProperty cModel         = (EnumProperty)property;
                    // The row's type is EnumProperty itself, shown through a dedicated editor and
                    // converter.
                    propSpec                    = new PropertySpec(cModel.DisplayName, typeof(EnumProperty));
                    propSpec.EditorTypeName     = typeof(EnumPropertyEditor).AssemblyQualifiedName;
                    propSpec.Attributes         = new Attribute[] { new TypeConverterAttribute(typeof(EnumPropertyConverter)) };
                    propSpec.DefaultValue       = cModel.ValueDefault;
                }
                else
                {
                    // The caller skips a null result, and no Category or Tag is set for it.
                    return null;
                }
                if (property.PropertyContainer is ComponentFile)
                {
                    ComponentFile   cFile               = (ComponentFile)property.PropertyContainer;
                    // The category is the container file's name without its folder, so
                    // "src/board.xml" groups its rows under "board.xml". Rows from other
                    // containers keep the bag's default category.
                    propSpec.Category                   = Path.GetFileName(cFile.CompleteSourcePath);
                }

                // Every handler in this class recovers the model by casting Tag back to IProperty.
                propSpec.Tag                            = property;

                return propSpec;
            }

            static public void     SetPropertyValue     (IProperty property, object value)
            {
                try
                {
                    // how the property is set depends on the type of the input element
                    if (property is ValueProperty)
                    {
                        // The grid passes a bool for boolean rows; other value rows pass a string
                        // that ValueFromFormat parses back.
                        if (property is BooleanProperty)
                        {
                            BooleanProperty cModel  = (BooleanProperty)property;
                            cModel.Value            = (bool)value;
                        }
                        else
                        {
                            ValueProperty cModel    = (ValueProperty)property;
                            cModel.Value            = cModel.ValueFromFormat((string)value);
                        }
                    }
                    else if (property is EnumProperty)
                    {
                        EnumProperty cModel         = (EnumProperty)property;
                        // For enum rows the grid passes a string, which is stored as is.
                        cModel.Value                = (string)value;
                    }
                }
                catch (ValueProperty.PropertyInvalidValueException ex)
                {
                    // Each validation error becomes one line, with its newlines converted by
                    // XmlHelper.
                    StringBuilder sb    = new StringBuilder();
                    foreach (ValidationErrorBaseType error in ex.Errors)
                    {
                        sb.AppendLine(XmlHelper.ConvertNewLine(error.ErrorDescription));
                    }
                    throw new BaseApplicationException(sb.ToString());
                }
                catch (Exception ex)
                {
                    // Any other failure is reduced to the message of its innermost exception.
                    throw new BaseApplicationException(ex.GetBaseException().Message);
                }
            }

            static public object   GetPropertyValue     (IProperty property)
            {
                // how the property is read depends on the type of the input element
                if (property is ValueProperty)
                {
                    if (property is ComplexValueProperty)
                    {
                        ValueProperty cModel    = (ValueProperty)property;
                        // Returns the same placeholder text that CreatePropertySpec set as the
                        // default.
                        return "(" + cModel.DisplayName + ")";
                    }
                    else if (property is BooleanProperty)
                    {
                        BooleanProperty cModel  = (BooleanProperty)property;
                        return cModel.Value;
                    }
                    else
                    {
                        ValueProperty cModel    = (ValueProperty)property;
                        return cModel.ValueToFormat(cModel.Value);
                    }
                }
                else if (property is EnumProperty)
                {
                    EnumProperty cModel         = (EnumProperty)property;
                    return cModel.Value;
                }

                // An unhandled type gets null. CreatePropertySpec gave such properties no row, so
                // this value is not displayed.
                return null;
            }
        }
    }
}
