using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Windows.Forms.Editors
{
	/// <summary>
	/// Property editors should implement this interface
	/// </summary>
	public interface IPropertyEditor
	{
		string Name { get; }
		/// <summary>
		/// Edits the given property; the bool reports the editor's outcome.
		/// </summary>
		bool Execute(ComponentPropertyBase property);
	}
}
