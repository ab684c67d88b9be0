namespace Galmevan.BeeKit.Windows.Forms.UserControls
{
    /// <summary>
    /// Simple item class used for ElementSelector to display text in the ElementSelectors list
    /// </summary>
    public class ElementSelectorItem
    {
        /// <summary>
        /// Name and description are fixed at construction; group, tag and enabled state may change
        /// afterwards.
        /// </summary>
        private readonly string _name;
        private readonly string _description;
        private object _group;
        private object _tag;
        /// <summary>
        /// Items start enabled unless a caller clears this.
        /// </summary>
        private bool _enabled = true;

        /// <summary>
        /// Initializes a new instance (name and description will be set)
        /// </summary>
        /// <param name="name">name of item</param>
        /// <param name="description">description of item</param>
        public ElementSelectorItem(string name, string description)
        {
            _name = name;
            _description = description;
        }

        /// <summary>
        /// Gets the item name
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the item description
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gets or sets the group to which item belongs
        /// </summary>
        public object Group
        {
            get { return _group; }
            set { _group = value; }
        }

        /// <summary>
        /// Gets or sets a tag which might be used to keep arbitrary object reference to associate to item
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether item is enabled
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
    }
}
