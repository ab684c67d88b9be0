using System;
using System.Collections.ObjectModel;

namespace Galmevan.BeeKit.Validation
{
	/// <summary>
	/// The result of a validation.
	/// </summary>
	public sealed class ValidatedEventArgs : EventArgs
	{
		private readonly ReadOnlyCollection<ValidationErrorBaseType> _errors;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="errors">The errors found; empty when valid.</param>
		public ValidatedEventArgs(ReadOnlyCollection<ValidationErrorBaseType> errors)
		{
			_errors = errors;
		}

		/// <summary>
		/// The errors found; empty when valid.
		/// </summary>
		public ReadOnlyCollection<ValidationErrorBaseType> Errors
		{
			get { return _errors; }
		}
	}
}
