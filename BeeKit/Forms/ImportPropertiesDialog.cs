namespace Galmevan.BeeKit.Windows.Forms
{
    /// <summary>
    /// Picks the projects whose property values are read back from their exported files.
    /// </summary>
    public class ImportPropertiesDialog : SelectProjectsDialog
    {
        public ImportPropertiesDialog()
            : base("Import Properties", "Select the projects whose property values are read back from their exported files.")
        {
        }
    }
}
