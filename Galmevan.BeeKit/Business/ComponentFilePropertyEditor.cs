/*
 * Writes project property values into the text of a copied component file and reads them back out,
 * using one regular expression per property built by RegularExpression.CreateRegex.
 * ExportProperties reads the destination file once, applies each property's replacement in turn to
 * the same string, and writes the file back only if the text changed. ImportProperties matches the
 * same expressions against the file, counts values that differ from the project, optionally
 * assigns them, and raises InvalidValue when a matched value cannot be parsed.
 * ChangedPropertyCount keeps growing across import calls on one instance.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Event data for one imported value that could not be turned into a property value: the
    /// property, the raw matched text and the file it came from.
    /// </summary>
    public sealed class InvalidValueEventArgs :
        EventArgs
    {
        readonly IProperty _property;
        readonly string _importedValue;
        readonly string _fileName;

        internal InvalidValueEventArgs(
            IProperty property,
            string importedValue,
            string fileName)
        {
            _property = property;
            _importedValue = importedValue;
            _fileName = fileName;
        }

        #region Properties

        public IProperty Property
        {
            get
            {
                return _property;
            }
        }

        public string ImportedValue
        {
            get
            {
                return _importedValue;
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
        }

        #endregion
    }

    internal sealed class ComponentFilePropertyEditor
    {
        #region Events

        /// <summary>
        /// Raised by ImportProperties once for each matched value whose parsing or comparison
        /// throws, in both update and count-only modes.
        /// </summary>
        public event EventHandler<InvalidValueEventArgs> InvalidValue;

        void OnInvalidValue(InvalidValueEventArgs e)
        {
            // The delegate is copied first so a handler removed between the null check and the
            // call cannot cause a null invocation.
            EventHandler<InvalidValueEventArgs> handler = InvalidValue;

            if(handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
        #region Fields

        readonly FileHandler _fileHandler;
        readonly ComponentFile _componentFile;
        /// <summary>
        /// Incremented by ImportProperties for each parsed value that differs from the current one;
        /// never reset, so repeated imports on the same instance add up.
        /// </summary>
        int _changedPropertyCount = 0;

        #endregion
        #region Constructors

        public ComponentFilePropertyEditor(
            ComponentFile componentFile,
            string destinationFilename)
        {
            _componentFile = componentFile;
            _fileHandler = new FileHandler(destinationFilename);
        }

        #endregion
        #region Methods

        /// <summary>
        /// Returns true if any property was applied, even if its expression matched nothing and the
        /// text stayed the same. ValueProperty entries with an empty Expression are skipped;
        /// EnumProperty entries are applied with no Expression check.
        /// </summary>
        public bool ExportProperties()
        {
            string sourceText = FileHandler.ReadFileText();
            // Each replacement runs on the output of the previous one, so later properties see
            // text already changed by earlier ones.
            string paramSourceText = sourceText;
            bool propertyExported = false;

            foreach (object property in ComponentFile.Properties)
            {
                if (property is ValueProperty)
                {
                    ValueProperty p = (ValueProperty)property;

                    if (!String.IsNullOrEmpty(p.Expression))
                    {
                        Regex exportRegEx = RegularExpression.CreateRegex(p);
                        // Dollar signs are doubled because Regex.Replace reads "$" in a
                        // replacement as a group reference; a value "a$1" becomes "a$$1" and is
                        // inserted as "a$1".
                        paramSourceText = exportRegEx.Replace(paramSourceText,
                            p.ValueToFormat(p.Value).Replace("$", "$$"));
                        propertyExported = true;
                    }
                }
                else if (property is EnumProperty)
                {
                    EnumProperty p = (EnumProperty)property;
                    Regex exportRegEx = RegularExpression.CreateRegex(p);
                    paramSourceText = exportRegEx.Replace(paramSourceText,
                        p.ValueToFormat(p.Value).Replace("$", "$$"));
                    propertyExported = true;
                }
            }

            // The file is rewritten only when some replacement changed the text, so unchanged
            // files keep their timestamps.
            if (!sourceText.Equals(paramSourceText))
            {
                FileHandler.WriteFileText(paramSourceText);
            }
            return propertyExported;
        }

        /// <summary>
        /// With updateProject false this only counts differences and reports invalid values; with
        /// true it also copies parsed values into the properties. Returns true when any property
        /// has a non-empty Expression, whether or not its expression matched.
        /// </summary>
        public bool ImportProperties(bool updateProject)
        {
            bool foundPropertyInSource = false;

            string sourceText = FileHandler.ReadFileText();

            foreach (object property in ComponentFile.Properties)
            {
                if (property is ValueProperty)
                {
                    ValueProperty p = (ValueProperty)property;

                    if (!String.IsNullOrEmpty(p.Expression))
                    {
                        Regex importRegEx = RegularExpression.CreateRegex(p);

                        if (importRegEx.IsMatch(sourceText))
                        {
                            // Only the first match is used, and its whole matched text is parsed,
                            // not a capture group.
                            string importedValue = importRegEx.Match(sourceText).Value;

                            try
                            {
                                // Parsing happens inside the try, so a value that ValueFromFormat
                                // rejects goes to the catch block before being counted or
                                // assigned.
                                if(!p.Value.Equals(p.ValueFromFormat(importedValue)))
                                {
                                    _changedPropertyCount++;
                                }

                                if (updateProject)
                                {
                                    p.Value = p.ValueFromFormat(importedValue);
                                }
                            }
                            catch (Exception)
                            {
                                // On a failed parse in update mode the property goes back to its
                                // reset value; the event is raised in either mode.
                                if (updateProject)
                                {
                                    p.Reset();
                                }
                                OnInvalidValue(new InvalidValueEventArgs(
                                    p, importedValue, FileHandler.DestinationFilename));
                            }
                        }
                        // Set as soon as the property has an expression, even when the file did
                        // not contain a match.
                        foundPropertyInSource = true;
                    }
                }
                else if (property is EnumProperty)
                {
                    EnumProperty p = (EnumProperty)property;

                    if (!String.IsNullOrEmpty(p.Expression))
                    {
                        Regex importRegEx = RegularExpression.CreateRegex(p);

                        if (importRegEx.IsMatch(sourceText))
                        {
                            string importedValue = importRegEx.Match(sourceText).Value;

                            try
                            {
                                if (!p.Value.Equals(p.ValueFromFormat(importedValue)))
                                {
                                    _changedPropertyCount++;
                                }

                                if (updateProject)
                                {
                                    p.Value = p.ValueFromFormat(importedValue);
                                }
                            }
                            catch (Exception)
                            {
                                if (updateProject)
                                {
                                    p.Reset();
                                }
                                OnInvalidValue(new InvalidValueEventArgs(
                                    p, importedValue, FileHandler.DestinationFilename));
                            }
                        }
                        foundPropertyInSource = true;
                    }
                }
            }
            return foundPropertyInSource;
        }

        #endregion
        #region Properties

        FileHandler FileHandler
        {
            get
            {
                return _fileHandler;
            }
        }

        public ComponentFile ComponentFile
        {
            get
            {
                return _componentFile;
            }
        }

        public string DestinationFilename
        {
            get
            {
                return FileHandler.DestinationFilename;
            }
        }

        public int ChangedPropertyCount
        {
            get
            {
                return _changedPropertyCount;
            }
        }

        #endregion
    }
}
