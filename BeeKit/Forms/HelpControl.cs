using System;
using System.Net;
using System.Windows.Forms;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Shows the name and description of the property selected in the property grid in the help
    /// browser, and empties it when the component or the solution goes away.
    /// </summary>
    internal class HelpControl
    {
        #region Variables

        private readonly WebBrowser _webBrowser;

        #endregion

        #region Construction

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="webBrowser">the browser that shows the help text</param>
        /// <param name="propertyGrid">the grid whose selected property is described</param>
        public HelpControl(WebBrowser webBrowser, PropertyGridControl propertyGrid)
        {
            _webBrowser = webBrowser;

            propertyGrid.ComponentPropertySelected += PropertyGrid_ComponentPropertySelected;
            SolutionManager.Instance.SolutionExplore.ComponentLeave += SolutionExplore_ComponentLeave;
            SolutionManager.Instance.SolutionRemoving += SolutionRemoving;
        }

        #endregion

        #region Private Methods

        private void PropertyGrid_ComponentPropertySelected(object sender, ObjectEventArgs<IProperty> e)
        {
            // The texts come from the code base files, so they are encoded before they go into
            // the page.
            WebBrowser.DocumentText = string.Format("<html><body style=\"font-family: sans-serif; font-size: 9pt\"><b>{0}</b><p>{1}</p></body></html>",
                                                    WebUtility.HtmlEncode(e.Value.DisplayName),
                                                    WebUtility.HtmlEncode(e.Value.Description));
        }

        private void SolutionExplore_ComponentLeave(object sender, ObjectEventArgs<ComponentBase> e)
        {
            WebBrowser.DocumentText = string.Empty;
        }

        private void SolutionRemoving(object sender, EventArgs e)
        {
            WebBrowser.DocumentText = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the browser that shows the help text
        /// </summary>
        public WebBrowser WebBrowser
        {
            get { return _webBrowser; }
        }

        #endregion
    }
}
