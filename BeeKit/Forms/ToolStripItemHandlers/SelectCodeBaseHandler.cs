namespace Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers
{
    /// <summary>
    /// File menu entry that chooses the code base location; enabled while no solution is open.
    /// </summary>
    class SelectCodeBaseHandler : ToolStripItemHandlerBase
    {
        private static readonly SelectCodeBaseHandler _instance = new SelectCodeBaseHandler();

        SelectCodeBaseHandler() : base(Properties.Resources.MenuSelectCodeBase, Properties.Resources.MenuSelectCodeBaseTT, null) { }

        public static SelectCodeBaseHandler Instance { get { return _instance; } }
    }
}
