using Xunit;

namespace Lanlavik.Tests.Patch
{
    /// <summary>
    /// The installer reads its zips from the current directory, which the patch tests change: they run alone.
    /// </summary>
    [CollectionDefinition("Patcher uses the current directory", DisableParallelization = true)]
    public class CurrentDirectoryCollection
    {
    }
}
