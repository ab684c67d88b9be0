/*
 * Singleton menu handler built once from two resource strings, with null passed as the third base
 * argument.
 */
using Galmevan.BeeKit.Windows.Properties;

namespace Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers
{
    class ToolHandler : ToolStripItemHandlerBase
    {
        private ToolHandler() :
            base(Resources.MenuTool, Resources.MenuToolTT, null)
        { 

        }

        public static ToolHandler Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// The static initializer makes the only instance; the private constructor blocks any
        /// other.
        /// </summary>
        private static readonly ToolHandler _instance = new ToolHandler();
    }
}
