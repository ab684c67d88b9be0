using System;
using Galmevan.BeeKit.Windows.Forms.Editors;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Describes one row of a <see cref="PropertyBag"/>: its name, value type and how the grid shows
    /// and edits it. The value itself is not kept here; the bag asks for it through its events.
    /// </summary>
    public class PropertySpec
    {
        private readonly string _name;
        private readonly Type _type;
        private object _defaultValue;
        private Attribute[] _attributes;
        private string _editorTypeName;
        private IPropertyEditor _advancedEditor;
        private string _category;
        private object _tag;

        /// <summary>
        /// Initializes a new instance with the row name and the type of its value.
        /// </summary>
        /// <param name="name">name shown in the grid</param>
        /// <param name="type">type of the value</param>
        public PropertySpec(string name, Type type)
        {
            _name = name;
            _type = type;
        }

        /// <summary>
        /// Gets the row name.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        public Type PropertyType
        {
            get { return _type; }
        }

        /// <summary>
        /// Gets or sets the value Reset goes back to; null means the row cannot be reset.
        /// </summary>
        public object DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// Gets or sets further attributes of the row, for example ReadOnlyAttribute.
        /// </summary>
        public Attribute[] Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        /// <summary>
        /// Gets or sets the assembly qualified name of the UITypeEditor editing the row.
        /// </summary>
        public string EditorTypeName
        {
            get { return _editorTypeName; }
            set { _editorTypeName = value; }
        }

        /// <summary>
        /// Gets or sets the external editor that ExternalEditor opens for the row.
        /// </summary>
        public IPropertyEditor AdvancedEditor
        {
            get { return _advancedEditor; }
            set { _advancedEditor = value; }
        }

        /// <summary>
        /// Gets or sets the group the row is shown under.
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Gets or sets the object the row stands for.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
    }
}
