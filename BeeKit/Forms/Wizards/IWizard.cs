using Galmevan.BeeKit.Business;

namespace Galmevan.BeeKit.Windows.Forms.Wizards
{
	/// <summary>
	/// All wizards should implement this interface
	/// </summary>
	public interface IWizard
	{
		string Name { get; }
		/// <summary>
		/// Overloads let a wizard run on a whole solution or on a single project.
		/// </summary>
		void Execute(BeeBuilderSolution solution);
		void Execute(BeeBuilderProject project);
	}
}
