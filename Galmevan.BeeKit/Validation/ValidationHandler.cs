using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

using Galmevan.BeeKit.Helpers.Xml;

namespace Galmevan.BeeKit.Validation
{
	/// <summary>
	/// Validates documents of a code base version (its description, component definitions and
	/// solutions) against the version's schema, and projects against the rules the schema holds.
	/// </summary>
	/// <remarks>
	/// A rule is a rule element (any namespace) in the appinfo of the schema's top-level
	/// annotation, with the attributes name, test (an XPath that must be true for the project
	/// element), error and help.
	/// </remarks>
	public sealed class ValidationHandler
	{
		private readonly XmlSchemaSet _schemaSet = new XmlSchemaSet();
		private readonly List<XmlElement> _rules = new List<XmlElement>();

		/// <summary>
		/// Reads the schema file.
		/// </summary>
		/// <param name="directoryPath">The folder of the schema file.</param>
		/// <param name="schemaFileName">The name of the schema file.</param>
		public ValidationHandler(string directoryPath, string schemaFileName)
		{
			_schemaSet.Add(null, Path.Combine(directoryPath, schemaFileName));
		}

		/// <summary>
		/// The schemas documents are checked against.
		/// </summary>
		public XmlSchemaSet SchemaSet
		{
			get { return _schemaSet; }
		}

		/// <summary>
		/// Compiles the schemas and reads the rules they hold.
		/// </summary>
		public void CompileSchemas()
		{
			_schemaSet.Compile();
			_rules.Clear();
			foreach (XmlSchema schema in _schemaSet.Schemas())
			{
				foreach (XmlSchemaObject item in schema.Items)
				{
					XmlSchemaAnnotation annotation = item as XmlSchemaAnnotation;
					if (annotation == null)
					{
						continue;
					}
					foreach (XmlSchemaObject info in annotation.Items)
					{
						XmlSchemaAppInfo appInfo = info as XmlSchemaAppInfo;
						if (appInfo != null && appInfo.Markup != null)
						{
							foreach (XmlNode node in appInfo.Markup)
							{
								if (node is XmlElement && node.LocalName == "rule")
								{
									_rules.Add((XmlElement)node);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Validates an element of a document.
		/// </summary>
		/// <param name="document">The document holding the element.</param>
		/// <param name="element">The element; errors outside it are not reported.</param>
		/// <param name="applyRules">True to check the element against the rules too.</param>
		/// <returns>The errors found, schema errors first.</returns>
		public ReadOnlyCollection<ValidationErrorBaseType> Validate(XmlDocument document, XmlElement element, bool applyRules)
		{
			List<ValidationErrorBaseType> errors = new List<ValidationErrorBaseType>();

			document.Schemas = _schemaSet;
			document.Validate(delegate(object sender, ValidationEventArgs e)
			{
				// The node in error is the exception's source object (an element or attribute).
				XmlSchemaValidationException exception = e.Exception as XmlSchemaValidationException;
				XmlNode node = exception == null ? null : exception.SourceObject as XmlNode;
				if (node is XmlAttribute)
				{
					node = ((XmlAttribute)node).OwnerElement;
				}
				if (e.Severity == XmlSeverityType.Error && IsInside(node, element))
				{
					errors.Add(new ValidationErrorSchema(BuildOrigin(node), e.Message, BuildHelp(node), BuildPath(node)));
				}
			});

			if (applyRules)
			{
				XmlNamespaceManager namespaceManager = XmlHelper.CreateNamespaceManager(document);
				XPathNavigator navigator = element.CreateNavigator();
				foreach (XmlElement rule in _rules)
				{
					if (!(bool)navigator.Evaluate("boolean(" + rule.GetAttribute("test") + ")", namespaceManager))
					{
						errors.Add(new ValidationErrorRule(rule.GetAttribute("name"), rule.GetAttribute("error"), rule.GetAttribute("help")));
					}
				}
			}
			return errors.AsReadOnly();
		}

		private static bool IsInside(XmlNode node, XmlElement element)
		{
			for (; node != null; node = node.ParentNode)
			{
				if (node == element)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Joins the names of the node and its ancestors, e.g. "Router / LED driver / gLedCount_c".
		/// </summary>
		private static string BuildOrigin(XmlNode node)
		{
			string origin = "";
			for (; node is XmlElement; node = node.ParentNode)
			{
				string name = ((XmlElement)node).GetAttribute("name");
				if (name.Length > 0)
				{
					origin = origin.Length > 0 ? name + " / " + origin : name;
				}
			}
			return origin;
		}

		/// <summary>
		/// Gets the description of the node or of its nearest ancestor that has one.
		/// </summary>
		private static string BuildHelp(XmlNode node)
		{
			for (; node is XmlElement; node = node.ParentNode)
			{
				if (((XmlElement)node).HasAttribute("description"))
				{
					return ((XmlElement)node).GetAttribute("description");
				}
			}
			return "";
		}

		/// <summary>
		/// Builds the path of the node from the document element, e.g. "/solution/projects/project".
		/// </summary>
		private static string BuildPath(XmlNode node)
		{
			StringBuilder path = new StringBuilder();
			for (; node is XmlElement; node = node.ParentNode)
			{
				path.Insert(0, "/" + node.LocalName);
			}
			return path.ToString();
		}
	}
}
