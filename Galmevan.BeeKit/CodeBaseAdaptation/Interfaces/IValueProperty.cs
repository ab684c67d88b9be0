namespace Galmevan.BeeKit.CodeBaseAdaptation.Interfaces
{
    /// <summary>
    /// A property holding a value that is written into a file in a given format.
    /// </summary>
    public interface IValueProperty
        : IProperty, IRegularExpression
    {
        /// <summary>
        /// Converts a value into the text written into the file.
        /// </summary>
        /// <param name="unformattedValue">The value.</param>
        /// <returns>The formatted text.</returns>
        string ValueToFormat(string unformattedValue);

        /// <summary>
        /// Converts the text read from a file back into a value.
        /// </summary>
        /// <param name="formattedValue">The formatted text.</param>
        /// <returns>The value.</returns>
        string ValueFromFormat(string formattedValue);

        /// <summary>
        /// Gets the format of the value in the file.
        /// </summary>
        string Format { get; }

        /// <summary>
        /// Gets the default value.
        /// </summary>
        string ValueDefault { get; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        string Value { get; set; }
    }
}
