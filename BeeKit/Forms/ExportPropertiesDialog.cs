namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Picks the projects whose property values are written into their exported files.
    /// </summary>
    public class ExportPropertiesDialog : SelectProjectsDialog
    {
        public ExportPropertiesDialog()
            : base("Export Properties", "Select the projects whose property values are written into their exported files.")
        {
        }
    }
}
