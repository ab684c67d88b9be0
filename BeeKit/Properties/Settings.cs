using System.Configuration;

namespace Galmevan.BeeKit.Windows.Properties
{
    /// <summary>
    /// The code reads and writes the user settings through several Settings objects (Default and
    /// new ones). Each object passes its values to Default, so a Save through any of them stores
    /// the latest value of every setting: Mono's file provider writes all user settings of the
    /// object it saves, not only the changed ones, and writes a setting that was never read as
    /// empty.
    /// </summary>
    internal sealed partial class Settings
    {
        public override object this[string propertyName]
        {
            get
            {
                if (defaultInstance != null && !ReferenceEquals(this, defaultInstance))
                {
                    return defaultInstance[propertyName];
                }
                return base[propertyName];
            }
            set
            {
                if (defaultInstance != null && !ReferenceEquals(this, defaultInstance))
                {
                    defaultInstance[propertyName] = value;
                    return;
                }
                base[propertyName] = value;
            }
        }

        public override void Save()
        {
            if (!ReferenceEquals(this, defaultInstance))
            {
                defaultInstance.Save();
                return;
            }
            // Setting each user value to itself makes the provider write it as it is, defaults
            // included.
            foreach (SettingsProperty property in Properties)
            {
                if (property.Attributes[typeof(UserScopedSettingAttribute)] != null)
                {
                    base[property.Name] = base[property.Name];
                }
            }
            base.Save();
        }
    }
}
