/*
 * Declares two internal classes that have only empty constructors and hold no state.
 */
namespace QUANOTO.Platform.Performance
{
    internal class MicrochannelCoilSolver
    {
        public MicrochannelCoilSolver()
        {
        }
    }

    internal class MicrochannelCoilSolverResult
    {
        public MicrochannelCoilSolverResult()
        {
        }
    }
}
