namespace Galmevan.BeeKit.Validation
{
	/// <summary>
	/// An error found by checking a document against the code base's schema.
	/// </summary>
	public class ValidationErrorSchema : ValidationErrorBaseType
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="originText">The names of the project, component and property holding the error.</param>
		/// <param name="errorText">The schema's message.</param>
		/// <param name="helpText">The description of the property holding the error.</param>
		/// <param name="detailedOrigin">The path of the element in the document.</param>
		public ValidationErrorSchema(string originText, string errorText, string helpText, string detailedOrigin)
			: base(originText, errorText, helpText)
		{
			DetailedOrigin = detailedOrigin;
		}
	}
}
