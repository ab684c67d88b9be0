using System;
using System.Collections.ObjectModel;
using Galmevan.BeeKit.Validation;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Represents the arguments passed when a solution has been validated.
    /// </summary>
    public sealed class SolutionValidatedEventArgs : EventArgs
    {
        /// <summary>
        /// Starts true so that an empty collection of projects yields a valid solution; each
        /// project can only turn it false.
        /// </summary>
        private readonly bool _isValid = true;
        private readonly ReadOnlyCollection<ProjectErrors> _errors;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolutionValidatedEventArgs"/> class.
        /// </summary>
        /// <param name="errors">The errors.</param>
        public SolutionValidatedEventArgs(ReadOnlyCollection<ProjectErrors> errors)
        {
            _errors = errors;
            // Validity is computed once here; passing null throws, and later changes to the
            // projects are not reflected.
            foreach (ProjectErrors projError in errors)
            {
                // Once false the result stays false, but the loop still visits every project.
                _isValid = _isValid && projError.IsValid;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this solution is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            get { return _isValid; }
        }

        /// <summary>
        /// Gets a read only collection of project errors.
        /// </summary>
        /// <value>The ProjectErrors.</value>
        public ReadOnlyCollection<ProjectErrors> Errors
        {
            get { return _errors; }
        }
    }
}
