using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Specialized;
using Microsoft.Win32;
using System.Reflection;
using Galmevan.Utilities.Reflection;

namespace Galmevan.Utilities.Configuration
{
	/// <summary>
	/// Implements a SettingsProvider using the Windows registry.
	/// </summary>
    /// <remarks>
    /// Note that if you create a property with application scope, all user configurations won't be able to read the
    /// values from the registry, because writing requires administrator privileges. Therefore, generally use user
    /// scope.
    /// </remarks>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public sealed class RegistrySettingsProvider
        : SettingsProvider
	{
        #region Construction
        
        /// <summary>
        /// Creates a <see cref="RegistrySettingsProvider"/> instance.
        /// </summary>
        public RegistrySettingsProvider()
            : base()
        {
        }
        #endregion

        #region Settings Provider Overrides
        
        /// <summary>
        /// Initializes the base <see cref="SettingsProvider"/>.
        /// </summary>
        /// <param name="name">The name of the <see cref="SettingsProvider"/>.</param>
        /// <param name="config">A <see cref="NameValueCollection"/> containing elements from the provider configuration.</param>
        public override void Initialize(string name, NameValueCollection config)
        {
            // Missing arguments get defaults, so the base class does not reject an empty name or a
            // null config.
            if (string.IsNullOrEmpty(name)) name = "RegistrySettingsProvider";
            if (config == null) config = new NameValueCollection();

            //// Set a description attribute if there is none.
            if (string.IsNullOrEmpty(config["description"]))
            {
                // The key is removed first so an existing empty value is replaced, not added to.
                config.Remove("description");
                config.Add("description", "Registry Settings provider");
            }

            base.Initialize(name, config);
        }

        /// <summary>
        /// This is the main method that is called by the framework to retrieve settings
        /// from the registry.
        /// </summary>
        /// <param name="context">The context of the settings.</param>
        /// <param name="collection">The property collection for which to load the values.</param>
        /// <returns>A collection of all of the setting properties.</returns>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context,
            SettingsPropertyCollection collection)
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();

            //// Iterate through the settings to be retrieved.
            foreach (SettingsProperty setting in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(setting);
                values.Add(value);
                
                string key = this.BuildKeyName(setting);
                // Registry.GetValue returns the default when the value is missing, but returns
                // null when the key itself does not exist.
                object retrievedValue = Registry.GetValue(key, setting.Name, setting.DefaultValue);
                // A null result leaves the value unset, so SettingsPropertyValue falls back to its
                // own default. The stored text is converted to the setting's type when it is read.
                if (retrievedValue != null)
                {
                    value.SerializedValue = retrievedValue.ToString();
                }
            }
           
            return values;
        }

        /// <summary>
        /// Method called by the framework to save changes of the settings.
        /// </summary>
        /// <param name="context">The context of the setting.</param>
        /// <param name="collection">The collection of settings.</param>
        public override void SetPropertyValues(SettingsContext context, 
            SettingsPropertyValueCollection collection)
        {
            foreach (SettingsPropertyValue value in collection)
            {
                string key = this.BuildKeyName(value.Property);
                // SetValue creates missing keys. Writing under LocalMachine needs administrator
                // rights.
                Registry.SetValue(key, value.Name, value.PropertyValue);
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Registry location setting.
        /// </summary>
        public sealed class RegistryLocationSettingAttribute
            : SettingAttribute
        {
            /// <summary>The SubKey to place the information.</summary>
            private readonly string _subKey;

            /// <summary>
            /// Creates a <see cref="RegistryLocationSettingAttribute"/> instance.
            /// </summary>
            /// <param name="subKey">SubKey to store information.</param>
            public RegistryLocationSettingAttribute(string subKey)
            {
                _subKey = subKey;
            }

            /// <summary>
            /// The SubKey to store information.
            /// </summary>
            public string SubKey
            {
                get
                {
                    return _subKey;
                }
            }
        }

        /// <summary>
        /// Method to build the registry path to a specific key.
        /// </summary>
        /// <param name="property">The property to build the key name for.</param>
        /// <returns>The registry key name build up of the location, folder and  key.</returns>
        private string BuildKeyName(SettingsProperty property)
        {
            // First figure out which root key to read from.
            RegistryKey rootKey = GetRootKey(property);

            // An explicit subkey attribute takes priority over the company and product path.
            bool hasRegSetting = property.Attributes.Contains(typeof(RegistryLocationSettingAttribute));

            // Construct the sub key.
            if (hasRegSetting)
            {
                RegistryLocationSettingAttribute regSetting = (RegistryLocationSettingAttribute)property.Attributes[typeof(RegistryLocationSettingAttribute)];
                // For example, a CurrentUser root with subkey "A\B" gives
                // "HKEY_CURRENT_USER\Software\A\B".
                return String.Join("\\", new string[] { rootKey.Name, "Software", regSetting.SubKey });
            }
            else
            {
                // Default to company name and app name as key.
                string companyName = AssemblyAttributeAccessor.AssemblyCompany;
                string productName = AssemblyAttributeAccessor.AssemblyProduct;
                return string.Join("\\", new string[] { rootKey.Name, "Software", companyName, productName });
            }
        }

        /// <summary>
        /// Gets the root of the Key to use for the property.
        /// </summary>
        /// <param name="property">The setting property we want to get the key for.</param>
        /// <returns>Either Registry.LocalMachine or Registry.CurrentUser, or throws an exception if the SettingProperty was ambiguous.</returns>
        private static RegistryKey GetRootKey(SettingsProperty property)
        {
            // Check if anything with conflicting attributes slipped into
            // this provider.
            bool hasApplicationScope = property.Attributes.Contains(typeof(ApplicationScopedSettingAttribute));
            bool hasUserScope = property.Attributes.Contains(typeof(UserScopedSettingAttribute));
            // A setting must have exactly one scope; having both scopes or neither is rejected.
            if (hasApplicationScope == hasUserScope)
            {
                // No idea what's going on, throw an exception.
                throw new ConfigurationErrorsException("Invalid scope on SettingsProperty.");
            }

            // We allow per application and per user configuration
            if (hasApplicationScope)
            {
                // Application scope maps to the machine key, so every user shares the value.
                return Registry.LocalMachine;
            }
            else
            {
                return Registry.CurrentUser;
            }
        }

        /// <summary>
        /// Application name used for the registry key.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInIllegalPlaces", Justification="according to the msdn documentation this specific setter of the ApplicationName property is not supported.")]
        public override string ApplicationName
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Name;
            }

            // Assignments are ignored; the name always comes from the executing assembly.
            set
            {
                // Not supported.
            }
        }
        #endregion
    }
}
