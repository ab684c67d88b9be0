using System;
using System.IO;
using System.Linq;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.CodeBaseAdaptation.Configuration;

namespace BeeKit.Tests
{
    /// <summary>
    /// Points the stored code base location at the sample code base (stubs/codebase) or another
    /// folder and refreshes the pool; Dispose puts the old location back. Also makes scratch folders.
    /// </summary>
    internal sealed class TestCodeBase : IDisposable
    {
        /// <summary>The sample code base: stubs/codebase of this checkout.</summary>
        public static readonly string Location = FindLocation();

        private readonly string _oldLocation;

        public TestCodeBase()
            : this(Location, true)
        {
        }

        public TestCodeBase(string location, bool refresh)
        {
            _oldLocation = CodeBaseSettings.Instance.CodeBaseLocation;
            CodeBaseSettings.Instance.CodeBaseLocation = location;
            CodeBaseSettings.Instance.Save();
            if (refresh)
            {
                try
                {
                    CodeBasePoolManager.Instance.Refresh();
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }
        }

        public void Dispose()
        {
            CodeBaseSettings.Instance.CodeBaseLocation = _oldLocation;
            CodeBaseSettings.Instance.Save();
        }

        /// <summary>A sample file, e.g. Version("1.0", "Demos/LedDemo.bksln").</summary>
        public static string Version(string version, string relativePath)
        {
            return Path.Combine(Path.Combine(Location, version), relativePath);
        }

        /// <summary>A new empty folder under the temporary folder.</summary>
        public static string NewTempDirectory()
        {
            string directory = Path.Combine(Path.GetTempPath(), "BeeKitTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>Copies a sample file into a new temporary folder and returns the copy's path.</summary>
        public static string CopyToTemp(string version, string relativePath)
        {
            string copy = Path.Combine(NewTempDirectory(), Path.GetFileName(relativePath));
            File.Copy(Version(version, relativePath), copy);
            return copy;
        }

        /// <summary>Opens a copy of a version's demo solution (projects Coordinator and Router) in a new temporary folder.</summary>
        public static BeeBuilderSolution OpenDemo(string version)
        {
            return BeeBuilderSolution.Open(CopyToTemp(version, "Demos/LedDemo.bksln"));
        }

        /// <summary>The property of that name in any component of the project.</summary>
        public static IProperty Property(IComponentContainer container, string name)
        {
            foreach (ComponentBase component in container.Components)
            {
                IProperty property = component.Properties.FirstOrDefault(p => p.Name == name)
                    ?? (component is IComponentContainer ? Property((IComponentContainer)component, name) : null);
                if (property != null)
                {
                    return property;
                }
            }
            return null;
        }

        private static string FindLocation()
        {
            for (DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); directory != null; directory = directory.Parent)
            {
                string location = Path.Combine(Path.Combine(directory.FullName, "stubs"), "codebase");
                if (Directory.Exists(location))
                {
                    return location;
                }
            }
            throw new DirectoryNotFoundException("stubs/codebase not found above " + AppDomain.CurrentDomain.BaseDirectory);
        }
    }
}
