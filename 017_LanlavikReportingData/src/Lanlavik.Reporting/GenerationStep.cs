namespace Lanlavik.Reporting.NativeInterop
{
    /// <summary>
    /// The step that the report engine has reached when it notifies a generation step (its number
    /// in the engine's GenerationStep message).
    /// </summary>
    public enum GenerationStep
    {
        Before = 0,
        DocumentDataRequesting = 1,
        PreviewAutomaticDataRequesting = 2,
        EndOfPage = 3,
        After = 4,
        /// <summary>Before the generation loads its data (the first step).</summary>
        GeneratePreLoad = Before,
        /// <summary>A page generated (its title may be set).</summary>
        GenerateItem = EndOfPage
    }
}
