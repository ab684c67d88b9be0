using System.Xml;
using System.Xml.Schema;

using Galmevan.BeeKit.CodeBaseAdaptation.Properties;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// Acts as the base class for all file actions.
    /// </summary>
    public abstract class FileActionBase
    {
        /// <summary>
        /// Stores a reference to the <see cref="ComponentFile"/>
        /// to whom the action belongs.
        /// </summary>
        private readonly ComponentFile _componentFile;

        /// <summary>
        /// Gets the <see cref="ComponentFile"/> this file action is operating
        /// on.
        /// </summary>
        public ComponentFile ComponentFile
        {
            get
            {
                return _componentFile;
            }
        }

        /// <summary>
        /// Creates a <see cref="FileActionBase"/> instance.
        /// </summary>
        /// <param name="componentFile"><see cref="ComponentFile"/></param>
        /// <param name="actionElement">The corresponding xml element from the code base that represents this action.</param>
        /// <param name="namespaceManager">The namespace manager for XML handling.</param>
        protected FileActionBase(ComponentFile componentFile, XmlElement actionElement, XmlNamespaceManager namespaceManager)
        {
            _componentFile = componentFile;

            // Deserialize is abstract and runs from the base constructor, so overrides run before
            // the derived constructor's body and must not rely on anything that body sets up.
            Deserialize(actionElement, namespaceManager);
        }

        /// <summary>
        /// Deserializes the given action element.
        /// </summary>
        /// <param name="actionElement">The action element to deserialize.</param>
        /// <param name="namespaceManager">The namespace manager for XML handling.</param>
        protected abstract void Deserialize(XmlElement actionElement, XmlNamespaceManager namespaceManager);

        /// <summary>
        /// Determines whether or not the given Xml element is of this file action type. Creates
        /// the appropriate file action if it is this type.
        /// </summary>
        /// <param name="file">The <see cref="ComponentFile"/> to whom the created
        /// <see cref="FileActionBase"/> belongs.</param>
        /// <param name="actionElement">The <see cref="XmlElement"/> that is presumably this action type.</param>
        /// <param name="namespaceManager">The namespace manager for XML handling.</param>
        /// <returns>A newly created <see cref="FileActionBase"/>.</returns>
        internal static FileActionBase Create(ComponentFile file, XmlElement actionElement, XmlNamespaceManager namespaceManager)
        {
            // This is the only supported action type; every other element name ends in the
            // exception below.
            if (InsertTransformationOutputFileAction.IsFileActionType(actionElement, namespaceManager))
            {
                return new InsertTransformationOutputFileAction(file, actionElement, namespaceManager);
            }

            // Unknown action elements are reported as schema errors, which stops the whole file
            // from loading.
            throw new XmlSchemaException(Resources.ExceptionActionNodeInvalid);
        }

        /// <summary>
        /// Performs the file action on the destination filename.
        /// </summary>
        /// <param name="destinationFilename">The destination filename to operate on.</param>
        public abstract void Execute(string destinationFilename);
    }
}
