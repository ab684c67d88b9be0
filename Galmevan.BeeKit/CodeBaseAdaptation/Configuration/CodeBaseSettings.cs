using System.Configuration;

using Galmevan.Utilities.Configuration;

namespace Galmevan.BeeKit.CodeBaseAdaptation.Configuration
{
    /// <summary>
    /// The code base location, kept per user in the registry so that the desktop program and the
    /// console share it.
    /// </summary>
    [SettingsProvider(typeof(RegistrySettingsProvider))]
    public sealed class CodeBaseSettings
        : ApplicationSettingsBase
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        private static readonly CodeBaseSettings _instance = (CodeBaseSettings)Synchronized(new CodeBaseSettings());

        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static CodeBaseSettings Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Gets or sets the folder holding the code base versions.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CodeBaseLocation
        {
            get
            {
                return (string)this["CodeBaseLocation"];
            }
            set
            {
                this["CodeBaseLocation"] = value;
            }
        }

        /// <summary>
        /// Tells whether a code base location is stored.
        /// </summary>
        /// <returns>True when a location is stored.</returns>
        public bool IsCodeBaseLocationDefined()
        {
            return !string.IsNullOrEmpty(CodeBaseLocation);
        }
    }
}
