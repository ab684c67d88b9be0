namespace Galmevan.BeeKit.Windows.Properties {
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
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Galmevan.BeeKit.Windows.Properties.Resources", typeof(Resources).Assembly);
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
        internal static string ExceptionBeeBuider {
            get {
                return ResourceManager.GetString("ExceptionBeeBuider", resourceCulture);
            }
        }
        internal static string ExceptionCommandLineInvalid {
            get {
                return ResourceManager.GetString("ExceptionCommandLineInvalid", resourceCulture);
            }
        }
        internal static string ExceptionCommandLineUnknownSwitch {
            get {
                return ResourceManager.GetString("ExceptionCommandLineUnknownSwitch", resourceCulture);
            }
        }
        internal static string ExceptionNoProjectSelected {
            get {
                return ResourceManager.GetString("ExceptionNoProjectSelected", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap ExportProperties {
            get {
                object obj = ResourceManager.GetObject("ExportProperties", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ExportSolution {
            get {
                object obj = ResourceManager.GetObject("ExportSolution", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Freelogo {
            get {
                object obj = ResourceManager.GetObject("Freelogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string GuiAbout {
            get {
                return ResourceManager.GetString("GuiAbout", resourceCulture);
            }
        }
        internal static string GuiApplicationName {
            get {
                return ResourceManager.GetString("GuiApplicationName", resourceCulture);
            }
        }
        internal static string GuiErrorList {
            get {
                return ResourceManager.GetString("GuiErrorList", resourceCulture);
            }
        }
        internal static string GuiExportCancelled {
            get {
                return ResourceManager.GetString("GuiExportCancelled", resourceCulture);
            }
        }
        internal static string GuiExportedPropertiesFromProject {
            get {
                return ResourceManager.GetString("GuiExportedPropertiesFromProject", resourceCulture);
            }
        }
        internal static string GuiExportingFile {
            get {
                return ResourceManager.GetString("GuiExportingFile", resourceCulture);
            }
        }
        internal static string GuiExportingProject {
            get {
                return ResourceManager.GetString("GuiExportingProject", resourceCulture);
            }
        }
        internal static string GuiExportingPropertiesFromProject {
            get {
                return ResourceManager.GetString("GuiExportingPropertiesFromProject", resourceCulture);
            }
        }
        internal static string GuiExportingSolution {
            get {
                return ResourceManager.GetString("GuiExportingSolution", resourceCulture);
            }
        }
        internal static string GuiExportPropertiesFromFile {
            get {
                return ResourceManager.GetString("GuiExportPropertiesFromFile", resourceCulture);
            }
        }
        internal static string GuiFormatTextWebBrowserControl {
            get {
                return ResourceManager.GetString("GuiFormatTextWebBrowserControl", resourceCulture);
            }
        }
        internal static string GuiImportedPropertiesFromProject {
            get {
                return ResourceManager.GetString("GuiImportedPropertiesFromProject", resourceCulture);
            }
        }
        internal static string GuiImportingPropertiesFromProject {
            get {
                return ResourceManager.GetString("GuiImportingPropertiesFromProject", resourceCulture);
            }
        }
        internal static string GuiImportPropertiesFromFile {
            get {
                return ResourceManager.GetString("GuiImportPropertiesFromFile", resourceCulture);
            }
        }
        internal static string GuiMainFormCaption {
            get {
                return ResourceManager.GetString("GuiMainFormCaption", resourceCulture);
            }
        }
        internal static string GuiOutput {
            get {
                return ResourceManager.GetString("GuiOutput", resourceCulture);
            }
        }
        internal static string GuiProjectExported {
            get {
                return ResourceManager.GetString("GuiProjectExported", resourceCulture);
            }
        }
        internal static string GuiPropertyImportError {
            get {
                return ResourceManager.GetString("GuiPropertyImportError", resourceCulture);
            }
        }
        internal static string GuiSaveSolutionAs {
            get {
                return ResourceManager.GetString("GuiSaveSolutionAs", resourceCulture);
            }
        }
        internal static string GuiSolutionExported {
            get {
                return ResourceManager.GetString("GuiSolutionExported", resourceCulture);
            }
        }
        internal static string GuiSolutionFileBrowseFilter {
            get {
                return ResourceManager.GetString("GuiSolutionFileBrowseFilter", resourceCulture);
            }
        }
        internal static string GuiSolutionFileExtension {
            get {
                return ResourceManager.GetString("GuiSolutionFileExtension", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap ImportProperties {
            get {
                object obj = ResourceManager.GetObject("ImportProperties", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static string MenuAddComponent {
            get {
                return ResourceManager.GetString("MenuAddComponent", resourceCulture);
            }
        }
        internal static string MenuAddComponentTT {
            get {
                return ResourceManager.GetString("MenuAddComponentTT", resourceCulture);
            }
        }
        internal static string MenuCloseSolution {
            get {
                return ResourceManager.GetString("MenuCloseSolution", resourceCulture);
            }
        }
        internal static string MenuCloseSolutionTT {
            get {
                return ResourceManager.GetString("MenuCloseSolutionTT", resourceCulture);
            }
        }
        internal static string MenuCollapseSolutionTree {
            get {
                return ResourceManager.GetString("MenuCollapseSolutionTree", resourceCulture);
            }
        }
        internal static string MenuCollapseSolutionTreeTT {
            get {
                return ResourceManager.GetString("MenuCollapseSolutionTreeTT", resourceCulture);
            }
        }
        internal static string MenuExpandSolutionTree {
            get {
                return ResourceManager.GetString("MenuExpandSolutionTree", resourceCulture);
            }
        }
        internal static string MenuExpandSolutionTreeTT {
            get {
                return ResourceManager.GetString("MenuExpandSolutionTreeTT", resourceCulture);
            }
        }
        internal static string MenuExportProperties {
            get {
                return ResourceManager.GetString("MenuExportProperties", resourceCulture);
            }
        }
        internal static string MenuExportPropertiesTT {
            get {
                return ResourceManager.GetString("MenuExportPropertiesTT", resourceCulture);
            }
        }
        internal static string MenuExportSolution {
            get {
                return ResourceManager.GetString("MenuExportSolution", resourceCulture);
            }
        }
        internal static string MenuExportSolutionTT {
            get {
                return ResourceManager.GetString("MenuExportSolutionTT", resourceCulture);
            }
        }
        internal static string MenuImportProject {
            get {
                return ResourceManager.GetString("MenuImportProject", resourceCulture);
            }
        }
        internal static string MenuImportProjectTT {
            get {
                return ResourceManager.GetString("MenuImportProjectTT", resourceCulture);
            }
        }
        internal static string MenuImportProperties {
            get {
                return ResourceManager.GetString("MenuImportProperties", resourceCulture);
            }
        }
        internal static string MenuImportPropertiesTT {
            get {
                return ResourceManager.GetString("MenuImportPropertiesTT", resourceCulture);
            }
        }
        internal static string MenuNewProject {
            get {
                return ResourceManager.GetString("MenuNewProject", resourceCulture);
            }
        }
        internal static string MenuNewProjectTT {
            get {
                return ResourceManager.GetString("MenuNewProjectTT", resourceCulture);
            }
        }
        internal static string MenuNewSolution {
            get {
                return ResourceManager.GetString("MenuNewSolution", resourceCulture);
            }
        }
        internal static string MenuNewSolutionTT {
            get {
                return ResourceManager.GetString("MenuNewSolutionTT", resourceCulture);
            }
        }
        internal static string MenuOpenDemoSolution {
            get {
                return ResourceManager.GetString("MenuOpenDemoSolution", resourceCulture);
            }
        }
        internal static string MenuOpenDemoSolutionTT {
            get {
                return ResourceManager.GetString("MenuOpenDemoSolutionTT", resourceCulture);
            }
        }
        internal static string MenuOpenSolution {
            get {
                return ResourceManager.GetString("MenuOpenSolution", resourceCulture);
            }
        }
        internal static string MenuOpenSolutionTT {
            get {
                return ResourceManager.GetString("MenuOpenSolutionTT", resourceCulture);
            }
        }
        internal static string MenuProperties {
            get {
                return ResourceManager.GetString("MenuProperties", resourceCulture);
            }
        }
        internal static string MenuPropertiesTT {
            get {
                return ResourceManager.GetString("MenuPropertiesTT", resourceCulture);
            }
        }
        internal static string MenuRemoveComponent {
            get {
                return ResourceManager.GetString("MenuRemoveComponent", resourceCulture);
            }
        }
        internal static string MenuRemoveComponentTT {
            get {
                return ResourceManager.GetString("MenuRemoveComponentTT", resourceCulture);
            }
        }
        internal static string MenuRemoveProject {
            get {
                return ResourceManager.GetString("MenuRemoveProject", resourceCulture);
            }
        }
        internal static string MenuRemoveProjectTT {
            get {
                return ResourceManager.GetString("MenuRemoveProjectTT", resourceCulture);
            }
        }
        internal static string MenuReset {
            get {
                return ResourceManager.GetString("MenuReset", resourceCulture);
            }
        }
        internal static string MenuSave {
            get {
                return ResourceManager.GetString("MenuSave", resourceCulture);
            }
        }
        internal static string MenuSaveAs {
            get {
                return ResourceManager.GetString("MenuSaveAs", resourceCulture);
            }
        }
        internal static string MenuSaveAsTT {
            get {
                return ResourceManager.GetString("MenuSaveAsTT", resourceCulture);
            }
        }
        internal static string MenuSaveTT {
            get {
                return ResourceManager.GetString("MenuSaveTT", resourceCulture);
            }
        }
        internal static string MenuSelectCodeBase {
            get {
                return ResourceManager.GetString("MenuSelectCodeBase", resourceCulture);
            }
        }
        internal static string MenuSelectCodeBaseTT {
            get {
                return ResourceManager.GetString("MenuSelectCodeBaseTT", resourceCulture);
            }
        }
        internal static string MenuTool {
            get {
                return ResourceManager.GetString("MenuTool", resourceCulture);
            }
        }
        internal static string MenuToolTT {
            get {
                return ResourceManager.GetString("MenuToolTT", resourceCulture);
            }
        }
        internal static string MenuUpgradeCurrentSolution {
            get {
                return ResourceManager.GetString("MenuUpgradeCurrentSolution", resourceCulture);
            }
        }
        internal static string MenuUpgradeCurrentSolutionTT {
            get {
                return ResourceManager.GetString("MenuUpgradeCurrentSolutionTT", resourceCulture);
            }
        }
        internal static string MenuUpgradeExportedSolution {
            get {
                return ResourceManager.GetString("MenuUpgradeExportedSolution", resourceCulture);
            }
        }
        internal static string MenuUpgradeExportedSolutionTT {
            get {
                return ResourceManager.GetString("MenuUpgradeExportedSolutionTT", resourceCulture);
            }
        }
        internal static string MenuValidateProject {
            get {
                return ResourceManager.GetString("MenuValidateProject", resourceCulture);
            }
        }
        internal static string MenuValidateProjectTT {
            get {
                return ResourceManager.GetString("MenuValidateProjectTT", resourceCulture);
            }
        }
        internal static string MenuValidateSolution {
            get {
                return ResourceManager.GetString("MenuValidateSolution", resourceCulture);
            }
        }
        internal static string MenuValidateSolutionTT {
            get {
                return ResourceManager.GetString("MenuValidateSolutionTT", resourceCulture);
            }
        }
        internal static string MsgAlreadyExportedProject {
            get {
                return ResourceManager.GetString("MsgAlreadyExportedProject", resourceCulture);
            }
        }
        internal static string MsgCodebaseVersionMismatch {
            get {
                return ResourceManager.GetString("MsgCodebaseVersionMismatch", resourceCulture);
            }
        }
        internal static string MsgDeleteProject {
            get {
                return ResourceManager.GetString("MsgDeleteProject", resourceCulture);
            }
        }
        internal static string MsgDirectoryExistsOverride {
            get {
                return ResourceManager.GetString("MsgDirectoryExistsOverride", resourceCulture);
            }
        }
        internal static string MsgExternalPropertyChange {
            get {
                return ResourceManager.GetString("MsgExternalPropertyChange", resourceCulture);
            }
        }
        internal static string MsgFileExistsOverride {
            get {
                return ResourceManager.GetString("MsgFileExistsOverride", resourceCulture);
            }
        }
        internal static string MsgFileNameEmpty {
            get {
                return ResourceManager.GetString("MsgFileNameEmpty", resourceCulture);
            }
        }
        internal static string MsgFileNotFound {
            get {
                return ResourceManager.GetString("MsgFileNotFound", resourceCulture);
            }
        }
        internal static string MsgNoTemplateSelected {
            get {
                return ResourceManager.GetString("MsgNoTemplateSelected", resourceCulture);
            }
        }
        internal static string MsgPleaseSaveBeforeUpgrade {
            get {
                return ResourceManager.GetString("MsgPleaseSaveBeforeUpgrade", resourceCulture);
            }
        }
        internal static string MsgProjectNameConflict {
            get {
                return ResourceManager.GetString("MsgProjectNameConflict", resourceCulture);
            }
        }
        internal static string MsgProjectNameEmpty {
            get {
                return ResourceManager.GetString("MsgProjectNameEmpty", resourceCulture);
            }
        }
        internal static string MsgQuestionSolutionValidationFailedContinueExport {
            get {
                return ResourceManager.GetString("MsgQuestionSolutionValidationFailedContinueExport", resourceCulture);
            }
        }
        internal static string MsgRemoveRefFromRecentList {
            get {
                return ResourceManager.GetString("MsgRemoveRefFromRecentList", resourceCulture);
            }
        }
        internal static string MsgSaveSolutionChanges {
            get {
                return ResourceManager.GetString("MsgSaveSolutionChanges", resourceCulture);
            }
        }
        internal static string MsgSelectCodeBaseLocation {
            get {
                return ResourceManager.GetString("MsgSelectCodeBaseLocation", resourceCulture);
            }
        }
        internal static string MsgSolutionFileNameEmpty {
            get {
                return ResourceManager.GetString("MsgSolutionFileNameEmpty", resourceCulture);
            }
        }
        internal static System.Drawing.Bitmap NewFolderHS {
            get {
                object obj = ResourceManager.GetObject("NewFolderHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap openfolderHS {
            get {
                object obj = ResourceManager.GetObject("openfolderHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap saveHS {
            get {
                object obj = ResourceManager.GetObject("saveHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap UpdateCodebase {
            get {
                object obj = ResourceManager.GetObject("UpdateCodebase", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap ValidateSolution {
            get {
                object obj = ResourceManager.GetObject("ValidateSolution", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
