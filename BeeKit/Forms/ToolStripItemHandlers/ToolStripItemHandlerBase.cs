using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Workflow;

namespace Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers
{
    /// <summary>
    /// Binds one command to every menu item and toolbar button that runs it, and to one shared
    /// context-menu item. A handler starts disabled; the menu states enable it.
    /// </summary>
    internal abstract class ToolStripItemHandlerBase
    {
        #region Variables

        private readonly List<ToolStripItem> _toolStripItems = new List<ToolStripItem>();
        private readonly ToolStripMenuItem _toolStripMenu;
        private readonly string _toolTip;
        private readonly Image _image;
        private ICommand _command;
        private bool _enabled;

        #endregion

        #region Construction

        /// <summary>
        /// Builds the shared context-menu item from the text, tooltip and image (which may be
        /// null).
        /// </summary>
        protected ToolStripItemHandlerBase(string text, string toolTip, Image image)
        {
            _toolTip = toolTip;
            _image = image;
            _toolStripMenu = new ToolStripMenuItem(text, image);
            _toolStripMenu.ToolTipText = toolTip;
            _toolStripMenu.Enabled = false;
            _toolStripMenu.Click += ToolStripItem_Click;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The command run by a click on any of the items; null makes a click do nothing.
        /// </summary>
        public ICommand Command
        {
            get { return _command; }
            set { _command = value; }
        }

        /// <summary>
        /// Enables or disables every registered item and the context-menu item together.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                foreach (ToolStripItem item in _toolStripItems)
                {
                    item.Enabled = value;
                }
                _toolStripMenu.Enabled = value;
            }
        }

        /// <summary>
        /// The one context-menu item of this handler, shared by the context menus of all states.
        /// </summary>
        public ToolStripMenuItem ToolStripMenu
        {
            get { return _toolStripMenu; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Registers a menu item or toolbar button: it runs the command, takes the handler's
        /// tooltip and image (when there is one) and follows Enabled from now on.
        /// </summary>
        public void AddToolStripItem(ToolStripItem item)
        {
            item.ToolTipText = _toolTip;
            if (_image != null)
            {
                item.Image = _image;
            }
            item.Enabled = Enabled;
            item.Click += ToolStripItem_Click;
            _toolStripItems.Add(item);
        }

        private void ToolStripItem_Click(object sender, EventArgs e)
        {
            if (Command != null)
            {
                Command.Execute();
            }
        }

        #endregion
    }
}
