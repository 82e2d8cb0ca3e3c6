using Lanlavik.Porc.Core.Genetic.Logs;

namespace Lanlavik.Porc.Core.Breeding.Boars.Results
{
    /// <summary>
    /// A boar of the boar lookup of the results (the same identity as the genetics logs' boars).
    /// </summary>
    public class BoarResultIdentity : BoarResultGeneticIdentity
    {
    }
}
