using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace Galmevan.BeeKit.CodeBaseAdaptation.Upgrade
{
    /// <summary>
    /// Upgrades a solution document from one code base version to another with the stylesheet
    /// the newer version provides: Upgrade/&lt;from version&gt;.xslt in its folder.
    /// </summary>
    public sealed class SolutionUpgrader
    {
        /// <summary>
        /// The folder of a code base version holding its upgrade stylesheets.
        /// </summary>
        private const string UpgradeDirectoryName = "Upgrade";

        /// <summary>
        /// The pool holding the versions.
        /// </summary>
        private readonly CodeBasePoolManager _pool;

        /// <summary>
        /// Creates a <see cref="SolutionUpgrader"/> instance.
        /// </summary>
        /// <param name="pool">The pool holding the versions.</param>
        internal SolutionUpgrader(CodeBasePoolManager pool)
        {
            _pool = pool;
        }

        /// <summary>
        /// Transforms a solution document with the upgrade stylesheet.
        /// </summary>
        /// <param name="upgradeFileInfo">The versions to upgrade from and to.</param>
        /// <param name="solutionXml">The solution document.</param>
        /// <returns>The text of the upgraded solution document.</returns>
        /// <exception cref="FileNotFoundException">The newer version has no stylesheet for the older one.</exception>
        public string TransformSolutionString(UpgradeFileInfo upgradeFileInfo, XmlDocument solutionXml)
        {
            CodeBase codeBase = _pool.FindCodeBase(upgradeFileInfo.ToVersion);
            string styleSheet = Path.Combine(Path.Combine(codeBase.DirectoryPath, UpgradeDirectoryName),
                upgradeFileInfo.FromVersion.VersionString + ".xslt");

            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(styleSheet);

            StringBuilder builder = new StringBuilder();
            using (StringWriter writer = new StringWriter(builder))
            {
                transform.Transform(solutionXml, null, writer);
            }
            return builder.ToString();
        }

        /// <summary>
        /// The versions a solution is upgraded from and to.
        /// </summary>
        public sealed class UpgradeFileInfo
        {
            private readonly GalmevanVersion _fromVersion;
            private readonly GalmevanVersion _toVersion;

            /// <summary>
            /// Creates an <see cref="UpgradeFileInfo"/> instance.
            /// </summary>
            /// <param name="fromVersion"><see cref="FromVersion"/></param>
            /// <param name="toVersion"><see cref="ToVersion"/></param>
            public UpgradeFileInfo(GalmevanVersion fromVersion, GalmevanVersion toVersion)
            {
                _fromVersion = fromVersion;
                _toVersion = toVersion;
            }

            /// <summary>
            /// Gets the version the solution is upgraded from.
            /// </summary>
            public GalmevanVersion FromVersion
            {
                get
                {
                    return _fromVersion;
                }
            }

            /// <summary>
            /// Gets the version the solution is upgraded to.
            /// </summary>
            public GalmevanVersion ToVersion
            {
                get
                {
                    return _toVersion;
                }
            }
        }
    }
}
