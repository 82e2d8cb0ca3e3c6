namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Parameters of the covering type lookup.
    /// </summary>
    public class CoveringTypeParam
    {
        public bool OnlyVisible { get; set; }
    }
}
