/*
 * Contract for a solution explorer view. Paired enter and leave events report changes in the
 * focused solution, project and component. Query methods return the current selection, and two
 * more methods expand or collapse the view.
 */
using System;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.Windows.Forms
{
	internal interface ISolutionExplore
	{
		/// <summary>
		/// Each event passes the affected object wrapped in ObjectEventArgs.
		/// </summary>
		event EventHandler<ObjectEventArgs<BeeBuilderSolution>> SolutionEnter;
		event EventHandler<ObjectEventArgs<BeeBuilderSolution>> SolutionLeave;

		event EventHandler<ObjectEventArgs<BeeBuilderProject>> ProjectEnter;
		event EventHandler<ObjectEventArgs<BeeBuilderProject>> ProjectLeave;

		event EventHandler<ObjectEventArgs<ComponentBase>> ComponentEnter;
		event EventHandler<ObjectEventArgs<ComponentBase>> ComponentLeave;

		BeeBuilderProject GetSelectedProject();
		ComponentBase GetSelectedComponent();
		IComponentContainer GetSelectedComponentContainer();

		void ExpandAll();
		void Collapse();
	}
}
