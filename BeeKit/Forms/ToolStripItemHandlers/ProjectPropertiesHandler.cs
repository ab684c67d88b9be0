/*
 * Singleton menu handler for project properties, built from two resource strings with null as the
 * third base argument.
 */
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;

namespace Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers
{
	internal class ProjectPropertiesHandler : ToolStripItemHandlerBase
	{
		private ProjectPropertiesHandler() :	// constant values are taken from Properties.Resources class
			base(
					Properties.Resources.MenuProperties,
					Properties.Resources.MenuPropertiesTT,
                     null
					)
		{}

		public static ProjectPropertiesHandler Instance
		{
			get { return _instance; }
		}
		/// <summary>
		/// Created once during static initialization; the private constructor makes Instance the
		/// only access point.
		/// </summary>
		private static readonly ProjectPropertiesHandler _instance = new ProjectPropertiesHandler();
	}
}
