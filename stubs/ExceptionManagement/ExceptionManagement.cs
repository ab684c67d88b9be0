// Stand-in for the Exception Management Application Block (Microsoft.ApplicationBlocks.ExceptionManagement),
// which cannot be had here: only the members BeeKit calls. Publish writes the exception's details to the
// trace listeners and to standard error.
using System;
using System.Diagnostics;

namespace Microsoft.ApplicationBlocks.ExceptionManagement
{
    /// <summary>Base class of the application's own exceptions.</summary>
    [Serializable]
    public class BaseApplicationException : ApplicationException
    {
        public BaseApplicationException()
        {
        }

        public BaseApplicationException(string message)
            : base(message)
        {
        }

        public BaseApplicationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>Publishes exceptions so they are recorded outside the program.</summary>
    public static class ExceptionManager
    {
        public static void Publish(Exception exception)
        {
            if (exception == null)
            {
                throw new ArgumentNullException("exception");
            }

            string details = string.Format("{0:u} Exception published:{1}{2}", DateTime.Now, Environment.NewLine, exception);
            Trace.WriteLine(details);
            Console.Error.WriteLine(details);
        }
    }
}
