namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Identifies an exported file to upgrade: its project and its destination path. Two keys
    /// with the same project name and path are equal.
    /// </summary>
    public sealed class UpgradeActionKey
    {
        readonly string _projectName;
        readonly string _relativeDestinationPath;

        public UpgradeActionKey(string projectName, string relativeDestinationPath)
        {
            _projectName = projectName ?? "";
            _relativeDestinationPath = relativeDestinationPath ?? "";
        }

        public string ProjectName
        {
            get { return _projectName; }
        }

        public string RelativeDestinationPath
        {
            get { return _relativeDestinationPath; }
        }

        public override bool Equals(object obj)
        {
            UpgradeActionKey other = obj as UpgradeActionKey;
            return other != null && other._projectName == _projectName
                && other._relativeDestinationPath == _relativeDestinationPath;
        }

        public override int GetHashCode()
        {
            return _projectName.GetHashCode() ^ (_relativeDestinationPath.GetHashCode() * 31);
        }
    }
}
