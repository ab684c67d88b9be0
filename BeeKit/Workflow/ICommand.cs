namespace Galmevan.BeeKit.Windows.Workflow
{
	/// <summary>
	/// Classes that implement ICommand encapsulate an operation.
	/// </summary>
	internal interface ICommand
	{
		/// <summary>
		/// Runs the operation and returns a bool result; ComponentInitializer ignores it.
		/// </summary>
		bool Execute();
	}
}
