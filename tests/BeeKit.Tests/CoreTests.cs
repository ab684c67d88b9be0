/*
 * Tests the code base model below the user interface: loading a versioned code base folder with
 * its nested components, the pool that holds one code base per version, version comparison,
 * property values and events, regular expression entries, schema and rule validation, text file
 * round trips and registry-backed settings. Most tests work inside a TestCodeBase using block and
 * open either the sample code base under TestCodeBase.Location or a demo solution taken from it.
 * The refresh test builds its own code base location in a temporary directory and points new
 * TestCodeBase scopes at it. The registry test deletes its key in finally, so the next run starts
 * again from the default value.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Galmevan.BeeKit.Business;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.CodeBaseAdaption;
using Galmevan.BeeKit.Validation;
using Galmevan.Utilities.Configuration;
using Microsoft.Win32;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>The code base model (issue 3): versions, the pool, properties, expressions, validation.</summary>
    public class CoreTests
    {
        [Fact]
        public void CodeBaseVersionLoadsNestedComponentsWithTheirPropertiesAndActions()
        {
            CodeBase codeBase = new CodeBase(Path.Combine(TestCodeBase.Location, "1.0"));
            // LoadComponents must run before the component dictionary and the component tree below
            // are read.
            codeBase.LoadComponents();

            Assert.Equal("Sample code base 1.0", codeBase.Description);
            Assert.Equal(2, codeBase.TemplateFiles.Count);
            Assert.Single(codeBase.SolutionDemoFiles);
            // The dictionary counts all three components, nested ones included, while the top
            // level lists only two. The Led component sits under Board platform.
            Assert.Equal(3, codeBase.ComponentDictionary.Count);
            Assert.Equal(new[] { "Board platform", "Radio" }, codeBase.PossibleChildComponentsContainer.PossibleChildComponents.Select(c => c.Name));
            ContainerComponent platform = Assert.IsType<ContainerComponent>(codeBase.PossibleChildComponentsContainer.PossibleChildComponents[0]);
            ComponentBase led = Assert.Single(platform.PossibleChildComponents);
            // Components are looked up by name plus a second key part, 'default' here. A key with
            // another second part throws KeyNotFoundException rather than returning null.
            Assert.Same(led, codeBase.GetComponent(new ComponentBaseKey("Led", "default")));
            Assert.Throws<KeyNotFoundException>(() => codeBase.GetComponent(new ComponentBaseKey("Led", "other")));

            Assert.Equal(new[] { "EVB", "SRB", "NCB" }, Assert.IsType<EnumProperty>(Assert.Single(platform.Properties)).Enumerations);
            Assert.Equal(new[] { typeof(ValueProperty), typeof(BooleanProperty), typeof(ComplexValueProperty) },
                led.Properties.Select(p => p.GetType()));
            // Files[1] is the Led component's second file. The style sheet path of its single
            // action is combined with the component's directory.
            InsertTransformationOutputFileAction action = Assert.IsType<InsertTransformationOutputFileAction>(Assert.Single(led.Files[1].FileActions));
            Assert.Equal(Path.Combine(led.DirectoryPath, "LedPins.xslt"), action.StyleSheet);
            Assert.Contains("LED_PINS", action.Expression);
        }

        [Fact]
        public void PoolHoldsOneInstancePerVersionAndNoLicence()
        {
            using (new TestCodeBase())
            {
                CodeBasePoolManager pool = CodeBasePoolManager.Instance;
                Assert.Equal(new[] { "1.0", "2.0" }, pool.CodeBasePool.Select(i => i.Version.VersionString));
                CodeBase first = pool.FindCodeBase(new GalmevanVersion("1.0"));
                // Lookup compares versions by value, so "1" finds the same instance as "1.0". A
                // code base taken from the pool already has its components loaded.
                Assert.Same(first, pool.FindCodeBase(new GalmevanVersion("1")));
                Assert.True(first.AreComponentsLoaded);
                // An unknown version gives null, not an exception.
                Assert.Null(pool.FindCodeBase(new GalmevanVersion("3.0")));
                Assert.Equal("2.0", pool.GetLatestCodeBase().Version.VersionString);

                // The licence-type checks refuse with the refusing licence-server stand-in.
                Assert.False(pool.Acquired);
                Assert.False(new NewUpgradeDialog().Verify(first));
            }
        }

        [Fact]
        public void PoolRefreshReportsBadLocationsAndVersionsNeedingANewerBuilder()
        {
            // The location gets a full copy of version 1.0 and a version 9.0 folder whose
            // CodeBase.xml asks for builder 9.0.0.0. The first scope is needed only so that
            // TestCodeBase.Location can be copied from.
            string location = TestCodeBase.NewTempDirectory();
            using (new TestCodeBase())
            {
                foreach (string file in Directory.GetFiles(Path.Combine(TestCodeBase.Location, "1.0"), "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(location, "1.0") + file.Substring(Path.Combine(TestCodeBase.Location, "1.0").Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy);
                }
                Directory.CreateDirectory(Path.Combine(location, "9.0"));
                // Only these four entries go into 9.0. Folders are created empty, and text files
                // are copied with the version and the required builder version replaced.
                foreach (string entry in new[] { "CodeBase.xsd", "Demos", "Templates", "CodeBase.xml" })
                {
                    string source = Path.Combine(Path.Combine(location, "1.0"), entry), target = Path.Combine(Path.Combine(location, "9.0"), entry);
                    if (Directory.Exists(source)) Directory.CreateDirectory(target);
                    else File.WriteAllText(target, File.ReadAllText(source).Replace("version=\"1.0\" requiredBuilderVersion=\"1.0.0.0\"", "version=\"9.0\" requiredBuilderVersion=\"9.0.0.0\""));
                }
            }

            // An empty location throws CodeBaseLocationValueException and a missing folder throws
            // DirectoryNotFoundException. The 1.0 folder itself, which holds one code base's files
            // rather than version folders, throws CodeBaseLocationValueException again.
            using (new TestCodeBase("", false))
                Assert.Throws<CodeBasePoolManager.CodeBaseLocationValueException>(() => CodeBasePoolManager.Instance.Refresh());
            using (new TestCodeBase(Path.Combine(location, "missing"), false))
                Assert.Throws<DirectoryNotFoundException>(() => CodeBasePoolManager.Instance.Refresh());
            using (new TestCodeBase(Path.Combine(location, "1.0"), false))
                Assert.Throws<CodeBasePoolManager.CodeBaseLocationValueException>(() => CodeBasePoolManager.Instance.Refresh());
            // A failed refresh keeps the pool it had.
            Assert.NotNull(CodeBasePoolManager.Instance.FindCodeBase(new GalmevanVersion("2.0")));

            using (new TestCodeBase(location, false))
            {
                System.Collections.Hashtable mismatches = CodeBasePoolManager.Instance.Refresh();
                Assert.Contains("9.0.0.0", (string)Assert.Single(mismatches.Keys.Cast<string>().Select(k => mismatches[k])));
                Assert.Equal("1.0", Assert.Single(CodeBasePoolManager.Instance.CodeBasePool).Version.VersionString);
            }
        }

        [Fact]
        public void VersionsCompareNumberByNumberAndAreEqualByValue()
        {
            GalmevanVersion one = new GalmevanVersion("1.0");
            // Missing trailing numbers count as zero, so "1", "1.0" and "1.0.0" are equal by
            // value, and == and != compare values rather than instances.
            Assert.True(one == new GalmevanVersion("1"));
            Assert.False(one != new GalmevanVersion("1.0.0"));
            // Comparing with null through != gives true instead of throwing.
            Assert.True(one != null);
            // Parts compare as numbers, so 1.10 is greater than 1.9, although as text it would
            // sort lower.
            Assert.True(new GalmevanVersion("1.10").CompareTo(new GalmevanVersion("1.9")) > 0);
            Assert.Equal("1.0", one.ToString());
            // A part that is not a number throws FormatException when the version is built.
            Assert.Throws<FormatException>(() => new GalmevanVersion("1.x"));
        }

        [Fact]
        public void PropertyValuesAreFormattedCheckedAndReset()
        {
            using (new TestCodeBase())
            {
                BeeBuilderSolution solution = TestCodeBase.OpenDemo("1.0");
                BeeBuilderProject project = solution.Projects[0];
                ValueProperty channel = (ValueProperty)TestCodeBase.Property(project, "gChannel_c");
                ValueProperty panId = (ValueProperty)TestCodeBase.Property(project, "gPanId_c");

                // The pan ID is shown with a 0x prefix and kept without it: "0x2BBB" reads back as
                // "2BBB". Input without the prefix is rejected with FormatException.
                Assert.Equal("0x1AAA", panId.ValueToFormat(panId.Value));
                Assert.Equal("2BBB", panId.ValueFromFormat("0x2BBB"));
                Assert.Throws<FormatException>(() => panId.ValueFromFormat("2BBB"));

                int validated = 0;
                channel.Validated += (sender, e) => validated++;
                // 27 is outside the channel's range of 11 to 26, so the setter throws with the
                // errors and keeps the old value 15. The solution also stays clean.
                ValueProperty.PropertyInvalidValueException invalid = Assert.Throws<ValueProperty.PropertyInvalidValueException>(() => channel.Value = "27");
                Assert.Equal("Coordinator / Radio / gChannel_c", Assert.Single(invalid.Errors).Origin);
                Assert.Equal("15", channel.Value);
                Assert.False(solution.IsDirty);

                channel.Value = "20";
                Assert.True(channel.Validate());
                // By now three Validated events have been raised, across the rejected 27, the
                // accepted 20 and the explicit Validate call.
                Assert.Equal(3, validated);
                Assert.True(solution.IsDirty);
                channel.Reset();
                // Reset goes to the property's default, 11, not to 15, which is the value the
                // project held when it was opened.
                Assert.Equal("11", channel.Value);

                BooleanProperty table = (BooleanProperty)TestCodeBase.Property(project, "gLedPinTable_d");
                table.Value = false;
                // A boolean property is also a ValueProperty whose text is "0" for false.
                // ValueDefault still reports the default, true, after the value changed.
                Assert.Equal("0", ((ValueProperty)table).Value);
                Assert.True(table.ValueDefault);

                EnumProperty board = (EnumProperty)TestCodeBase.Property(project, "gTargetBoard_c");
                string changed = null;
                board.PropertyChanged += (sender, e) => changed = e.PropertyName;
                board.Value = "SRB";
                Assert.Equal("Value", changed);
            }
        }

        [Fact]
        public void RegularExpressionsFillTheirParameterLiterally()
        {
            XmlDocument document = new XmlDocument();
            // {param1} is the slot that the parameter given to RegularExpression fills. The
            // options attribute lists RegexOptions names separated by commas.
            document.LoadXml("<regEx name='DefineValue' expression='(?&lt;=#define {param1} )\\S+' options='IgnoreCase, Multiline'/>");
            RegularExpressionEntry entry = new RegularExpressionEntry(document.DocumentElement);
            Regex regex = RegularExpression.CreateRegex(new RegularExpression(entry, "a.b"));

            Assert.Equal("DefineValue", entry.Name);
            Assert.Equal(RegexOptions.IgnoreCase | RegexOptions.Multiline, regex.Options);
            // The parameter a.b is inserted literally, so its dot matches only a dot and "axb"
            // does not match. With IgnoreCase and Multiline, the second line's "A.B" matches and
            // yields "1".
            Assert.Equal("1", regex.Match("#define axb 2\n#DEFINE A.B 1").Value);
        }

        [Fact]
        public void ValidationReportsSchemaErrorsOfEachProjectAndRulesOnRequest()
        {
            using (new TestCodeBase())
            {
                BeeBuilderSolution solution = TestCodeBase.OpenDemo("1.0");
                SolutionValidatedEventArgs result = null;
                solution.Validated += (sender, e) => result = e;

                // Validate returns false because Router's channel is 30, outside its range.
                // Errors[0] belongs to Coordinator, which is valid, and Errors[1] to Router.
                Assert.False(solution.Validate());
                Assert.True(result.Errors[0].IsValid);
                ValidationErrorBaseType error = Assert.Single(result.Errors[1].Errors);
                Assert.IsType<ValidationErrorSchema>(error);
                Assert.Equal("Router / Radio / gChannel_c", error.Origin);
                Assert.Equal("The radio channel, 11 to 26.", error.HelpPrioritized);
                Assert.Contains("30", error.Error);

                BeeBuilderProject coordinator = solution.Projects[0];
                // After the rename, schema validation of the project XML finds nothing. The
                // project's own Validate still fails, with one ValidationErrorRule whose origin is
                // Project name.
                coordinator.Name = "My Coordinator";
                ValidationHandler validator = solution.CodeBase.Validator;
                Assert.Empty(validator.Validate(coordinator.ProjectXml.OwnerDocument, coordinator.ProjectXml, false));
                ValidatedEventArgs validated = null;
                coordinator.Validated += (sender, e) => validated = e;
                Assert.False(coordinator.Validate());
                Assert.Equal("Project name", Assert.IsType<ValidationErrorRule>(Assert.Single(validated.Errors)).Origin);
            }
        }

        [Fact]
        public void FileHandlerWritesTextBackInTheEncodingItRead()
        {
            string file = Path.Combine(TestCodeBase.NewTempDirectory(), "Utf8.h");
            // The file is written as UTF-8 with a byte order mark and contains a non-ASCII
            // character, so writing it back in another encoding would change its bytes.
            File.WriteAllText(file, "/* caf\u00e9 */\n#define X 1\n", new System.Text.UTF8Encoding(true));
            FileHandler handler = new FileHandler(file);
            handler.WriteFileText(handler.ReadFileText().Replace("X 1", "X 2"));
            Assert.Equal("/* caf\u00e9 */\n#define X 2\n", File.ReadAllText(file));
            // 0xEF is the first byte of the UTF-8 byte order mark, so the rewritten file kept its
            // encoding.
            Assert.Equal(0xEF, File.ReadAllBytes(file)[0]);
        }

        /// <summary>A typed setting kept by the registry provider under a key of the tests' own.</summary>
        [SettingsProvider(typeof(RegistrySettingsProvider))]
        private sealed class TypedSettings : ApplicationSettingsBase
        {
            /// <summary>
            /// The setting is user scoped with the default False, and the location attribute puts
            /// it under the subkey that the test deletes afterwards.
            /// </summary>
            [UserScopedSetting, DefaultSettingValue("False"), RegistrySettingsProvider.RegistryLocationSetting(@"Galmevan Semiconductor\BeeKit.Tests")]
            public bool Flag
            {
                get { return (bool)this["Flag"]; }
                set { this["Flag"] = value; }
            }
        }

        [Fact]
        public void RegistrySettingsAreReadBackInTheirOwnType()
        {
            try
            {
                TypedSettings settings = new TypedSettings();
                settings.Flag = true;
                settings.Save();
                // A fresh instance reads the saved value back as a bool, which the getter's cast
                // requires; text would fail that cast.
                Assert.True(new TypedSettings().Flag);
            }
            finally
            {
                // The key is deleted even when an assertion fails. The false argument keeps a
                // missing key from throwing.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\Galmevan Semiconductor\BeeKit.Tests", false);
            }
        }
    }
}
