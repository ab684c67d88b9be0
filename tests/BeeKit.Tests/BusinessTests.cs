using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.CodeBaseAdaptation.Upgrade;
using Galmevan.BeeKit.IdeIntegration;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>Solutions and projects (issue 4): the business jobs behind the licence checks.</summary>
    public class BusinessTests
    {
        /// <summary>
        /// Answers yes to the existing-folder question. With no handler, or a refusal, the export
        /// throws IOException or writes nothing.
        /// </summary>
        private static void Export(BeeBuilderSolution solution)
        {
            SolutionDirectoryExporter exporter = new SolutionDirectoryExporter(solution);
            // Handlers are chained, so this must be the only one on a fresh exporter.
            exporter.ExportDirectoryExists += (sender, e) => e.Overwrite = true;
            exporter.Export(solution.Projects);
        }

        private static string Exported(BeeBuilderSolution solution, string project, string file)
        {
            return Path.Combine(Path.Combine(solution.SolutionPath, project), file);
        }

        [Fact]
        public void ExportWritesFilesSettingsActionOutputIdeFileAndSnapshot()
        {
            using (new TestCodeBase())
            {
                BeeBuilderSolution solution = TestCodeBase.OpenDemo("1.0");
                ((BooleanProperty)TestCodeBase.Property(solution.Projects[1], "gLedPinTable_d")).Value = false;
                SolutionDirectoryExporter exporter = new SolutionDirectoryExporter(solution);

                // The solution folder exists: with nobody to answer, or a refusal, nothing is exported.
                Assert.Throws<IOException>(() => exporter.Export(solution.Projects));
                // The lambda reads this variable on each call, so setting it later changes the
                // answer without a second handler.
                bool overwrite = false;
                exporter.ExportDirectoryExists += (sender, e) => e.Overwrite = overwrite;
                exporter.Export(solution.Projects);
                Assert.False(Directory.Exists(Path.Combine(solution.SolutionPath, "Coordinator")));

                overwrite = true;
                exporter.Export(solution.Projects);
                string radio = File.ReadAllText(Exported(solution, "Coordinator", "Source/Radio.h"));
                // Values are written in the property's file format: the PAN id held as "1AAA" is
                // written with its 0x prefix.
                Assert.Contains("#define gChannel_c 15\n", radio);
                Assert.Contains("#define gPanId_c 0x1AAA\n", radio);
                Assert.Contains("#define gLedPinTable_d 0\n", File.ReadAllText(Exported(solution, "Router", "Source/Led.h")));
                Assert.Contains("/* BEGIN LED_PINS */\n  { PORTA, 2 },\n  { PORTA, 3 },\n/* END LED_PINS */",
                    File.ReadAllText(Exported(solution, "Coordinator", "Source/LedPins.c")));
                // The inserted LED pin file is listed only in the Coordinator's project file, not
                // in the Router's.
                Assert.Contains("Source/LedPins.c", File.ReadAllText(Exported(solution, "Coordinator", "Coordinator.xml")));
                Assert.DoesNotContain("Source/LedPins.c", File.ReadAllText(Exported(solution, "Router", "Router.xml")));
                // Export also leaves a snapshot beside the solution with the extension "exported",
                // which opens as a solution. The upgrade test uses it as its base.
                Assert.Equal(2, BeeBuilderSolution.Open(Path.ChangeExtension(solution.FullFilename, "exported")).Projects.Count);

                // The IDE stylesheet may read files through document().
                string xslt = Path.Combine(TestCodeBase.NewTempDirectory(), "Ide.xslt"), ide = xslt + ".xml";
                File.WriteAllText(xslt, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\"><ide><xsl:value-of select=\"count(document('')/*)\"/></ide></xsl:template></xsl:stylesheet>");
                new IdeProjectCreator().ExportToIdeProject(solution.Projects[0].ProjectXml, xslt, ide);
                Assert.Contains("<ide>1</ide>", File.ReadAllText(ide));

                // A destination outside the project folder is refused.
                string outside = Path.Combine(TestCodeBase.NewTempDirectory(), "Outside.bksln");
                // "../Radio.h" points one level above the project folder.
                File.WriteAllText(outside, File.ReadAllText(solution.FullFilename).Replace("destination=\"Source/Radio.h\"", "destination=\"../Radio.h\""));
                Assert.Throws<ProjectExporterBase.ProjectFileCreationException>(() => Export(BeeBuilderSolution.Open(outside)));
            }
        }

        [Fact]
        public void PropertiesExportedAndImportedBackWithChangesCountedAndInvalidValuesReported()
        {
            using (new TestCodeBase())
            {
                BeeBuilderSolution solution = TestCodeBase.OpenDemo("1.0");
                BeeBuilderProject project = solution.Projects[0];
                IValueProperty channel = (IValueProperty)TestCodeBase.Property(project, "gChannel_c");
                ProjectDirectoryImporter importer = new ProjectDirectoryImporter(project);
                // Nothing has been exported yet, so the project folder is missing.
                Assert.Throws<DirectoryNotFoundException>(() => importer.Import(false));

                Export(solution);
                string radio = Exported(solution, "Coordinator", "Source/Radio.h");
                // Two properties change, channel 15 to 20 and PAN id 1AAA to 2BBB, so two changes
                // are counted.
                File.WriteAllText(radio, File.ReadAllText(radio).Replace("gChannel_c 15", "gChannel_c 20").Replace("0x1AAA", "0x2BBB"));
                List<string> progress = new List<string>();
                importer.ProjectImportProgress += (sender, e) => progress.Add(Path.GetFileName(e.Filename) + e.FileExists);
                // false only counts: values stay, the progress event still fires, and the solution
                // stays clean.
                importer.Import(false);
                Assert.Equal(2, importer.ChangedPropertyCount);
                Assert.Contains("Radio.hTrue", progress);
                Assert.Equal("15", channel.Value);
                Assert.False(solution.IsDirty);

                importer.Import(true);
                Assert.Equal("20", channel.Value);
                // The imported "0x2BBB" is stored without its prefix.
                Assert.Equal("2BBB", ((IValueProperty)TestCodeBase.Property(project, "gPanId_c")).Value);
                Assert.True(solution.IsDirty);

                channel.Value = "25";
                // Writes the current values back into the already exported files.
                new ProjectPropertiesExporter(project).Export(false);
                Assert.Contains("gChannel_c 25\n", File.ReadAllText(radio));

                // 40 is outside the channel range of 11 to 26.
                File.WriteAllText(radio, File.ReadAllText(radio).Replace("gChannel_c 25", "gChannel_c 40"));
                InvalidValueEventArgs invalid = null;
                importer.InvalidValue += (sender, e) => invalid = e;
                importer.Import(true);
                Assert.Equal("40", invalid.ImportedValue);
                Assert.Same(channel, invalid.Property);
                // The bad value is reported, and the channel ends at its default 11, not at the 25
                // it held.
                Assert.Equal("11", channel.Value);

                // Counting alone changes no value, not even one that the file holds in a wrong format.
                File.WriteAllText(radio, File.ReadAllText(radio).Replace("0x2BBB", "2BBB"));
                importer.Import(false);
                Assert.Equal("2BBB", ((IValueProperty)TestCodeBase.Property(project, "gPanId_c")).Value);
            }
        }

        [Fact]
        public void SaveAndSaveAsWriteTheSolutionAndClearTheDirtyFlag()
        {
            using (new TestCodeBase())
            {
                BeeBuilderSolution solution = TestCodeBase.OpenDemo("1.0");
                Assert.False(solution.IsDirty);
                solution.Projects[0].Name = "Main";
                Assert.True(solution.IsDirty);
                // Save clears the flag raised by the rename.
                solution.Save();
                Assert.False(solution.IsDirty);

                ((IValueProperty)TestCodeBase.Property(solution.Projects[0], "gChannel_c")).Value = "16";
                // The description change alone must also reach the file written by SaveAs.
                solution.Projects[1].Description = "The second board";
                string other = Path.Combine(TestCodeBase.NewTempDirectory(), "Other.bksln");
                string original = solution.FullFilename;
                solution.SaveAs(other);
                Assert.False(solution.IsDirty);
                Assert.Equal(other, solution.FullFilename);

                BeeBuilderSolution reopened = BeeBuilderSolution.Open(other);
                Assert.Equal("16", ((IValueProperty)TestCodeBase.Property(reopened.FindProject("Main"), "gChannel_c")).Value);
                Assert.Equal("The second board", reopened.Projects[1].Description);
                // The original file was saved before the channel change, so it holds the new name
                // with the old channel.
                Assert.Equal("15", ((IValueProperty)TestCodeBase.Property(BeeBuilderSolution.Open(original).FindProject("Main"), "gChannel_c")).Value);
            }
        }

        [Fact]
        public void ProjectsAndComponentsAreAddedAndRemovedAndNameConflictsFound()
        {
            using (new TestCodeBase())
            {
                BeeBuilderSolution solution = TestCodeBase.OpenDemo("1.0");
                BeeBuilderProject template = BeeBuilderSolution.Open(TestCodeBase.Version("1.0", "Templates/Router.bksln")).Projects[0];
                // Renamed to collide with the demo's own Coordinator.
                template.Name = "Coordinator";
                BeeBuilderProject added = solution.AddProject(template);
                // AddProject adds a copy, not the template itself.
                Assert.NotSame(template, added);
                Assert.Equal(3, solution.Projects.Count);
                Assert.Equal("Coordinator", solution.ConflictingProjectName);
                added.Name = "Router2";
                // Renaming the copy clears the conflict.
                Assert.False(solution.ConflictingProjectNames);

                int changes = 0;
                added.ComponentsChanged += (sender, e) => changes++;
                IComponentContainer platform = (IComponentContainer)added.AddComponent(added.PossibleChildComponents[0]);
                ComponentBase led = platform.AddComponent(platform.PossibleChildComponents[0]);
                Assert.Same(platform, led.Container);
                // Adding the LED component adds its file to the project; removing it takes the
                // file away again.
                Assert.NotNull(added.Files["Source/LedPins.c"]);
                solution.Save();
                BeeBuilderProject reopened = BeeBuilderSolution.Open(solution.FullFilename).FindProject("Router2");
                // The platform added above is the second component of the reopened project.
                Assert.Equal("LED driver", Assert.Single(((IComponentContainer)reopened.Components.ElementAt(1)).Components).Name);

                Assert.True(platform.RemoveComponent(led));
                Assert.False(platform.RemoveComponent(led));
                Assert.Null(added.Files["Source/LedPins.c"]);
                // Four component calls give three changes; the second removal found nothing.
                Assert.Equal(3, changes);
                Assert.True(solution.IsDirty);
                Assert.True(solution.RemoveProject(added));
                Assert.Null(solution.FindProject("Router2"));

                BeeBuilderProject newer = BeeBuilderSolution.Open(TestCodeBase.Version("2.0", "Templates/Router.bksln")).Projects[0];
                // A project from a 2.0 template cannot join a 1.0 solution.
                Assert.Throws<ArgumentException>(() => solution.AddProject(newer));
            }
        }

        [Fact]
        public void ExportedSolutionUpgradesWithPreviewAndChosenOverwrites()
        {
            using (new TestCodeBase())
            {
                BeeBuilderSolution solution = TestCodeBase.OpenDemo("1.0");
                Export(solution);
                string coordinatorRadio = Exported(solution, "Coordinator", "Source/Radio.h");
                string routerRadio = Exported(solution, "Router", "Source/Radio.h");
                // A user edit in the Coordinator's exported file that the upgrade must keep.
                File.WriteAllText(coordinatorRadio, File.ReadAllText(coordinatorRadio).Replace("gChannel_c 15", "gChannel_c 17"));

                SolutionUpgrader.UpgradeFileInfo info = new SolutionUpgrader.UpgradeFileInfo(new GalmevanVersion("1.0"), new GalmevanVersion("2.0"));
                ExportedSolutionUpgrader upgrader = new ExportedSolutionUpgrader(
                    Path.ChangeExtension(solution.FullFilename, "exported"), solution.FullFilename, info);
                upgrader.PrepareSolutions(solution, true);
                upgrader.CompareFiles();
                // Led.h is left alone, while Radio.h is offered for overwrite in both projects.
                Assert.IsType<LeaveAction>(upgrader.UpgradeActions[new UpgradeActionKey("Coordinator", "Source/Led.h")]);
                Assert.IsType<OverwriteAction>(upgrader.UpgradeActions[new UpgradeActionKey("Coordinator", "Source/Radio.h")]);
                ((OverwriteAction)upgrader.UpgradeActions[new UpgradeActionKey("Router", "Source/Radio.h")]).DoOverwrite = false;

                upgrader.PreviewUpgrade();
                string preview = File.ReadAllText(coordinatorRadio + ".preview");
                Assert.Contains("#error", preview);
                // The preview merges the new file, with its #error, and keeps the user's channel
                // 17.
                Assert.Contains("gChannel_c 17\n", preview);
                Assert.False(File.Exists(routerRadio + ".preview"));

                upgrader.Upgrade();
                Assert.Contains("#error", File.ReadAllText(coordinatorRadio));
                Assert.DoesNotContain("#error", File.ReadAllText(routerRadio));
                BeeBuilderSolution upgraded = BeeBuilderSolution.Open(upgrader.UpgradedSolutionFilename);
                Assert.Equal("2.0", upgraded.CodeBase.Version.VersionString);
                Assert.Equal("2.0", upgraded.Projects[0].Files["Source/Radio.h"].Version);
                // The upgraded solution is already at 2.0, so upgrading it again is refused.
                Assert.Throws<ArgumentException>(() => upgraded.Upgrade(info));
            }
        }

        [Fact]
        public void InstallerRegistersAndRemovesBothEventSources()
        {
            // As a user runs it: Mono's installutil, with the dll given as a relative path.
            string old = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
            // Mono keeps this event log in a temporary folder, so the machine's log is not
            // touched. The old value is restored in finally.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + TestCodeBase.NewTempDirectory());
            try
            {
                InstallUtil("Galmevan.BeeKit.dll");
                Assert.Equal("Application", EventLog.LogNameFromSourceName("BeeKit", "."));
                Assert.Equal("Application", EventLog.LogNameFromSourceName("BeeKitConsole", "."));
                InstallUtil("/u Galmevan.BeeKit.dll");
                Assert.False(EventLog.SourceExists("BeeKit"));
                Assert.False(EventLog.SourceExists("BeeKitConsole"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", old);
            }
        }

        private static void InstallUtil(string arguments)
        {
            // installutil.exe is looked for beside the core library of the running runtime.
            string installUtil = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "installutil.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", installUtil + " " + arguments);
            // The relative dll name resolves against the test output folder.
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
