using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.HelperTools.Reporting
{
    /// <summary>
    /// Writes a plain-text report of the open solution (its projects, their components and the
    /// property values) beside the solution file and tells the user where.
    /// </summary>
    internal class SolutionReportCommand : IHelperToolCommand
    {
        private const string Caption = "Solution Report";

        #region IHelperToolCommand Members

        /// <summary>
        /// Only I/O and access errors are shown to the user; other exceptions, such as from an
        /// invalid path, reach the caller.
        /// </summary>
        public void Execute(BeeBuilderSolution solution)
        {
            if (solution == null)
            {
                MessageBox.Show("Open a solution first.", Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                string reportFilename = WriteReport(solution);
                MessageBox.Show("The report was written to " + reportFilename, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show(ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Writes the report to &lt;solution file name&gt;.report.txt in the solution's folder,
        /// replacing an earlier one, and returns its path.
        /// </summary>
        public string WriteReport(BeeBuilderSolution solution)
        {
            // The whole report is built in memory and written in one call, so a failure while
            // building it leaves no partial file.
            StringBuilder report = new StringBuilder();
            report.AppendLine("Solution: " + solution.Name);
            report.AppendLine("Description: " + solution.Description);
            report.AppendLine("Code base version: " + solution.CodeBase.Version.VersionString);
            report.AppendLine("File: " + solution.FullFilename);
            foreach (BeeBuilderProject project in solution.Projects)
            {
                report.AppendLine();
                report.AppendLine("Project: " + project.Name);
                report.AppendLine("  Description: " + project.Description);
                AppendComponents(report, project.Components, "  ");
            }

            // ChangeExtension replaces only the last extension, e.g. "C:\Work\Demo.sln" gives
            // "C:\Work\Demo.report.txt".
            string reportFilename = Path.GetFullPath(Path.ChangeExtension(solution.FullFilename, ".report.txt"));
            File.WriteAllText(reportFilename, report.ToString());
            return reportFilename;
        }

        /// <summary>
        /// One line per component and, indented below it, one per property and the components it
        /// holds.
        /// </summary>
        private static void AppendComponents(StringBuilder report, IEnumerable<ComponentBase> components, string indent)
        {
            foreach (ComponentBase component in components)
            {
                // Null entries are skipped rather than printed.
                if (component == null)
                {
                    continue;
                }
                report.AppendLine(indent + "Component: " + component.Name);
                foreach (IProperty property in component.Properties)
                {
                    IValueProperty valueProperty = property as IValueProperty;
                    // Properties that are not IValueProperty still get a line, ending in " = ".
                    report.AppendLine(indent + "  " + property.Name + " = " + ((valueProperty != null) ? valueProperty.Value : string.Empty));
                }
                IComponentContainer container = component as IComponentContainer;
                if (container != null)
                {
                    // Nested components go one level deeper, two more spaces each, e.g. "
                    // Component:" then "    Component:".
                    AppendComponents(report, container.Components, indent + "  ");
                }
            }
        }
    }
}
