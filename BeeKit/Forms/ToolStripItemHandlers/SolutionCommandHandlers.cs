/*
 * Defines singleton menu and toolbar handlers for solution commands. Each handler passes a
 * localized caption, a tooltip resource and an optional image to ToolStripItemHandlerBase. Each is
 * created once, when its type initializes, and exposed through Instance behind a private
 * constructor, so every place that shows the command shares one handler object. None of them adds
 * any behavior beyond that base constructor call.
 */
using Galmevan.BeeKit.HelperTools.Reporting;
using Galmevan.BeeKit.Windows.Properties;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers
{
    /// <summary>
    /// Passes null as the image, so this command has a caption and tooltip but no picture.
    /// </summary>
    class ExpandSolutionTreeHandler : ToolStripItemHandlerBase
    {
        /// <summary>
        /// Created eagerly when the type initializes; Instance always returns this same object.
        /// </summary>
        private static readonly ExpandSolutionTreeHandler _instance = new ExpandSolutionTreeHandler();

        /// <summary>
        /// The implicit private constructor leaves Instance as the only way to obtain the handler.
        /// </summary>
        ExpandSolutionTreeHandler() : base(Properties.Resources.MenuExpandSolutionTree, Properties.Resources.MenuExpandSolutionTreeTT, null) { }

        public static ExpandSolutionTreeHandler Instance { get { return _instance; } }
    }

    class CollapseSolutionTreeHandler : ToolStripItemHandlerBase
    {
        private static readonly CollapseSolutionTreeHandler _instance = new CollapseSolutionTreeHandler();

        CollapseSolutionTreeHandler() : base(Properties.Resources.MenuCollapseSolutionTree, Properties.Resources.MenuCollapseSolutionTreeTT, null) { }

        public static CollapseSolutionTreeHandler Instance { get { return _instance; } }
    }

    /// <summary>
    /// Resources and Properties.Resources refer to the same resource class here, because of the
    /// using directive for the Properties namespace.
    /// </summary>
    class NewSolutionHandler : ToolStripItemHandlerBase
    {
        private static readonly NewSolutionHandler _instance = new NewSolutionHandler();

        NewSolutionHandler() :
            base(Properties.Resources.MenuNewSolution, Properties.Resources.MenuNewSolutionTT, Resources.NewFolderHS) {
        }

        public static NewSolutionHandler Instance { get { return _instance; } }
    }

    class OpenSolutionHandler : ToolStripItemHandlerBase
    {
        private static readonly OpenSolutionHandler _instance = new OpenSolutionHandler();

        OpenSolutionHandler() :
            base(Properties.Resources.MenuOpenSolution, Properties.Resources.MenuOpenSolutionTT, Resources.openfolderHS) {
        }

        public static OpenSolutionHandler Instance { get { return _instance; } }
    }

    /// <summary>
    /// Like the tree commands, the demo entry passes null instead of an image.
    /// </summary>
    class OpenDemoSolutionHandler : ToolStripItemHandlerBase
    {
        private static readonly OpenDemoSolutionHandler _instance = new OpenDemoSolutionHandler();

        OpenDemoSolutionHandler() : base(Properties.Resources.MenuOpenDemoSolution, Properties.Resources.MenuOpenDemoSolutionTT, null) { }

        public static OpenDemoSolutionHandler Instance { get { return _instance; } }

    }

    /// <summary>
    /// Close and Save As have no image; Save, Validate and Export each pass a bitmap from the
    /// resources.
    /// </summary>
    class CloseSolutionHandler : ToolStripItemHandlerBase
    {
        private static readonly CloseSolutionHandler _instance = new CloseSolutionHandler();

        CloseSolutionHandler() : base(Properties.Resources.MenuCloseSolution, Properties.Resources.MenuCloseSolutionTT, null) { }

        public static CloseSolutionHandler Instance { get { return _instance; } }
    }

    class SaveSolutionHandler : ToolStripItemHandlerBase
    {
        private static readonly SaveSolutionHandler _instance = new SaveSolutionHandler();

        SaveSolutionHandler() :
            base(Properties.Resources.MenuSave, Properties.Resources.MenuSaveTT, Resources.saveHS) {
        }

        public static SaveSolutionHandler Instance { get { return _instance; } }
    }

    class SaveAsSolutionHandler : ToolStripItemHandlerBase
    {
        private static readonly SaveAsSolutionHandler _instance = new SaveAsSolutionHandler();

        SaveAsSolutionHandler() : base(Properties.Resources.MenuSaveAs, Properties.Resources.MenuSaveAsTT, null) { }

        public static SaveAsSolutionHandler Instance { get { return _instance; } }
    }

    /// <summary>
    /// A multi-line constructor initializer; it follows the same caption, tooltip, image pattern.
    /// </summary>
    class ValidateSolutionHandler : ToolStripItemHandlerBase
    {
        private static readonly ValidateSolutionHandler _instance = new ValidateSolutionHandler();

        ValidateSolutionHandler() :
            base(Properties.Resources.MenuValidateSolution, Properties.Resources.MenuValidateSolutionTT, Resources.ValidateSolution) { }

        public static ValidateSolutionHandler Instance { get { return _instance; } }
    }

    class ExportSolutionHandler : ToolStripItemHandlerBase
    {
        private static readonly ExportSolutionHandler _instance = new ExportSolutionHandler();

        ExportSolutionHandler() :
            base(Properties.Resources.MenuExportSolution, Properties.Resources.MenuExportSolutionTT, Resources.ExportSolution) { }

        public static ExportSolutionHandler Instance { get { return _instance; } }
    }
}
