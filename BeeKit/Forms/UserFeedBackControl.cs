/*
 * Switches a tab control to its second tab whenever the solution manager reports that an exporter,
 * property importer or property exporter was added. The constructor subscribes to all three
 * events, and only the exporter handler moves the call onto the control's thread.
 */
using System;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Properties;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.Windows;

namespace Galmevan.BeeKit.Windows.Forms
{
    class UserFeedBackControl
    {
        private readonly TabControl _tabControl;

        public UserFeedBackControl(TabControl tabControl)
        {
            _tabControl = tabControl;
            // Both property events share one handler because they get the same response.
            SolutionManager.Instance.ExporterAdded += ExporterAdded;
            SolutionManager.Instance.PropertyImporterAdded += PropertyWorkerAdded;
            SolutionManager.Instance.PropertyExporterAdded += PropertyWorkerAdded;
        }

        private void PropertyWorkerAdded(object sender, EventArgs e)
        {
            _tabControl.SelectTab(1);
        }


        void ExporterAdded(object sender, EventArgs e)
        {
            // When the event is raised off the control's thread, the handler re-invokes itself
            // through Invoke and returns, so SelectTab runs on the thread that owns the control.
            if (_tabControl.InvokeRequired)
            {
                _tabControl.Invoke(new EventHandler<EventArgs>(ExporterAdded), sender, e);
                return;
            }

            _tabControl.SelectTab(1);
        }
    }
}
