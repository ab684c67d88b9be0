using System.Text.RegularExpressions;

namespace Galmevan.BeeKit.CodeBaseAdaptation.Interfaces
{
    /// <summary>
    /// Describes a regular expression used to find a setting or an insertion point in a file.
    /// </summary>
    public interface IRegularExpression
    {
        /// <summary>
        /// Gets the options the expression is built with.
        /// </summary>
        RegexOptions Options { get; }

        /// <summary>
        /// Gets the text of the expression.
        /// </summary>
        string Expression { get; }
    }
}
