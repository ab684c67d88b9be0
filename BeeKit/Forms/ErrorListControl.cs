using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.Validation;

namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Shows the validation errors of the solution and its projects
    /// </summary>
    /// <remarks>
    /// This class listens to the validation events of the current solution
    /// and its projects and fills the error list view with the reported
    /// errors, switching the containing tab control to the error tab.
    /// </remarks>
    internal class ErrorListControl
    {        
        #region Variables

        private readonly ListView _errorList;

        private readonly TabControl _parentTabControl;

        #endregion

        #region Construction

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="errorList">the list view control that is used to show the validation errors</param>
        /// <param name="tabControl">the tab control the list view is contained in</param>
        public ErrorListControl (ListView errorList, TabControl tabControl)
        {
            _errorList = errorList;
            _parentTabControl = tabControl;

            // Solution-level events are bound only after a solution is added and unbound while it
            // is being removed, so handlers never hang on a discarded solution.
            SolutionManager.Instance.SolutionAdded += SolutionAdded;
            SolutionManager.Instance.SolutionRemoving += SolutionRemoving;
        }

        void SolutionAdded (object sender, System.EventArgs e)
        {
            // This reads Instance.Solution at event time rather than getting it from the event
            // args, so the manager must already hold the new solution.
            ChangeSolutionEventsBinding (SolutionManager.Instance.Solution, true);
        }

        void SolutionRemoving(object sender, System.EventArgs e)
        {
            // Unbinding runs before the solution is gone, so the same object is used for += and
            // -=. The list is then cleared so stale errors do not outlive it.
            ChangeSolutionEventsBinding (SolutionManager.Instance.Solution, false);
            ErrorList.Items.Clear ();
        }
                
        /// <summary>
        /// Used to add the class of its handler methods to the event listeners
        /// </summary>
        private void ChangeSolutionEventsBinding (BeeBuilderSolution solution, bool doListen)
        {            
            if (doListen)
            {
                // The solution and each of its current projects are bound in one pass. Projects
                // added later are bound through ProjectAdded.
                solution.Validated += solution_Validated;
                solution.ProjectAdded += solution_ProjectAdded;
                solution.ProjectRemoved += solution_ProjectRemoved;
            }
            else
            {
                solution.Validated -= solution_Validated;
                solution.ProjectAdded -= solution_ProjectAdded;
                solution.ProjectRemoved -= solution_ProjectRemoved;
            }

            // Projects are walked in both directions, so removing a solution also detaches every
            // project handler.
            foreach (BeeBuilderProject project in solution.Projects)
            {
                ChangeProjectEventsBinding (project, doListen);
            }
        }

        #endregion

        #region Private Methods

        private void solution_Validated (object sender, SolutionValidatedEventArgs e)
        {
            // Each validation replaces the whole list instead of appending to it.
            ErrorList.Items.Clear ();
            ListViewItem item;
            foreach (ProjectErrors projectErrors in e.Errors)
            {
                // Projects that are valid add nothing, so an all-valid result leaves the list
                // empty.
                if (!projectErrors.IsValid)
                {
                    foreach (ValidationErrorBaseType error in projectErrors.Errors)
                    {
                        // Schema errors keep the origin as is. Other errors are prefixed with the
                        // project name, e.g. "Demo: main.c".
                        if (error is ValidationErrorSchema)
                        {
                            item = new ListViewItem (new string[] { error.Error, error.HelpPrioritized, error.Origin });
                        }
                        else
                        {
                            item = new ListViewItem (new string[] { error.Error, error.HelpPrioritized, projectErrors.Project.Name + ": " + error.Origin });
                        }
                        item.Tag = error;
                        ErrorList.Items.Add (item);
                    }
                }
            }
            // This brings the error tab, assumed to be index 0, to the front after every
            // validation, even when no errors were found.
            if (TabControl.SelectedIndex != 0)
            {
                TabControl.SelectedIndex = 0;
            }
        }

        private void project_Validated (object sender, ValidatedEventArgs e)
        {
            // A single project's validation also clears errors from other projects, so the list
            // shows only the most recent result.
            ErrorList.Items.Clear ();
            ListViewItem item;
            // The sender must be a BeeBuilderProject; any other sender throws an
            // InvalidCastException.
            BeeBuilderProject project = (BeeBuilderProject)sender;
            
            foreach (ValidationErrorBaseType error in e.Errors)
            {
                if (error is ValidationErrorSchema)
                {
                    item = new ListViewItem (new string[] { error.Error, error.HelpPrioritized, error.Origin });
                }
                else
                {
                    item = new ListViewItem (new string[] { error.Error, error.HelpPrioritized, project.Name + ": " + error.Origin });
                }
                item.Tag = error;
                ErrorList.Items.Add (item);
            }
            if (TabControl.SelectedIndex != 0)
            {
                TabControl.SelectedIndex = 0;
            }
        }

        private void solution_ProjectAdded (object sender, BeeBuilderSolution.ProjectEventArgs e)
        {
            ChangeProjectEventsBinding (e.Project, true);
        }

        private void solution_ProjectRemoved (object sender, BeeBuilderSolution.ProjectEventArgs e)
        {
            ChangeProjectEventsBinding (e.Project, false);
        }

        private void ChangeProjectEventsBinding (BeeBuilderProject project, bool doListen)
        {
            if (doListen)
            {
                project.Validated += project_Validated;
            }
            else
            {
                project.Validated -= project_Validated;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list view control used for the validation errors
        /// </summary>
        public ListView ErrorList
        {
            get { return _errorList; }
        }

        /// <summary>
        /// Gets the tab control this list view is contained in (used for switching the tabs)
        /// </summary>
        public TabControl TabControl
        {
            get { return _parentTabControl; }
        }

        #endregion
    }
}
