/*
 * Turns the argument array into a few settings. The constructor joins the arguments into one line,
 * and Parse matches that line against a single regular expression that captures an optional
 * solution file and switch groups. Parse must be called before the properties are read; until then
 * they hold empty strings and false. The setters are private, so callers cannot alter the parse
 * result. Errors are raised as the nested InvalidCommandLineException carrying a resource message.
 */
namespace Galmevan.BeeKit.Console {
    using System;
    using System.Text.RegularExpressions;
    using Microsoft.ApplicationBlocks.ExceptionManagement;
    using Galmevan.BeeKit.Console.Properties;

    public sealed class CommandLineOptions {
        bool _showHelp;
        readonly string _argumentLine = string.Empty;
        string _solutionFilename = string.Empty;
        bool _exportSolution;
        bool _validateSolution;
    	string _validateProjectName = string.Empty;
        public CommandLineOptions(string[] arguments) {
            // Arguments are joined with single spaces. A solution name may span several words, so
            // My Sol parses as one file name.
            _argumentLine = string.Join(" ", arguments);
        }

        public void Parse() {
            Regex regexSwitches = CreateRegex();
            // For the line a.sol /validate Net1, SolutionFile captures a.sol and Switch captures
            // /validate Net1. Each recognised switch ends the loop with break, so in a.sol /export
            // /validate only /export takes effect.
            MatchCollection matchCollection = regexSwitches.Matches(ArgumentLine);
            if (matchCollection.Count > 1) {
                throw new InvalidCommandLineException(Resources.ExceptionCommandLineInvalid);
            }
            if (matchCollection.Count == 1) {
                Match m = matchCollection[0];
                Group solutionGroup = m.Groups["SolutionFile"];
                // A solution name needs at least two characters and cannot start with /, because
                // the group begins with [^/]\S+.
                if (solutionGroup.Success) {
                    SolutionFilename = solutionGroup.Captures[0].Value;
                }
                Group switchGroup = m.Groups["Switch"];
                if (switchGroup.Success) {
                    foreach (Capture sw in switchGroup.Captures) {
                        // Splits into at most two parts at the first space, so everything after
                        // the switch name stays together: /validate Net 1 gives the project name
                        // Net 1.
                        string[] components = sw.Value.Split(" ".ToCharArray(), 2);
                        // /? and /export take no value; any trailing word makes them invalid.
                        if (components[0] == "/?") {
                            if (components.Length != 1) {
                                throw new InvalidCommandLineException(Resources.ExceptionCommandLineInvalidHelpSwitch);
                            }
                            ShowHelp = true;
                            break;
                        }
                        if (components[0] == "/export") {
                            if (components.Length != 1) {
                                throw new InvalidCommandLineException(Resources.ExceptionCommandLineInvalidExportSwitch);
                            }
                            ExportSolution = true;
                            break;
                        }
                        if (components[0] == "/validate") {
                            if (components.Length > 2) {
                                throw new InvalidCommandLineException(Resources.ExceptionCommandLineInvalidValidateSwitch);
                            }
                            if (components.Length == 2) {
                                ValidateProjectName = components[1];
                            }
                            ValidateSolution = true;
                            break;
                        }
                        // An unrecognised switch is rejected only if no recognised switch comes
                        // before it, since a recognised one ends the loop.
                        throw new InvalidCommandLineException(string.Format(Resources.ExceptionCommandLineUnknownSwitch, components[0]));
                    }
                }
            }
        }

        private Regex CreateRegex() {
            // IgnoreCase affects only the pattern, not the exact comparisons in Parse, so /EXPORT
            // is captured but then rejected as unknown. ExplicitCapture keeps the unnamed groups
            // from capturing.
            return new Regex(@"^\s*(?<SolutionFile>[^/]\S+(\s+[^/\s]+)*)?(\s*(?<Switch>/\S+(\s+[^/\s]+)*)*)*", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline);
        }

        public string ArgumentLine {
            get {
                return _argumentLine;
            }
        }

        public bool ShowHelp {
            get {
                return _showHelp;
            }
            private set {
                _showHelp = value;
            }
        }

        public string SolutionFilename {
            get {
                return _solutionFilename;
            }
            private set {
                _solutionFilename = value;
            }
        }

        public bool ExportSolution {
            get {
                return _exportSolution;
            }
            private set {
                _exportSolution = value;
            }
        }

        public bool ValidateSolution {
            get {
                return _validateSolution;
            }
            private set {
                _validateSolution = value;
            }
        }

    	public string ValidateProjectName {
    		get {
    			return _validateProjectName;
    		}
			private set
			{
				_validateProjectName = value;
			}
    	}

        public sealed class InvalidCommandLineException : BaseApplicationException {
            public InvalidCommandLineException() {
            }

            public InvalidCommandLineException(string message)
                : base(message) {
            }

            public InvalidCommandLineException(string message, Exception inner)
                : base(message, inner) {
            }
        }

    }
}
