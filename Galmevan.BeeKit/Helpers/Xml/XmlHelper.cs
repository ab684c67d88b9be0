/*
 * Static helpers for XML documents: building a namespace manager from the root element, copying
 * and cloning elements, reading boolean text and normalizing line breaks.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace Galmevan.BeeKit.Helpers.Xml
{
    internal static class XmlHelper
    {
        public static XmlNamespaceManager CreateNamespaceManager(XmlDocument document)
        {
            var mgr = new XmlNamespaceManager(document.NameTable);
            // Registering the root's namespace as "ns" lets XPath queries reach elements in the
            // default namespace, which cannot be selected without a prefix.
            mgr.AddNamespace("ns", document.DocumentElement.NamespaceURI);

            foreach (XmlAttribute attr in document.DocumentElement.Attributes)
            {
                if (attr.Name.StartsWith("xmlns:"))
                {
                    // For "xmlns:xsi" the text after the colon, "xsi", becomes the prefix mapped
                    // to the attribute's value.
                    var prefix = attr.Name.Split(":".ToCharArray())[1];
                    mgr.AddNamespace(prefix, attr.Value);
                }
            }

            return mgr;
        }

        public static XmlElement ImportElement(XmlDocument document, XmlElement sourceElement)
        {
            // The element is deep-copied and then imported, so the result belongs to the target
            // document but is not yet inserted into it.
            return (XmlElement)document.ImportNode(sourceElement.CloneNode(true), true);
        }

        public static bool ParseBoolean(string booleanXmlValue)
        {
            // Surrounding whitespace and case are ignored, so " TRUE " gives true. Any other text,
            // such as "yes" or "0", gives false, and null throws on Trim.
            switch (booleanXmlValue.Trim().ToLower())
            {
                case "1":
                case "true":
                    return true;
                default:
                    return false;
            }
        }

        internal static string ConvertNewLine(string sourceString)
        {
            // Removing "\r" first stops "\r\n" from doubling. "a\r\nb" becomes "a\r\nb", "a\nb"
            // becomes "a\r\nb", and a lone "\r" is dropped.
            return sourceString.Replace("\r", string.Empty).Replace("\n", "\r\n");
        }

        private static void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            // We dont want to do anything at Dev Time
        }
        public static XmlElement CloneElement(XmlElement ele)
        {
            XmlElement newele = (XmlElement)ele.CloneNode(true);
            try { 
                newele.OwnerDocument.Validate(new ValidationEventHandler(ValidationCallBack));
            } catch (Exception) {
                // we dont care about problems here
            }
            return newele;
        }
    }
}
