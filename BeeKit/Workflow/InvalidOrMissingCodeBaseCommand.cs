using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms;

namespace Galmevan.BeeKit.Windows.Workflow
{
    /// <summary>
    /// Tells the user why the code base cannot be used and offers to choose its location at once,
    /// as File > Select Codebase does. A location that fails again comes back here, so the user
    /// can keep choosing until one works or decline.
    /// </summary>
    class InvalidOrMissingCodeBaseCommand : ICommand
    {
        private readonly Forms.MainForm _form;
        private readonly string _message;

        /// <summary>
        /// No code base location is defined.
        /// </summary>
        public InvalidOrMissingCodeBaseCommand(Forms.MainForm form)
            : this(form, null)
        {
        }

        /// <summary>
        /// The defined location failed; message tells why.
        /// </summary>
        public InvalidOrMissingCodeBaseCommand(Forms.MainForm form, string message)
        {
            _form = form;
            _message = message;
        }

        #region ICommand Members

        /// <summary>
        /// True when the user chose a location that could be loaded.
        /// </summary>
        public bool Execute()
        {
            string reason;
            if (_message == null)
            {
                reason = "No code base location is defined. BeeKit needs a code base to create, open and export solutions.";
            }
            else
            {
                reason = "The code base location cannot be used:\r\n" + _message;
            }

            if (UserMessage.Question(reason + "\r\n\r\nDo you want to select the code base location now? You can also do it later with \"File->Select Codebase...\".") == DialogResult.Yes)
            {
                return new SetupCodeBaseLocationCommand(_form).Execute();
            }
            return false;
        }

        #endregion
    }
}
