/*
 * Ties a menu item's Click event to a helper tool command, so each click runs that command on the
 * current solution.
 */
using System;
using System.Windows.Forms;
using Galmevan.BeeKit.HelperTools;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;

namespace Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers
{
    class HelperToolHandler
    {
        private readonly IHelperToolCommand _command;


        internal HelperToolHandler(ToolStripMenuItem menuItem, IHelperToolCommand command)
        {
            this._command = command;

            menuItem.Click += new EventHandler(MenuItem_Click);
        }

        public IHelperToolCommand Command
        {
            get { return _command; }
        }


        private void MenuItem_Click(object sender, EventArgs e)
        {
            // Solution is null when none is open, because closing a solution clears it, so the
            // command receives null then.
            Command.Execute(SolutionManager.Instance.Solution);
        }
    }
}
