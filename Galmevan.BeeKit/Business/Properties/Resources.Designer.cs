namespace Galmevan.BeeKit.Business.Properties {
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
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Galmevan.BeeKit.Business.Properties.Resources", typeof(Resources).Assembly);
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
        internal static string ExceptionArgumentIsNullOrEmpty {
            get {
                return ResourceManager.GetString("ExceptionArgumentIsNullOrEmpty", resourceCulture);
            }
        }
        internal static string ExceptionCodebaseVersionNotFound {
            get {
                return ResourceManager.GetString("ExceptionCodebaseVersionNotFound", resourceCulture);
            }
        }
        internal static string ExceptionExportedSolutionUpgradeProjectDoesNotExists {
            get {
                return ResourceManager.GetString("ExceptionExportedSolutionUpgradeProjectDoesNotExists", resourceCulture);
            }
        }
        internal static string ExceptionProjectDirectoryCreation {
            get {
                return ResourceManager.GetString("ExceptionProjectDirectoryCreation", resourceCulture);
            }
        }
        internal static string ExceptionProjectExportDirectoryExists {
            get {
                return ResourceManager.GetString("ExceptionProjectExportDirectoryExists", resourceCulture);
            }
        }
        internal static string ExceptionProjectFileCreation {
            get {
                return ResourceManager.GetString("ExceptionProjectFileCreation", resourceCulture);
            }
        }
        internal static string ExceptionProjectNotExported {
            get {
                return ResourceManager.GetString("ExceptionProjectNotExported", resourceCulture);
            }
        }
        internal static string ExceptionProjectWrongCodebaseVersion {
            get {
                return ResourceManager.GetString("ExceptionProjectWrongCodebaseVersion", resourceCulture);
            }
        }
        internal static string ExceptionSolutionCodeBaseVersionSchemaViolation {
            get {
                return ResourceManager.GetString("ExceptionSolutionCodeBaseVersionSchemaViolation", resourceCulture);
            }
        }
        internal static string ExceptionSolutionDeserialization {
            get {
                return ResourceManager.GetString("ExceptionSolutionDeserialization", resourceCulture);
            }
        }
        internal static string ExceptionSolutionDirectoryCreation {
            get {
                return ResourceManager.GetString("ExceptionSolutionDirectoryCreation", resourceCulture);
            }
        }
        internal static string ExceptionSolutionExportDirectoryExists {
            get {
                return ResourceManager.GetString("ExceptionSolutionExportDirectoryExists", resourceCulture);
            }
        }
        internal static string ExceptionSolutionMissingFile {
            get {
                return ResourceManager.GetString("ExceptionSolutionMissingFile", resourceCulture);
            }
        }
        internal static string ExceptionSolutionUpgradeInvalidCodeBaseFromVersion {
            get {
                return ResourceManager.GetString("ExceptionSolutionUpgradeInvalidCodeBaseFromVersion", resourceCulture);
            }
        }
        internal static string ExceptionSolutionUpgradeInvalidCodeBaseToVersion {
            get {
                return ResourceManager.GetString("ExceptionSolutionUpgradeInvalidCodeBaseToVersion", resourceCulture);
            }
        }
        internal static string SolutionBackupFileExtension {
            get {
                return ResourceManager.GetString("SolutionBackupFileExtension", resourceCulture);
            }
        }
    }
}
