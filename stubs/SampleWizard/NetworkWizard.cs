// Sample of an external wizard, outside code that BeeKit's WizardManager loads from the code base's
// Wizards folder (this project builds into stubs/codebase/2.0/Wizards). The sample code base names it
// in the wizard attribute of its demo solution and of its template projects.
using System.Collections.Generic;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Windows;
using Galmevan.BeeKit.Windows.Forms.Wizards;

namespace SampleWizard
{
    /// <summary>
    /// Fits projects into the network of their solution: describes each project by its place in the
    /// solution, and gives a project joining the open solution the radio channel and PAN id of the
    /// solution's first project.
    /// </summary>
    public class NetworkWizard : IWizard
    {
        private static readonly string[] NetworkProperties = { "gChannel_c", "gPanId_c" };

        public string Name
        {
            get { return "NetworkWizard"; }
        }

        /// <summary>
        /// Describes each project of the solution that has no description.
        /// </summary>
        public void Execute(BeeBuilderSolution solution)
        {
            foreach (BeeBuilderProject project in solution.Projects)
            {
                if (project.Description.Length == 0)
                {
                    Describe(project, solution);
                }
            }
        }

        /// <summary>
        /// Runs on a project before it is added to the open solution.
        /// </summary>
        public void Execute(BeeBuilderProject project)
        {
            BeeBuilderSolution solution = SolutionManager.Instance.Solution;
            if (solution.Projects.Count > 0)
            {
                foreach (string name in NetworkProperties)
                {
                    ValueProperty source = Find(solution.Projects[0].Components, name);
                    ValueProperty target = Find(project.Components, name);
                    if (source != null && target != null)
                    {
                        try
                        {
                            target.Value = source.Value;
                        }
                        catch (ValueProperty.PropertyInvalidValueException)
                        {
                            // The first project's value is not valid here: the project keeps its own.
                        }
                    }
                }
            }
            Describe(project, solution);
        }

        private static void Describe(BeeBuilderProject project, BeeBuilderSolution solution)
        {
            project.Description = string.Format("{0} board of {1}.", project.Name, solution.Name);
        }

        private static ValueProperty Find(IEnumerable<ComponentBase> components, string name)
        {
            foreach (ComponentBase component in components)
            {
                foreach (IProperty property in component.Properties)
                {
                    if (property.Name == name && property is ValueProperty)
                    {
                        return (ValueProperty)property;
                    }
                }
                IComponentContainer container = component as IComponentContainer;
                ValueProperty found = (container == null) ? null : Find(container.Components, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
