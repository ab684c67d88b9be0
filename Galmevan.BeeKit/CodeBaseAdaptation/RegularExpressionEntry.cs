using System;
using System.Text.RegularExpressions;
using System.Xml;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// A named regular expression of the code base's library (regExLibrary/regEx in CodeBase.xml).
    /// Its expression may hold the placeholder "{param1}",
    /// filled by each <see cref="RegularExpression"/> that uses it.
    /// </summary>
    public sealed class RegularExpressionEntry
        : IRegularExpression
    {
        /// <summary>
        /// The unique name of the entry.
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// The text of the expression.
        /// </summary>
        private readonly string _expression;

        /// <summary>
        /// The options the expression is built with.
        /// </summary>
        private readonly RegexOptions _options;

        /// <summary>
        /// Creates a <see cref="RegularExpressionEntry"/> from its regEx element: attributes name,
        /// expression and the optional options (names of <see cref="RegexOptions"/>, comma separated).
        /// </summary>
        /// <param name="regExElement">The regEx element.</param>
        public RegularExpressionEntry(XmlElement regExElement)
        {
            _name = regExElement.GetAttribute("name");
            _expression = regExElement.GetAttribute("expression");
            string options = regExElement.GetAttribute("options");
            _options = String.IsNullOrEmpty(options)
                ? RegexOptions.None
                : (RegexOptions)Enum.Parse(typeof(RegexOptions), options);
        }

        /// <summary>
        /// Gets the unique name of the entry.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Gets the options the expression is built with.
        /// </summary>
        public RegexOptions Options
        {
            get
            {
                return _options;
            }
        }

        /// <summary>
        /// Gets the text of the expression, placeholder included.
        /// </summary>
        public string Expression
        {
            get
            {
                return _expression;
            }
        }
    }
}
