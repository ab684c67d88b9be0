using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Galmevan.BeeKit.HelperTools.Reporting;

namespace Galmevan.BeeKit.HelperTools
{
    /// <summary>
    /// The helper tools offered in the Tools menu, each as a menu entry with the command it runs.
    /// </summary>
    public class HelperToolsMenu
    {
        private readonly List<MenuItemCommandPair> _menuItemCommandPairs = new List<MenuItemCommandPair>();

        public HelperToolsMenu()
        {
            _menuItemCommandPairs.Add(new MenuItemCommandPair(new ToolStripMenuItem("Solution &Report"), new SolutionReportCommand()));
        }

        public ReadOnlyCollection<MenuItemCommandPair> MenuItemCommandPairs
        {
            get
            {
                return _menuItemCommandPairs.AsReadOnly();
            }
        }
    }
}
