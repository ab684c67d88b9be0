using System;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.ComponentModel;
using System.IO;
using Galmevan.BeeKit.Validation;

namespace Galmevan.BeeKit.IdeIntegration
{
    /// <summary>
    /// Writes an IDE project file by applying a stylesheet to a project description, asking
    /// OverwritingIdeProjectFile before replacing an existing file.
    /// </summary>
    public class IdeProjectCreator
    {
        /// <summary>
        /// This delegate defines the common signature for handlers of the OverwritingIdeProjectFile event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void OverwritingIdeProjectFileEventHandler(object sender, CancelEventArgs e);

        public IdeProjectCreator()
        {
        }

        /// <summary>
        /// Occurs when the file pointed by transform's outputUri in the export definition exists.
        /// If no event handler is attached to this event and the file exists an exception is 
        /// thrown.
        /// </summary>
        public event OverwritingIdeProjectFileEventHandler OverwritingIdeProjectFile;

        #region private fields and methods
        public void ExportToIdeProject(XmlNode project, string xsltFile, string ideProjectFile)
        {
            // When the target exists and a handler sets Cancel, nothing is written and the
            // existing file is left as it is.
            if (!DoCreateIdeProjectFile(ideProjectFile))
                return;

            Transform(project, xsltFile, ideProjectFile);
        }

        private bool DoCreateIdeProjectFile(String ideProjectFile)
	    {
            if (File.Exists(ideProjectFile))
            {
                return OnOverwritingIdeProjectFile(ideProjectFile);
            }
            
            return true;
	    }

        /// <summary>
        /// If there is a handler for event OverwritingIdeProjectFile it will be called. 
        /// If there is no handler an IOException is thrown.
        /// </summary>
        /// <param name="outputProjectFile"></param>
        /// <returns></returns>
        private bool OnOverwritingIdeProjectFile(String outputProjectFile)
        {
            OverwritingIdeProjectFileEventHandler handler = OverwritingIdeProjectFile;
            // With no listener there is nobody to approve the overwrite, so the call fails instead
            // of silently replacing the file.
            if (handler == null)
                throw new IOException("The file \"" + outputProjectFile + "\" exist");

            CancelEventArgs e = new CancelEventArgs();
            // Cancel starts false, so a handler that leaves it untouched allows the overwrite.
            e.Cancel = false;

            handler(this, e);

            if (e.Cancel)
                return false;

            return true;
        }

        private void Transform(XmlNode project, string xsltFile, string ideProjectFile)
        {
            XslCompiledTransform xslt = new XslCompiledTransform();

            // In order to be able to use document() we need to load the xslt from the
            // filesystem (XPathDocument loses the document() capabilities), with the document
            // function enabled.
            using (XmlReader xsltReader = XmlReader.Create(xsltFile, null))
            {
                xslt.Load(xsltReader, new XsltSettings(true, false), new XmlUrlResolver());
            }
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.NewLineChars = "\r\n";
            settings.Encoding = new UTF8Encoding();
            // The target is opened here, after the overwrite check, so a cancelled export never
            // truncates it.
            XmlWriter output = XmlWriter.Create(ideProjectFile, settings);
            try
            {
                XmlDocument doc = new XmlDocument();
                // The project node is imported into a fresh document so the stylesheet sees it as the
                // document root.
                doc.AppendChild(doc.ImportNode(project.CloneNode(true), true));
                XsltArgumentList arguments = new XsltArgumentList();

                // The namespace manager comes from the source document so prefixes in include
                // conditions resolve against its namespaces.
                XmlNamespaceManager nsMgr = Utils.getInitializedNamespaceManager(project.OwnerDocument);
                XsltExtensionFunctions fcnObject = new XsltExtensionFunctions(nsMgr);
                // Stylesheets call these helpers through this namespace URI, so it must match the one
                // declared there.
                arguments.AddExtensionObject("http://galmevan.com/ns/beekit/tools", fcnObject);

                xslt.Transform(doc, arguments, output);
            }
            finally
            {
                // Closing flushes the writer and releases the file, also when the transform fails.
                output.Close();
            }
        }
        #endregion
    }
}
