/*
 * Declares a single-method command contract that acts on a given BeeBuilderSolution.
 */
using Galmevan.BeeKit.Business;

namespace Galmevan.BeeKit.HelperTools
{
    public interface IHelperToolCommand
    {
        void Execute(BeeBuilderSolution solution);
    }
}
