/*
 * Two singleton handlers hold the commands that add or remove a component. Each passes resource
 * text and a tooltip, but no image, to ToolStripItemHandlerBase, whose items start disabled until
 * someone sets Enabled.
 */
namespace Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers
{
    /// <summary>
    /// Menu handlers for the software components of the selected project or component.
    /// </summary>
    class AddComponentHandler : ToolStripItemHandlerBase
    {
        private static readonly AddComponentHandler _instance = new AddComponentHandler();

        /// <summary>
        /// The constructor is private, so Instance is the only object of this class. Every item
        /// registered on it therefore shares one Command and one Enabled state.
        /// </summary>
        AddComponentHandler() : base(Properties.Resources.MenuAddComponent, Properties.Resources.MenuAddComponentTT, null) { }

        public static AddComponentHandler Instance { get { return _instance; } }
    }

    class RemoveComponentHandler : ToolStripItemHandlerBase
    {
        private static readonly RemoveComponentHandler _instance = new RemoveComponentHandler();

        RemoveComponentHandler() : base(Properties.Resources.MenuRemoveComponent, Properties.Resources.MenuRemoveComponentTT, null) { }

        public static RemoveComponentHandler Instance { get { return _instance; } }
    }
}
