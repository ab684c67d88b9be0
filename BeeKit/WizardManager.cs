using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Galmevan.BeeKit.Windows.Forms.Wizards;
using Galmevan.BeeKit.Business;

namespace Galmevan.BeeKit.Windows
{
    /// <summary>
    /// Loads the external wizards and runs them on projects and solutions.
    /// </summary>
    public class WizardManager
    {

        private static readonly WizardManager _instance = new WizardManager();

        /// <summary>
        /// Gets the Singleton instance for WizardManager.
        /// </summary>
        /// <value>A single instance of the WizardManager object.</value>
        public static WizardManager Instance
        {
            get
            {
                return _instance;
            }
        }

        private readonly Dictionary<string, IWizard> _wizards = new Dictionary<string, IWizard>();

        private WizardManager()
        {
        }

        /// <summary>
        /// Loads the external wizards from the codebase wizards folder and the application folder.
        /// </summary>
        /// <param name="codebaseFolder">The codebase folder that holds the Wizards folder.</param>
        public void InitializeExternalWizards(string codebaseFolder)
        {
            // Clearing first makes a repeat call rebuild the set from scratch rather than keep
            // wizards from an earlier codebase folder.
            _wizards.Clear();
            //load external wizards from codebase folder
            loadExternalWizards(codebaseFolder + "\\" + "Wizards");
            //load external wizards from exe folder
            // The codebase folder is scanned first, so on a name clash its wizard wins over one in
            // the exe folder, because the first name added is kept.
            loadExternalWizards(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }

        private void loadExternalWizards(string folder)
        {
            if (Directory.Exists(folder))
            {
                string[] externalWizardAssemblyFiles = Directory.GetFiles(folder, "*.dll");
                foreach (string externalWizardAssemblyFile in externalWizardAssemblyFiles)
                {
                    try
                    {
                        // Only DLLs whose file path contains "wizard", in any case, are loaded;
                        // other libraries in the folder are skipped.
                        if (externalWizardAssemblyFile.ToLower().Contains("wizard"))
                        {
                            Assembly dllAssembly = Assembly.LoadFrom(externalWizardAssemblyFile);
                            Type[] types = dllAssembly.GetTypes();
                            foreach (Type type in types)
                            {
                                // The interface is matched by simple name only, so a type
                                // implementing a different interface also named IWizard passes
                                // here and then throws at the cast below.
                                if (type.IsClass && type.GetInterface("IWizard") != null)
                                {
                                    object inst = dllAssembly.CreateInstance(type.FullName);
                                    if (inst != null)
                                    {
                                        IWizard wizard = (IWizard)inst;
                                        // A duplicate name is ignored, leaving the first wizard
                                        // loaded under that name.
                                        if (!_wizards.ContainsKey(wizard.Name))
                                        {
                                            _wizards.Add(wizard.Name, wizard);
                                        }

                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Gets a list of the available wizards.
        /// </summary>
        /// <returns>The list of wizard objects.</returns>
        public System.Collections.Generic.ICollection<IWizard> Wizards
        {
            get
            {
                // This is a live view of the dictionary, so it reflects a later reload.
                return _wizards.Values;
            }
        }

        /// <summary>
        /// Returns the wizard by passed in name.
        /// </summary>
        /// <param name="name">The name of the wizard object to return.</param>
        /// <returns></returns>
        public IWizard Wizard(string name)
        {
            if (_wizards.ContainsKey(name))
            {
                return _wizards[name];
            }
            else
            {
                // Callers get null, not an exception, for an unknown name.
                return null;
            }
        }

        public void RunWizard(BeeBuilderProject project)
        {
            // A null or empty wizard name, or one with no loaded wizard, does nothing.
            if (project.WizardName != null && 
                project.WizardName.Length > 0 && 
                Wizard(project.WizardName) != null)
            {
                Wizard(project.WizardName).Execute(project);
            }
        }
		
        public void RunWizard(BeeBuilderSolution solution)
        {
            if (solution.WizardName != null && 
                solution.WizardName.Length > 0 && 
                Wizard(solution.WizardName) != null)
            {
                Wizard(solution.WizardName).Execute(solution);
            }
        }

    }
}
