namespace Galmevan.BeeKit.CodeBaseAdaptation.Properties {
    using System;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Galmevan.BeeKit.CodeBaseAdaptation.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string ExceptionActionNodeInvalid {
            get {
                return ResourceManager.GetString("ExceptionActionNodeInvalid", resourceCulture);
            }
        }
        internal static string ExceptionCodeBaseDemosDirectoryNotFound {
            get {
                return ResourceManager.GetString("ExceptionCodeBaseDemosDirectoryNotFound", resourceCulture);
            }
        }
        internal static string ExceptionCodeBaseDeserialization {
            get {
                return ResourceManager.GetString("ExceptionCodeBaseDeserialization", resourceCulture);
            }
        }
        internal static string ExceptionCodeBaseLocationEmpty {
            get {
                return ResourceManager.GetString("ExceptionCodeBaseLocationEmpty", resourceCulture);
            }
        }
        internal static string ExceptionCodeBaseLocationNotDefined {
            get {
                return ResourceManager.GetString("ExceptionCodeBaseLocationNotDefined", resourceCulture);
            }
        }
        internal static string ExceptionCodeBaseLocationNotFound {
            get {
                return ResourceManager.GetString("ExceptionCodeBaseLocationNotFound", resourceCulture);
            }
        }
        internal static string ExceptionCodeBaseMissingDescriptionFile {
            get {
                return ResourceManager.GetString("ExceptionCodeBaseMissingDescriptionFile", resourceCulture);
            }
        }
        internal static string ExceptionCodeBaseSchemaViolation {
            get {
                return ResourceManager.GetString("ExceptionCodeBaseSchemaViolation", resourceCulture);
            }
        }
        internal static string ExceptionCodeBaseTemplatesDirectoryNotFound {
            get {
                return ResourceManager.GetString("ExceptionCodeBaseTemplatesDirectoryNotFound", resourceCulture);
            }
        }
        internal static string ExceptionCodeBaseVersionDirectoryNotFound {
            get {
                return ResourceManager.GetString("ExceptionCodeBaseVersionDirectoryNotFound", resourceCulture);
            }
        }
        internal static string ExceptionComponentSchemaViolation {
            get {
                return ResourceManager.GetString("ExceptionComponentSchemaViolation", resourceCulture);
            }
        }
        internal static string ExceptionPropertyInvalidValue {
            get {
                return ResourceManager.GetString("ExceptionPropertyInvalidValue", resourceCulture);
            }
        }
        internal static string ExceptionRequiredBuilderVersion {
            get {
                return ResourceManager.GetString("ExceptionRequiredBuilderVersion", resourceCulture);
            }
        }
        internal static string ExceptionValueFormat {
            get {
                return ResourceManager.GetString("ExceptionValueFormat", resourceCulture);
            }
        }
    }
}
