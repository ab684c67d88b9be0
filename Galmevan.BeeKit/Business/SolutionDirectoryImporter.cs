namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// Takes into every project of a solution the property values of its files exported to a
    /// solution directory; projects that were not exported are passed over.
    /// </summary>
    public sealed class SolutionDirectoryImporter
    {
        readonly BeeBuilderSolution _solution;
        readonly string _solutionLocation;

        public SolutionDirectoryImporter(BeeBuilderSolution solution, string solutionLocation)
        {
            _solution = solution;
            _solutionLocation = solutionLocation;
        }

        public void Import()
        {
            foreach (BeeBuilderProject project in _solution.Projects)
            {
                try
                {
                    new ProjectDirectoryImporter(project, _solutionLocation).Import(true);
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    // Not exported: nothing to take over.
                }
            }
        }
    }
}
