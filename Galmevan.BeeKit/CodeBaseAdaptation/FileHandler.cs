using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

namespace Galmevan.BeeKit.CodeBaseAdaptation
{
    /// <summary>
    /// Helper class for simplifying file I/O.
    /// </summary>
    public sealed class FileHandler
    {
        /// <summary>
        /// Stores the destination file to manipulate.
        /// </summary>
        private readonly string _destinationFilename;

        /// <summary>
        /// Stores the read/write code page for the file.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
        private int _codePage = -1;

        /// <summary>
        /// Creates a <see cref="FileHandler"/> instance.
        /// </summary>
        /// <param name="destinationFilename"><see cref="DestinationFilename"/></param>
        public FileHandler(string destinationFilename)
        {
            // The file is not opened or checked here; that happens when it is read or written.
            _destinationFilename = destinationFilename;
        }

        /// <summary>
        /// Reads all text from the <see cref="DestinationFilename"/>.
        /// </summary>
        /// <returns>The text from the file.</returns>
        public string ReadFileText()
        {
            // Reading starts with ASCII as the default encoding, but StreamReader can switch to
            // another encoding if it finds a byte order mark.
            using (StreamReader reader = new StreamReader(DestinationFilename, Encoding.ASCII))
            {
                string fileText = reader.ReadToEnd();
                // The encoding is recorded so a later write can reuse it. It is read after
                // ReadToEnd, so a detected byte order mark is taken into account.
                CodePage = reader.CurrentEncoding.CodePage;
                reader.Close();

                return fileText;
            }
        }

        /// <summary>
        /// Writes all text to the <see cref="DestinationFilename"/>.
        /// </summary>
        /// <param name="replacedFileText">The text to write.</param>
        public void WriteFileText(string replacedFileText)
        {
            // This relies on ReadFileText having run first. Otherwise CodePage is still -1, and
            // GetEncoding(-1) throws.
            using (StreamWriter writer = new StreamWriter(DestinationFilename, false, Encoding.GetEncoding(CodePage)))
            {
                writer.Write(replacedFileText);
                writer.Close();
            }
        }

        /// <summary>
        /// Gets the code page of the destination file.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public int CodePage
        {
            get
            {
                return _codePage;
            }
            private set
            {
                _codePage = value;
            }
        }

        /// <summary>
        /// The file to be modified.
        /// </summary>
        public string DestinationFilename
        {
            get
            {
                return _destinationFilename;
            }
        }
    }
}
