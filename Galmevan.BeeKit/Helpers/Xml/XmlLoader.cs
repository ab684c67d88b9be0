/*
 * Loads XML from a file or a string with schema validation, collecting validation messages in a
 * list instead of throwing. Each load clears the list first, so Errors and IsValid describe only
 * the latest load. When the schema set is null, the reader follows the schema locations declared
 * in the document; otherwise it uses the schemas from the given set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace Galmevan.BeeKit.Helpers.Xml
{
   internal sealed class XmlLoader
   {
      readonly List<string> _errors = new List<string>();

      public ReadOnlyCollection<string> Errors
      {
         // AsReadOnly wraps the live list rather than copying it, so a collection taken earlier
         // shows the messages of later loads.
         get { return _errors.AsReadOnly(); }
      }

      public bool IsValid
      {
         // Only meaningful after a load, and about the last one; warnings count as errors here too.
         get { return _errors.Count == 0; }
      }

      public XmlDocument LoadDocument(string filename)
      {
         return LoadDocument(filename, null);
      }

      public XmlDocument LoadDocument(string filename, XmlSchemaSet schemaCache)
      {
         // The existence check runs before the list is cleared, so a missing file throws and
         // leaves the previous load's messages in place.
         if (!File.Exists(filename))
         {
            throw new FileNotFoundException("File does not exist.", filename);
         }
         XmlDocument xml = new XmlDocument();
         _errors.Clear();

         try
         {
            using (XmlReader reader = XmlReader.Create(
               filename,
               CreateSchemaValidationSettings(schemaCache)))
            {
               xml.Load(reader);
            }
         }
         catch (XmlException ex)
         {
            // Parse errors are rethrown with the filename in the message. The original exception
            // is not kept as the inner exception.
            throw new XmlException(
               "Error loading XML file '" + filename + "'\r\r" + ex.Message);
         }

         return xml;
      }

      /// <summary>
      /// Unlike LoadDocument, parse errors from the string are not wrapped and propagate as thrown.
      /// </summary>
      public XmlDocument LoadXml(string xml, XmlSchemaSet schemaCache)
      {
         XmlDocument document = new XmlDocument();
         _errors.Clear();

         using (StringReader sReader = new StringReader(xml))
         {
            using (XmlReader xmlReader = XmlReader.Create(
               sReader,
               CreateSchemaValidationSettings(schemaCache)))
            {
               document.Load(xmlReader);
            }
         }
         return document;
      }

        private XmlReaderSettings CreateSchemaValidationSettings(XmlSchemaSet schemaCache)
        {
            XmlReaderSettings settings = new XmlReaderSettings();

            // Read and validate the schema.
            settings.ValidationType = ValidationType.Schema;

            if (schemaCache == null)
            {
                // Add all schemas found in the xml to indicate the
                // matching schema
                settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation;
            }
            else
            {
                // Load the schemas from the cache.
                settings.Schemas = schemaCache;
            }

            // Warn that no matching schema found.
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            // With a handler attached, schema errors and warnings go to the callback instead of
            // throwing, so a document that fails validation still loads.
            settings.ValidationEventHandler += ValidationCallBack;
            // Processing instructions and comments are left out of the loaded document.
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreComments = true;

            return settings;
        }

        private void ValidationCallBack(Object sender, ValidationEventArgs args)
        {
            // Warnings come in when no schema matches an element, so that case gets the fixed
            // explanation plus the reader's message.
            if (args.Severity == XmlSeverityType.Warning)
            {
                AddError(
                   "Matching schema not found.  No validation occurred.", args);
            }
            else
            {
                AddError(args);
            }
        }

        private void AddError(ValidationEventArgs args)
        {
            _errors.Add(string.Format("Validation Error: {0}", args.Message));
        }

        private void AddError(string message, ValidationEventArgs args)
        {
            _errors.Add(string.Format(
               "Validation Error: {0} ({1})", message, args.Message));
        }
   }
}
