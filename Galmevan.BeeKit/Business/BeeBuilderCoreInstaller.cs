using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Configuration.Install;
using Galmevan.BeeKit.Business.Properties;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Registers two event log sources in the Application log at install time; creating sources
    /// needs administrative rights.
    /// </summary>
    [RunInstaller(true)]
    public sealed class BeeBuilderCoreInstaller : Installer
    {
        readonly EventLogInstaller _formsAppEventLogInstaller;
        readonly EventLogInstaller _consoleAppEventLogInstaller;

        public BeeBuilderCoreInstaller()
        {
            _formsAppEventLogInstaller = new EventLogInstaller();
            _formsAppEventLogInstaller.Log = "Application";
            _formsAppEventLogInstaller.Source = "BeeKit";

            _consoleAppEventLogInstaller = new EventLogInstaller();
            _consoleAppEventLogInstaller.Log = "Application";
            _consoleAppEventLogInstaller.Source = "BeeKitConsole";

            Installers.AddRange(new Installer[] { 
                _formsAppEventLogInstaller, 
                _consoleAppEventLogInstaller});
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            // Mono's Installer runs no child installers and its EventLogInstaller cannot install,
            // so a source still missing here is created directly.
            foreach (EventLogInstaller installer in Installers)
            {
                if (!EventLog.SourceExists(installer.Source))
                {
                    EventLog.CreateEventSource(installer.Source, installer.Log);
                }
            }
        }

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            base.OnAfterUninstall(savedState);

            // As in Install: Mono's installutil /u calls no Uninstall of the child installers (nor
            // this one's), only the uninstall events, so the sources are deleted here directly.
            foreach (EventLogInstaller installer in Installers)
            {
                if (EventLog.SourceExists(installer.Source))
                {
                    EventLog.DeleteEventSource(installer.Source);
                }
            }
        }
    }
}
