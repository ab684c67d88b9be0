namespace Galmevan.BeeKit.Validation
{
	/// <summary>
	/// Base of the errors returned by validation.
	/// </summary>
	public class ValidationErrorBaseType
	{
		private readonly string _origin;
		private readonly string _error;
		private readonly string _help;
		private string _detailedOrigin = "";

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="originText">Where the error was found.</param>
		/// <param name="errorText">Describes the error in detail.</param>
		/// <param name="helpText">Help on how to correct the error.</param>
		public ValidationErrorBaseType(string originText, string errorText, string helpText)
		{
			_origin = originText ?? "";
			_error = errorText ?? "";
			_help = helpText ?? "";
		}

		/// <summary>
		/// Where the error was found.
		/// </summary>
		public string Origin
		{
			get { return _origin; }
		}

		/// <summary>
		/// Describes the error in detail.
		/// </summary>
		public string Error
		{
			get { return _error; }
		}

		/// <summary>
		/// Help on how to correct the error.
		/// </summary>
		public string Help
		{
			get { return _help; }
		}

		/// <summary>
		/// The exact place of the error, e.g. the path of the element in the document.
		/// </summary>
		public string DetailedOrigin
		{
			get { return _detailedOrigin; }
			protected set { _detailedOrigin = value ?? ""; }
		}

		/// <summary>
		/// The help when there is one, else the error.
		/// </summary>
		public string HelpPrioritized
		{
			get { return Help.Length > 0 ? Help : Error; }
		}

		/// <summary>
		/// The error followed by the help, one per line.
		/// </summary>
		public string ErrorDescription
		{
			get { return Help.Length > 0 ? Error + "\n" + Help : Error; }
		}

		/// <summary>
		/// Returns a string representation of the object
		/// </summary>
		/// <returns>The string representation of this object</returns>
		public override string ToString()
		{
			return string.Format("Validation error\n  Origin:           {0}\n  Error:            {1}\n  Help:             {2}\n  Detailed origin:  {3}\n",
				Origin, Error, Help, DetailedOrigin);
		}
	}
}
