using System.Text.RegularExpressions;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// A library <see cref="RegularExpressionEntry"/> with its placeholder filled, e.g. the entry
    /// "(?&lt;=#define {param1} )\S+" with param1 "gChannel_c".
    /// </summary>
    public sealed class RegularExpression
        : IRegularExpression
    {
        /// <summary>
        /// The placeholder in an entry's expression that is replaced by param1.
        /// </summary>
        private const string Param1Placeholder = "{param1}";

        /// <summary>
        /// The library entry.
        /// </summary>
        private readonly RegularExpressionEntry _entry;

        /// <summary>
        /// The text put in place of the placeholder.
        /// </summary>
        private readonly string _param1;

        /// <summary>
        /// Creates a <see cref="RegularExpression"/> instance.
        /// </summary>
        /// <param name="entry">The library entry.</param>
        /// <param name="param1">The text put in place of the placeholder; it is matched literally.</param>
        public RegularExpression(RegularExpressionEntry entry, string param1)
        {
            _entry = entry;
            _param1 = param1 ?? string.Empty;
        }

        /// <summary>
        /// Builds the <see cref="Regex"/> described by the source.
        /// </summary>
        /// <param name="source">The expression and its options.</param>
        /// <returns>The built expression.</returns>
        public static Regex CreateRegex(IRegularExpression source)
        {
            return new Regex(source.Expression, source.Options);
        }

        /// <summary>
        /// Gets the options of the library entry.
        /// </summary>
        public RegexOptions Options
        {
            get
            {
                return _entry.Options;
            }
        }

        /// <summary>
        /// Gets the entry's expression with its placeholder filled.
        /// </summary>
        public string Expression
        {
            get
            {
                return _entry.Expression.Replace(Param1Placeholder, Regex.Escape(_param1));
            }
        }
    }
}
