// Stand-in for the FLEXlm licence-server client (cll.dll), which cannot be had here: only the members
// BeeKit calls. There is no licence server; every request is refused.
using System;

namespace cll
{
    /// <summary>Raised when the licence server refuses or cannot be reached.</summary>
    public class Exception : System.Exception
    {
        public Exception(string message)
            : base(message)
        {
        }
    }

    /// <summary>A licence held until it is disposed.</summary>
    public sealed class License : IDisposable
    {
        private License()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Client of the licence server.</summary>
    public sealed class FLEXlmLicenseServer
    {
        /// <summary>Always refuses: no licence server is available.</summary>
        public License AcquireLicense(int feature, int version)
        {
            throw new Exception(string.Format("No licence server: feature {0} version {1} is not licensed.", feature, version));
        }
    }
}
