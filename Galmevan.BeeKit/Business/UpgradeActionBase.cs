using System.IO;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// What upgrading does with a file that is already exported.
    /// </summary>
    public abstract class UpgradeActionBase
    {
        readonly ComponentFile _file;

        protected UpgradeActionBase(ComponentFile file)
        {
            _file = file;
        }

        /// <summary>
        /// The file of the upgraded project.
        /// </summary>
        public ComponentFile File
        {
            get { return _file; }
        }

        /// <summary>
        /// Upgrades the exported destination file from the new source file.
        /// </summary>
        public abstract void Execute(FileInfo sourceFile, FileInfo destinationFile);
    }
}
