namespace Lanlavik.Data
{
    /// <summary>
    /// A source of business results: the entity its violations are filed under.
    /// </summary>
    public interface IBusinessResultEntitySource
    {
        /// <summary>The entity the violations concern, or null.</summary>
        object GetEntity();

        /// <summary>True if the source is the root of the tree of entities.</summary>
        bool IsRootNode { get; }
    }
}
