/*
 * Startup routine that makes sure a codebase location is configured and then refreshes the
 * codebase pool. If the location is missing, or the refresh throws one of the two handled
 * exceptions, the invalid-or-missing-codebase command runs. Any non-empty result from the refresh
 * is shown as a version warning.
 */
using System.IO;

using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Workflow;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Configuration;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Galmevan.BeeKit.Windows
{
    /// <summary>
    /// Initializes the codebase when the application starts
    /// </summary>
    internal static class ComponentInitializer
    {
        public static void Initialize()
        {
            // Initializing Codebase raw data to proper data structures.
			// This is required invocation before having first reference at any codebase public member
            var globalSettings = CodeBaseSettings.Instance;
            // With no location defined, the command runs and the pool refresh is skipped entirely.
            if (!globalSettings.IsCodeBaseLocationDefined())
            {
                new InvalidOrMissingCodeBaseCommand(null).Execute();
                return;
            }

            try
            {
                var ret = CodeBasePoolManager.Instance.Refresh();
                // An empty collection means nothing is shown; any entries go to the version
                // warning.
                if (ret.Count > 0)
                {
                    UserMessage.WarningVersionError(ret);
                }
            }
            catch (CodeBasePoolManager.CodeBaseLocationValueException ex)
            {
				// Both handled exception kinds are published first and their message is then
				// passed to the command; any other exception type propagates to the caller.
				Microsoft.ApplicationBlocks.ExceptionManagement.ExceptionManager.Publish(ex);
                new InvalidOrMissingCodeBaseCommand(null, ex.Message).Execute();
            }
            catch (DirectoryNotFoundException ex)
            {
				Microsoft.ApplicationBlocks.ExceptionManagement.ExceptionManager.Publish(ex);
                new InvalidOrMissingCodeBaseCommand(null, ex.Message).Execute();
            }
        }

        /// <summary>
        /// The body is empty, so calling this has no effect.
        /// </summary>
        public static void Dispose()
        {
        }
    }
}
