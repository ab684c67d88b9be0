using System;
using System.Text.RegularExpressions;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Galmevan.BeeKit.Windows.Properties;

namespace Galmevan.BeeKit.Windows
{
    /// <summary>
    /// The command line of the desktop program: an optional solution file to open at start and
    /// the /tools switch that shows the Tools menu. Parse is called when the main window is shown.
    /// </summary>
    internal sealed class CommandLineOptions
    {
        readonly string _argumentLine = string.Empty;
        string _solutionFilename = string.Empty;
        bool _enableTools;

        /// <summary>
        /// The arguments are joined with single spaces, as the console does; a regex then splits
        /// the line into a solution file and switches.
        /// </summary>
        public CommandLineOptions(string[] arguments)
        {
            _argumentLine = string.Join(" ", arguments);
        }

        public void Parse()
        {
            MatchCollection matchCollection = CreateRegex().Matches(ArgumentLine);
            if (matchCollection.Count > 1)
            {
                throw new InvalidCommandLineException(Resources.ExceptionCommandLineInvalid);
            }
            if (matchCollection.Count == 1)
            {
                Match m = matchCollection[0];
                Group solutionGroup = m.Groups["SolutionFile"];
                if (solutionGroup.Success)
                {
                    SolutionFilename = solutionGroup.Captures[0].Value;
                }
                foreach (Capture sw in m.Groups["Switch"].Captures)
                {
                    string[] components = sw.Value.Split(" ".ToCharArray(), 2);
                    if (components[0] != "/tools")
                    {
                        throw new InvalidCommandLineException(string.Format(Resources.ExceptionCommandLineUnknownSwitch, components[0]));
                    }
                    if (components.Length != 1)
                    {
                        throw new InvalidCommandLineException(Resources.ExceptionCommandLineInvalid);
                    }
                    EnableTools = true;
                }
            }
        }

        private Regex CreateRegex()
        {
            // The same pattern as the console: a solution file that does not start with '/', then
            // switches that start with '/' and take the following words that do not.
            return new Regex(@"^\s*(?<SolutionFile>[^/]\S+(\s+[^/\s]+)*)?(\s*(?<Switch>/\S+(\s+[^/\s]+)*)*)*", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline);
        }

        public string ArgumentLine
        {
            get { return _argumentLine; }
        }

        public string SolutionFilename
        {
            get { return _solutionFilename; }
            private set { _solutionFilename = value; }
        }

        public bool EnableTools
        {
            get { return _enableTools; }
            private set { _enableTools = value; }
        }

        public sealed class InvalidCommandLineException : BaseApplicationException
        {
            public InvalidCommandLineException(string message)
                : base(message)
            {
            }
        }
    }
}
