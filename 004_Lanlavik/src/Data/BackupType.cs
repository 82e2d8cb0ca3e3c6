namespace Lanlavik.Data
{
    /// <summary>
    /// How an adapter keeps what a cancelled edit puts back.
    /// </summary>
    public enum BackupType
    {
        /// <summary>The edit changes a copy of the entity, written back when the edit ends.</summary>
        Copy,
        /// <summary>The edit changes the entity itself, whose states are kept step by step.</summary>
        ProgressiveMemento,
    }
}
