/*
 * Six singleton handlers hold the project-level commands, each reached only through its Instance
 * property because its constructor is private. Each passes resource text, a tooltip and an
 * optional image to ToolStripItemHandlerBase. The base class builds one shared context-menu item
 * that starts disabled. A click on any registered item runs whatever Command has been assigned, so
 * all menu entries and buttons bound to one handler stay in step.
 */
namespace Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers
{
    /// <summary>
    /// Menu handlers for the projects of the open solution; each is a singleton like the solution
    /// handlers.
    /// </summary>
    class NewProjectHandler : ToolStripItemHandlerBase
    {
        /// <summary>
        /// The static field initializer creates the single object once per type, so no lock is
        /// needed around it.
        /// </summary>
        private static readonly NewProjectHandler _instance = new NewProjectHandler();

        /// <summary>
        /// With a null image the context-menu item has no icon, and AddToolStripItem leaves the
        /// image of each registered item as it was.
        /// </summary>
        NewProjectHandler() : base(Properties.Resources.MenuNewProject, Properties.Resources.MenuNewProjectTT, null) { }

        public static NewProjectHandler Instance { get { return _instance; } }
    }

    class ImportProjectHandler : ToolStripItemHandlerBase
    {
        private static readonly ImportProjectHandler _instance = new ImportProjectHandler();

        ImportProjectHandler() : base(Properties.Resources.MenuImportProject, Properties.Resources.MenuImportProjectTT, null) { }

        public static ImportProjectHandler Instance { get { return _instance; } }
    }

    class RemoveProjectHandler : ToolStripItemHandlerBase
    {
        private static readonly RemoveProjectHandler _instance = new RemoveProjectHandler();

        RemoveProjectHandler() : base(Properties.Resources.MenuRemoveProject, Properties.Resources.MenuRemoveProjectTT, null) { }

        public static RemoveProjectHandler Instance { get { return _instance; } }
    }

    /// <summary>
    /// Shows the same image as Validate Solution.
    /// </summary>
    class ValidateProjectHandler : ToolStripItemHandlerBase
    {
        private static readonly ValidateProjectHandler _instance = new ValidateProjectHandler();

        ValidateProjectHandler() :
            base(Properties.Resources.MenuValidateProject, Properties.Resources.MenuValidateProjectTT, Properties.Resources.ValidateSolution) { }

        public static ValidateProjectHandler Instance { get { return _instance; } }
    }

    /// <summary>
    /// One handler serves the solution menu, the project menu and the toolbar button.
    /// </summary>
    class ImportPropertiesHandler : ToolStripItemHandlerBase
    {
        private static readonly ImportPropertiesHandler _instance = new ImportPropertiesHandler();

        /// <summary>
        /// Because this handler has an image, AddToolStripItem replaces the image of every
        /// registered item with it. Menu entries and the toolbar button therefore look the same.
        /// </summary>
        ImportPropertiesHandler() :
            base(Properties.Resources.MenuImportProperties, Properties.Resources.MenuImportPropertiesTT, Properties.Resources.ImportProperties) { }

        public static ImportPropertiesHandler Instance { get { return _instance; } }
    }

    class ExportPropertiesHandler : ToolStripItemHandlerBase
    {
        private static readonly ExportPropertiesHandler _instance = new ExportPropertiesHandler();

        /// <summary>
        /// The image given here overwrites the image of each item added later, just as the import
        /// handler does.
        /// </summary>
        ExportPropertiesHandler() :
            base(Properties.Resources.MenuExportProperties, Properties.Resources.MenuExportPropertiesTT, Properties.Resources.ExportProperties) { }

        public static ExportPropertiesHandler Instance { get { return _instance; } }
    }
}
