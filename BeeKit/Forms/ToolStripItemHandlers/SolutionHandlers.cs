
/*
 * Three singleton menu handlers for solution actions: upgrading the current solution, upgrading an
 * exported solution, and showing solution properties. Each passes two resource strings to the
 * base. Only the current-solution upgrade also passes a third resource value; the other two pass
 * null.
 */
namespace Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers
{
	internal class UpgradeCurrentSolutionHandler : ToolStripItemHandlerBase
	{
		private UpgradeCurrentSolutionHandler() :	// constant values are taken from Properties.Resources class
			base(
					Properties.Resources.MenuUpgradeCurrentSolution,
					Properties.Resources.MenuUpgradeCurrentSolutionTT,
					Properties.Resources.UpdateCodebase
					)
		{}

		public static UpgradeCurrentSolutionHandler Instance
		{
			get { return _instance; }
		}
		/// <summary>
		/// Built once during static initialization; the private constructor leaves Instance as the
		/// only way to reach the handler.
		/// </summary>
		private static readonly UpgradeCurrentSolutionHandler _instance = new UpgradeCurrentSolutionHandler();
    }

    internal class UpgradeExportedSolutionHandler : ToolStripItemHandlerBase
    {
        private UpgradeExportedSolutionHandler() :	// constant values are taken from Properties.Resources class
            base(
                    Properties.Resources.MenuUpgradeExportedSolution,
                    Properties.Resources.MenuUpgradeExportedSolutionTT,
                     null
                    )
        { }

        public static UpgradeExportedSolutionHandler Instance
        {
            get { return _instance; }
        }
        /// <summary>
        /// Follows the same pattern, so every access returns this one object.
        /// </summary>
        private static readonly UpgradeExportedSolutionHandler _instance = new UpgradeExportedSolutionHandler();
    }

	internal class SolutionPropertiesHandler : ToolStripItemHandlerBase
	{
		/// <summary>
		/// Uses the same two resources as ProjectPropertiesHandler, so both handlers are
		/// constructed from identical base arguments.
		/// </summary>
		private SolutionPropertiesHandler() :	// constant values are taken from Properties.Resources class
			base(
					Properties.Resources.MenuProperties,
					Properties.Resources.MenuPropertiesTT,
                     null
					)
		{}

		public static SolutionPropertiesHandler Instance
		{
			get { return _instance; }
		}
		private static readonly SolutionPropertiesHandler _instance = new SolutionPropertiesHandler();
	}
}
