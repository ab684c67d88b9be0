using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Xsl;

using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// File action that transforms some of the information inside the
    /// Xml node representing the Component that provided the file via an XSLT
    /// and then inserts that output into the destination file as defined by a
    /// replacement expression.
    /// </summary>
    public sealed class InsertTransformationOutputFileAction
        : FileActionBase, IRegularExpression
    {
        /// <summary>
        /// Stores the regular expression to use to find
        /// the text in the destination file to replace during
        /// evaluation of the action.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
        private IRegularExpression _regularExpression;

        /// <summary>
        /// Stores the file location of the xslt template to use to
        /// generate the output to insert into this action's replacement expression.
        /// </summary>
        private string _styleSheet;

        /// <summary>
        /// Creates an <see cref="InsertTransformationOutputFileAction"/> instance.
        /// </summary>
        /// <param name="componentFile"><see cref="FileActionBase.ComponentFile"/></param>
        /// <param name="actionElement">The action element that is being deserialized.</param>
        /// <param name="namespaceManager">The namespace manager for XML handling.</param>
        internal InsertTransformationOutputFileAction(ComponentFile componentFile, XmlElement actionElement, XmlNamespaceManager namespaceManager)
            : base(componentFile, actionElement, namespaceManager)
        {
        }

        /// <summary>
        /// Deserializes the given action element.
        /// </summary>
        /// <param name="actionElement">The action element to deserialize.</param>
        /// <param name="namespaceManager">The manager handling the xml namespace transformation.</param>
        protected override void Deserialize(XmlElement actionElement, XmlNamespaceManager namespaceManager)
        {
            // The stylesheet path is resolved against the component's directory, just like a
            // file's source path.
            StyleSheet = Path.Combine(ComponentFile.Component.DirectoryPath, actionElement.Attributes["stylesheet"].Value);

            // The regExLib child element and its name and param1 attributes are required; if one
            // is missing, the code below throws a NullReferenceException.
            XmlNode regEx = actionElement.SelectSingleNode("./temp:regExLib", namespaceManager);
            // Named entries are looked up in the code base's library, so an unknown name throws
            // KeyNotFoundException at load time.
            _regularExpression = new RegularExpression(
                ComponentFile.Component.CodeBase.GetRegularExpressionEntry(regEx.Attributes["name"].Value),
                regEx.Attributes["param1"].Value);
        }

        /// <summary>
        /// Determines whether or not the given Xml element is of type <see cref="InsertTransformationOutputFileAction"/>.
        /// </summary>
        /// <param name="actionElement">The <see cref="XmlElement"/> that is presumably this action type.</param>
        /// <param name="namespaceManager">The manager handling the XML namespace transformation.</param>
        /// <returns>True if it is of type <see cref="InsertTransformationOutputFileAction"/> action, otherwise false.</returns>
        internal static bool IsFileActionType(XmlElement actionElement, XmlNamespaceManager namespaceManager)
        {
            // Only the local name is compared, so any namespace prefix is accepted.
            return actionElement.LocalName.Equals("insertTransformationOutput");
        }

        /// <summary>
        /// Performs the file action on the destination filename.
        /// </summary>
        /// <param name="destinationFilename">The destination filename to operate on.</param>
        public override void Execute(string destinationFilename)
        {
            FileHandler fileHandler = new FileHandler(destinationFilename);

            // The file must be read before any write, because reading sets the code page the write
            // uses.
            string fileText = fileHandler.ReadFileText();
            string replacedFileText = fileText;

            // An empty or null expression skips both the regex and the transformation, so the
            // stylesheet is never loaded.
            if (!String.IsNullOrEmpty(Expression))
            {
                Regex expression = RegularExpression.CreateRegex(this);
                // The transformation output is inserted as it is: its "$" signs are escaped so they
                // are not read as substitutions.
                replacedFileText = expression.Replace(replacedFileText, TransformComponentXml().Replace("$", "$$"));
            }

            // Writing only when the text has changed leaves untouched files with their timestamps
            // and encoding as they were.
            if (!fileText.Equals(replacedFileText))
            {
                fileHandler.WriteFileText(replacedFileText);
            }
        }

        /// <summary>
        /// Transforms a portion of the options in the component's options file with
        /// the specified xslt.
        /// </summary>
        /// <returns>The text of the transformed options file.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private string TransformComponentXml()
        {
            // The stylesheet is loaded and compiled again on every call; nothing is cached.
            XslCompiledTransform compiledTransform = new XslCompiledTransform();

            using (XmlReader reader = XmlReader.Create(StyleSheet))
            {
                compiledTransform.Load(reader);
            }

            XmlDocument componentDocument = new XmlDocument();
            // The component XML is deep-copied into a new document so the transformation cannot
            // alter the component's own tree.
            componentDocument.AppendChild(componentDocument.ImportNode(ComponentFile.Component.ComponentXml.CloneNode(true), true));

            StringBuilder transformedXmlBuilder = new StringBuilder();
            using (StringWriter writer = new StringWriter(transformedXmlBuilder))
            {
                // Passing null for the arguments means the stylesheet gets no parameters.
                compiledTransform.Transform(componentDocument.CreateNavigator(), null, writer);
            }

            return transformedXmlBuilder.ToString();
        }

        #region IRegularExpression Members

        /// <summary>
        /// Forwards the external <see cref="RegularExpressionEntry"/> <see cref="IRegularExpression.Options"/> property.
        /// </summary>
        public RegexOptions Options
        {
            get
            {
                return _regularExpression.Options;
            }
        }

        /// <summary>
        /// Forwards the external <see cref="RegularExpressionEntry"/> <see cref="IRegularExpression.Expression"/> property.
        /// </summary>
        public string Expression
        {
            get
            {
                return _regularExpression.Expression;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the path to the style sheet to use for transformations
        /// in this action.
        /// </summary>
        public string StyleSheet
        {
            get
            {
                return _styleSheet;
            }
            private set
            {
                _styleSheet = value;
            }
        }
        #endregion
    }
}
