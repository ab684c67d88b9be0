using System.Collections.ObjectModel;
using Galmevan.BeeKit.Validation;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Represents the validation errors for a project.
    /// </summary>
    public sealed class ProjectErrors
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectErrors"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="errors">The errors.</param>
        public ProjectErrors(BeeBuilderProject project, ReadOnlyCollection<ValidationErrorBaseType> errors)
        {
            // The errors collection is stored as given, not copied; a null collection makes
            // IsValid throw when it is read.
            this._project = project;
            this._errors = errors;
        }

        /// <summary>
        /// Gets a value indicating whether this project is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            // A project is valid only when it has no errors; an empty collection counts as valid.
            get { return this.Errors.Count == 0; }
        }


        #region Project Property

        private readonly BeeBuilderProject _project;
        /// <summary>
        /// Gets the Project that contains the referenced errors.
        /// </summary>
        public BeeBuilderProject Project
        {
            get { return _project; }
        }

        #endregion

        #region Errors Property

        private readonly ReadOnlyCollection<ValidationErrorBaseType> _errors;
        /// <summary>
        /// Gets a collection of validation errors.
        /// </summary>
        public ReadOnlyCollection<ValidationErrorBaseType> Errors
        {
            get { return _errors; }
        }

        #endregion
    }
}
