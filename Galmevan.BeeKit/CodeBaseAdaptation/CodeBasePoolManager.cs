using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using Galmevan.BeeKit.CodeBaseAdaptation.Configuration;
using Galmevan.BeeKit.CodeBaseAdaptation.Properties;
using Galmevan.BeeKit.CodeBaseAdaptation.Upgrade;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// The pool of code base versions found at the code base location: each sub-folder holding a
    /// CodeBase.xml is one version. The one instance is shared by the whole program.
    /// </summary>
    public sealed class CodeBasePoolManager
    {
        /// <summary>
        /// The file that makes a folder a code base version.
        /// </summary>
        private const string CodeBaseFilename = "CodeBase.xml";

        /// <summary>
        /// The one instance.
        /// </summary>
        private static readonly CodeBasePoolManager _instance = new CodeBasePoolManager();

        /// <summary>
        /// The code bases of the pool, lowest version first.
        /// </summary>
        private List<CodeBase> _codeBases = new List<CodeBase>();

        /// <summary>
        /// The upgrader of solutions between the pool's versions.
        /// </summary>
        private readonly SolutionUpgrader _solutionUpgrader;

        /// <summary>
        /// The licence held by the pool, or null.
        /// </summary>
        private cll.License _license;

        private CodeBasePoolManager()
        {
            _solutionUpgrader = new SolutionUpgrader(this);
        }

        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static CodeBasePoolManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Builds the pool from the stored code base location, loading the components of each
        /// version, and asks the licence server for a licence if none is held yet. A version that
        /// cannot be read is published and left out; the pool is replaced only when the new one
        /// holds a version.
        /// </summary>
        /// <returns>The versions that need a newer builder: version text to message.</returns>
        /// <exception cref="CodeBaseLocationValueException">No location is stored or it holds no code base.</exception>
        /// <exception cref="DirectoryNotFoundException">The location does not exist.</exception>
        public Hashtable Refresh()
        {
            string location = CodeBaseSettings.Instance.CodeBaseLocation;
            if (string.IsNullOrEmpty(location))
            {
                throw new CodeBaseLocationValueException(Resources.ExceptionCodeBaseLocationNotDefined);
            }
            if (!Directory.Exists(location))
            {
                throw new DirectoryNotFoundException(string.Format(Resources.ExceptionCodeBaseLocationNotFound, location));
            }

            Hashtable versionMismatches = new Hashtable();
            List<CodeBase> codeBases = new List<CodeBase>();
            foreach (string directory in Directory.GetDirectories(location))
            {
                if (!File.Exists(Path.Combine(directory, CodeBaseFilename)))
                {
                    continue;
                }

                try
                {
                    CodeBase codeBase = new CodeBase(directory);
                    codeBase.LoadComponents();
                    codeBases.Add(codeBase);
                }
                catch (CodeBase.RequiredBuilderVersionException e)
                {
                    versionMismatches[e.CodebaseVersion.VersionString] = e.Message;
                }
                catch (Exception e)
                {
                    ExceptionManager.Publish(e);
                }
            }

            if (codeBases.Count == 0)
            {
                throw new CodeBaseLocationValueException(string.Format(Resources.ExceptionCodeBaseLocationEmpty, location));
            }

            codeBases.Sort(delegate(CodeBase x, CodeBase y) { return x.Version.CompareTo(y.Version); });
            _codeBases = codeBases;
            AcquireLicense();
            return versionMismatches;
        }

        /// <summary>
        /// Takes a licence from the licence server unless one is held.
        /// </summary>
        private void AcquireLicense()
        {
            if (_license != null)
            {
                return;
            }
            try
            {
                _license = new cll.FLEXlmLicenseServer().AcquireLicense(1, 0);
            }
            catch (cll.Exception)
            {
                _license = null;
            }
        }

        /// <summary>
        /// Gets whether the pool holds a licence from the licence server.
        /// </summary>
        public bool Acquired
        {
            get
            {
                return _license != null;
            }
        }

        /// <summary>
        /// Gets the versions of the pool, lowest first.
        /// </summary>
        public IEnumerable<CodeBaseInfo> CodeBasePool
        {
            get
            {
                List<CodeBaseInfo> pool = new List<CodeBaseInfo>();
                foreach (CodeBase codeBase in _codeBases)
                {
                    pool.Add(new CodeBaseInfo(codeBase.Version, codeBase.Description));
                }
                return pool;
            }
        }

        /// <summary>
        /// Gets the pooled code base of a version.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns>The code base, or null when the pool has no such version.</returns>
        public CodeBase FindCodeBase(GalmevanVersion version)
        {
            foreach (CodeBase codeBase in _codeBases)
            {
                if (codeBase.Version == version)
                {
                    return codeBase;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the code base of the highest version, or null when the pool is empty.
        /// </summary>
        /// <returns>The latest code base.</returns>
        public CodeBase GetLatestCodeBase()
        {
            return _codeBases.Count == 0 ? null : _codeBases[_codeBases.Count - 1];
        }

        /// <summary>
        /// Gets the upgrader of solutions between the pool's versions.
        /// </summary>
        public SolutionUpgrader SolutionUpgrader
        {
            get
            {
                return _solutionUpgrader;
            }
        }

        /// <summary>
        /// Describes one version of the pool.
        /// </summary>
        public sealed class CodeBaseInfo
        {
            private readonly GalmevanVersion _version;
            private readonly string _description;

            internal CodeBaseInfo(GalmevanVersion version, string description)
            {
                _version = version;
                _description = description;
            }

            /// <summary>
            /// Gets the version.
            /// </summary>
            public GalmevanVersion Version
            {
                get
                {
                    return _version;
                }
            }

            /// <summary>
            /// Gets the description of the version.
            /// </summary>
            public string Description
            {
                get
                {
                    return _description;
                }
            }
        }

        /// <summary>
        /// Thrown when the code base location is not set or holds no code base.
        /// </summary>
        public sealed class CodeBaseLocationValueException : BaseApplicationException
        {
            public CodeBaseLocationValueException()
            {
            }

            public CodeBaseLocationValueException(string message)
                : base(message)
            {
            }

            public CodeBaseLocationValueException(string message, Exception inner)
                : base(message, inner)
            {
            }
        }
    }
}
