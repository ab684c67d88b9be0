using System;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Represents the eventargs passed in when an upgrade to a solution has been performed.
    /// </summary>
    public sealed class SolutionUpgradedEventArgs : EventArgs
    {
        private readonly string _fromVersion;
        private readonly string _toVersion;
        /// <summary>
        /// The initializer is always replaced by the constructor argument, so the field reflects
        /// only what the caller passes.
        /// </summary>
        private readonly bool _isUpgraded = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionUpgradedEventArgs"/> class.
        /// </summary>
        /// <param name="fromVersion">From version.</param>
        /// <param name="toVersion">To version.</param>
        /// <param name="upgraded">Whether the solution was upgraded.</param>
        public SolutionUpgradedEventArgs(string fromVersion, string toVersion, bool upgraded)
        {
            // The version strings are stored as given; no check is made that they differ or that
            // toVersion is newer, so a caller may report IsUpgraded false with both versions set.
            _isUpgraded = upgraded;
            _fromVersion = fromVersion;
            _toVersion = toVersion;
        }

        /// <summary>
        /// Gets a value indicating whether this solution is upgraded.
        /// </summary>
        /// <value><c>true</c> if this instance is upgraded; otherwise, <c>false</c>.</value>
        public bool IsUpgraded
        {
            get { return _isUpgraded; }
        }

        /// <summary>
        /// Gets the version that is being replaced.
        /// </summary>
        /// <value>From version.</value>
        public string FromVersion
        {
            get { return _fromVersion; }
        }

        /// <summary>
        /// Gets the version that is being replaced with.
        /// </summary>
        /// <value>To version.</value>
        public string ToVersion
        {
            get { return _toVersion; }
        }
    }
}
