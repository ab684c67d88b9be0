using System;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Shows the state of the program in the first label of the status strip: no solution, the
    /// open solution and its code base version, or the solution export running on it.
    /// </summary>
    internal class StatusStripControl
    {
        #region Variables

        private const string NoSolutionText = "Ready";

        private readonly StatusStrip _statusStrip;

        #endregion

        #region Construction

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="statusStrip">the status strip whose first item is the status label</param>
        public StatusStripControl(StatusStrip statusStrip)
        {
            _statusStrip = statusStrip;

            SolutionManager.Instance.SolutionAdded += delegate { ShowText(SolutionText()); SolutionManager.Instance.Solution.NameChanged += Solution_NameChanged; };
            SolutionManager.Instance.SolutionRemoving += delegate { SolutionManager.Instance.Solution.NameChanged -= Solution_NameChanged; ShowText(NoSolutionText); };
            SolutionManager.Instance.ExporterAdded += delegate { ShowText("Exporting the solution..."); };
            SolutionManager.Instance.ExporterRemoving += delegate { ShowText(SolutionText()); };

            ShowText(NoSolutionText);
        }

        #endregion

        #region Private Methods

        private void Solution_NameChanged(object sender, EventArgs e)
        {
            ShowText(SolutionText());
        }

        private static string SolutionText()
        {
            BeeBuilderSolution solution = SolutionManager.Instance.Solution;
            if (solution == null)
            {
                return NoSolutionText;
            }
            return string.Format("Solution '{0}' (code base {1})", solution.Name, solution.CodeBase.Version.VersionString);
        }

        /// <summary>
        /// The exporter is set from its worker thread, so the text is set on the strip's thread.
        /// The solution manager outlives the window, so a closed window's strip is left alone.
        /// </summary>
        private void ShowText(string text)
        {
            if (StatusStrip.IsDisposed)
            {
                return;
            }
            if (StatusStrip.InvokeRequired)
            {
                StatusStrip.Invoke(new Action<string>(ShowText), text);
                return;
            }
            StatusLabel.Text = text;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the status strip
        /// </summary>
        public StatusStrip StatusStrip
        {
            get { return _statusStrip; }
        }

        /// <summary>
        /// Gets the label the state is shown in
        /// </summary>
        public ToolStripItem StatusLabel
        {
            get { return _statusStrip.Items[0]; }
        }

        #endregion
    }
}
