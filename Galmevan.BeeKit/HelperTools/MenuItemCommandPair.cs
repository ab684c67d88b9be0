/*
 * Pairs a Windows Forms menu item with a helper command, keeping both as references fixed at
 * construction and exposed through read-only getters.
 */
using System.Windows.Forms;

namespace Galmevan.BeeKit.HelperTools
{
    public class MenuItemCommandPair
    {
        private readonly ToolStripMenuItem _menuItem;
        private readonly IHelperToolCommand _command;

        /// <summary>
        /// Neither argument is checked, so a null is stored and returned by the getter.
        /// </summary>
        public MenuItemCommandPair(ToolStripMenuItem menuItem, IHelperToolCommand command)
        {
            _menuItem = menuItem;
            _command = command;
        }

        public ToolStripMenuItem MenuItem
        {
            get
            {
                return _menuItem;
            }
        }

        public IHelperToolCommand Command
        {
            get
            {
                return _command;
            }
        }
    }
}
