namespace Galmevan.BeeKit.Validation
{
	/// <summary>
	/// When a validation rule fails, this is the type returned by the rule (and the validation function)
	/// </summary>
	public class ValidationErrorRule : ValidationErrorBaseType
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="originText">The name of the validation rule object</param>
		/// <param name="errorText">Describes the error in detail.</param>
		/// <param name="helpText">Description of the validation rule.</param>
		public ValidationErrorRule(string originText, string errorText, string helpText) : base(originText, errorText, helpText)
		{
		}
		/// <summary>
		/// Returns a string representation of the object
		/// </summary>
		/// <returns>The string representation of this object</returns>
		public override string ToString()
		{
			string retVal = "";
			retVal += @"Rule based error" + "\n";
			// Labels are padded to one width so the values line up in a column; a null value
			// prints as nothing.
			retVal += @"  Origin:           " + Origin + "\n";
			retVal += @"  Error:            " + Error + "\n";
			retVal += @"  Help:             " + Help + "\n";
			// DetailedOrigin is not set by this constructor, so its value comes from the base
			// type.
			retVal += @"  Detailed origin:  " + DetailedOrigin + "\n";

			return retVal;
		}
	}
}
