using System.IO;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Proposes to overwrite an exported file whose version changed with the new version, its
    /// settings written; the user may decline through <see cref="DoOverwrite"/>.
    /// </summary>
    public sealed class OverwriteAction : UpgradeActionBase
    {
        bool _doOverwrite = true;

        public OverwriteAction(ComponentFile file)
            : base(file)
        {
        }

        public bool DoOverwrite
        {
            get { return _doOverwrite; }
            set { _doOverwrite = value; }
        }

        public override void Execute(FileInfo sourceFile, FileInfo destinationFile)
        {
            if (DoOverwrite)
            {
                ProjectDirectoryUpgrader.UpgradeFile(File, sourceFile, destinationFile);
            }
        }
    }
}
