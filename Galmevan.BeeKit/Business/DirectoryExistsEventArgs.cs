/*
 * Event data naming a directory that already exists, whose Overwrite flag a handler sets to pass
 * its decision back to whoever raised the event.
 */
using System;

namespace Galmevan.BeeKit.Business
{
    public sealed class DirectoryExistsEventArgs : EventArgs
    {
        private string _directory; // directory
        private bool _overwrite; // decision

        /// <summary>
        /// With only a directory given, Overwrite starts false until a handler sets it.
        /// </summary>
        public DirectoryExistsEventArgs(string directory)
            : this(directory, false)
        {
        }

        public DirectoryExistsEventArgs(string directory, bool overwrite)
        {
            _directory = directory;
            _overwrite = overwrite;
        }

        // file name accessor
        public string Directory
        {
            get { return _directory; }
        }

        // value overwrite permission
        public bool Overwrite
        {
            get { return _overwrite; }
            set { _overwrite = value; }
        }
    }
}
