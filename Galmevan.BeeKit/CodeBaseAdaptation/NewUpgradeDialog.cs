namespace Galmevan.BeeKit.CodeBaseAdaption
{
    using Galmevan.BeeKit.CodeBaseAdaptation;

    /// <summary>
    /// Licence-type check before a code base is used to create or upgrade a solution.
    /// </summary>
    public sealed class NewUpgradeDialog
    {
        /// <summary>
        /// Checks whether creating or upgrading with the code base is licensed: only when the pool
        /// holds a licence from the licence server.
        /// </summary>
        /// <param name="codeBase">The code base.</param>
        /// <returns>True when licensed.</returns>
        public bool Verify(CodeBase codeBase)
        {
            return codeBase != null && CodeBasePoolManager.Instance.Acquired;
        }
    }
}
