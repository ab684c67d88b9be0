namespace Galmevan.BeeKit.Console.Properties {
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
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Galmevan.BeeKit.Console.Properties.Resources", typeof(Resources).Assembly);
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
        internal static string ExceptionCommandLineInvalid {
            get {
                return ResourceManager.GetString("ExceptionCommandLineInvalid", resourceCulture);
            }
        }
        internal static string ExceptionCommandLineInvalidExportSwitch {
            get {
                return ResourceManager.GetString("ExceptionCommandLineInvalidExportSwitch", resourceCulture);
            }
        }
        internal static string ExceptionCommandLineInvalidHelpSwitch {
            get {
                return ResourceManager.GetString("ExceptionCommandLineInvalidHelpSwitch", resourceCulture);
            }
        }
        internal static string ExceptionCommandLineInvalidValidateSwitch {
            get {
                return ResourceManager.GetString("ExceptionCommandLineInvalidValidateSwitch", resourceCulture);
            }
        }
        internal static string ExceptionCommandLineProjectNotFound {
            get {
                return ResourceManager.GetString("ExceptionCommandLineProjectNotFound", resourceCulture);
            }
        }
        internal static string ExceptionCommandLineUnknownSwitch {
            get {
                return ResourceManager.GetString("ExceptionCommandLineUnknownSwitch", resourceCulture);
            }
        }
        internal static string MsgCommandLineInvalid {
            get {
                return ResourceManager.GetString("MsgCommandLineInvalid", resourceCulture);
            }
        }
        internal static string MsgException {
            get {
                return ResourceManager.GetString("MsgException", resourceCulture);
            }
        }
        internal static string MsgFileExporting {
            get {
                return ResourceManager.GetString("MsgFileExporting", resourceCulture);
            }
        }
        internal static string MsgHeader {
            get {
                return ResourceManager.GetString("MsgHeader", resourceCulture);
            }
        }
        internal static string MsgHelp {
            get {
                return ResourceManager.GetString("MsgHelp", resourceCulture);
            }
        }
        internal static string MsgProjectExported {
            get {
                return ResourceManager.GetString("MsgProjectExported", resourceCulture);
            }
        }
        internal static string MsgProjectExporting {
            get {
                return ResourceManager.GetString("MsgProjectExporting", resourceCulture);
            }
        }
        internal static string MsgProjectValidated {
            get {
                return ResourceManager.GetString("MsgProjectValidated", resourceCulture);
            }
        }
        internal static string MsgProjectValidating {
            get {
                return ResourceManager.GetString("MsgProjectValidating", resourceCulture);
            }
        }
        internal static string MsgSolutionDirectoryExists {
            get {
                return ResourceManager.GetString("MsgSolutionDirectoryExists", resourceCulture);
            }
        }
        internal static string MsgSolutionExported {
            get {
                return ResourceManager.GetString("MsgSolutionExported", resourceCulture);
            }
        }
        internal static string MsgSolutionExporting {
            get {
                return ResourceManager.GetString("MsgSolutionExporting", resourceCulture);
            }
        }
    }
}
