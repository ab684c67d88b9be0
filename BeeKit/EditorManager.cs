using System;
using Galmevan.BeeKit.Windows.Forms.Editors;
using System.Reflection;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Galmevan.BeeKit.Windows
{
	/// <summary>
	/// This class manages the lifecycle of property editors.
	/// </summary>
	/// <remarks>It maintains a list of all instances of all the property editors in existance 
	/// and provides the mechanism to retrieve them (by name).</remarks>
	/// 
	/// <example>
	/// Retrieving an instance of a property editor by name.
	/// <code>
	/// IPropertyEditor editor = propManager.Editor(editorName);
	/// </code>
	/// </example>
	/// 
	/// <example>
    /// Enumerate all existing property editors instances.
	/// <code>
    /// foreach (IPropertyEditor editor in propManager.Editors)
	/// </code>
	/// </example>

	public class EditorManager
	{
		/// <summary>
		/// Static reference to EditorManager object instance.  This is an application-scope singleton.
		/// </summary>
		private static readonly EditorManager _instance = new EditorManager();

		/// <summary>
		/// A collection of editors (keyed by editor name).
		/// </summary>
		private readonly Dictionary<String, IPropertyEditor> _editors = new Dictionary<string, IPropertyEditor>();

		/// <summary>
        /// Private default constructor.  (Implements Singleton pattern.)
		/// </summary>
		private EditorManager()
		{
		}

		/// <summary>
		/// Static reference to this (singleton) object instance.
		/// </summary>
		public static EditorManager Instance
		{
			get { return _instance; }
		}

        /// <summary>
        /// Initializes external property editors. Look at folder the folder is set with the "codebasefolder"+\EDITORS, and at current aplication folder.
        /// </summary>
        /// <param name="codebaseFolder">The Codebase root directory path.</param>
        public void InitializeExternalEditors(String codebaseFolder)
		{
            // Clearing first means editors from a previous code base do not survive a switch of
            // location.
            _editors.Clear();
            // The code base Editors folder is scanned before the application folder, and only the
            // first editor with a given name is kept, so a code base editor wins over an
            // application one of the same name.
            loadExternalEditors(codebaseFolder + "\\Editors");
            loadExternalEditors(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
		}


        /// <summary>
        /// Loads the external editors in all .dll files with "editor" in their name that it finds in a certain diretory.
        /// </summary>
        /// <param name="folder">The Editors directory path to look for .dll files.</param>
        private void loadExternalEditors(string folder)
        {
            // A missing folder is not an error; that source simply contributes no editors.
            if(!Directory.Exists(folder))
                return;

            string[] dlls = Directory.GetFiles(folder, "*.dll");
            foreach (string dll in dlls)
            {
                try
                {
                    // Only files whose path contains "editor" in any letter case are loaded; the
                    // match is on the full path, not just the file name.
                    if (dll.ToLower().Contains("editor"))
                    {
                        Assembly assembly = Assembly.LoadFrom(dll);
                        Type[] types = assembly.GetTypes();
                        foreach (Type type in types)
                        {
                            // The interface is matched by simple name only, so any interface named
                            // IPropertyEditor counts here, and the cast below then fails if it is
                            // a different type.
                            if (type.IsClass && (type.GetInterface("IPropertyEditor") != null))
                            {
                                object createObject = assembly.CreateInstance(type.FullName);
                                if (createObject != null)
                                {
                                    IPropertyEditor editor = (IPropertyEditor)createObject;
                                    // A duplicate name is skipped rather than replacing the
                                    // earlier editor, which keeps the search order meaningful.
                                    if (!_editors.ContainsKey(editor.Name))
                                    {
                                        _editors.Add(editor.Name, editor);
                                    }
                                }
                            }
                        }
                    }
                }
                catch(Exception)
                {
                }
            }
        }

		/// <summary>
		/// Propert allowing read-only access to existing editors.
		/// </summary>
		public ICollection<IPropertyEditor> Editors
		{
			// The returned collection is the live value view of the dictionary, so it reflects
			// later loads and clears.
			get { return _editors.Values; }
		}

		/// <summary>
		/// Get a reference to an editor.
		/// </summary>
		/// <param name="name">Name of editor for which to retrieve an instance.
        /// <example>Example: MemoryRangeEditor, PortUsageEditor, etc.</example></param>
		/// <returns>An instance of the editor.</returns>
		public IPropertyEditor Editor( String name )
		{
			// Returns null for an unknown name instead of throwing.
			if ( _editors.ContainsKey( name ) )
			{
				return _editors[ name ];
			}
			return null;
		}
	}
}
