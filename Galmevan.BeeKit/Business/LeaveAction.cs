using System.IO;
using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Leaves an exported file as it is: its version did not change.
    /// </summary>
    public sealed class LeaveAction : UpgradeActionBase
    {
        public LeaveAction(ComponentFile file)
            : base(file)
        {
        }

        public override void Execute(FileInfo sourceFile, FileInfo destinationFile)
        {
        }
    }
}
