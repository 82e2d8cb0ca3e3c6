namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Parameters of the piglet mortality cause lookup.
    /// </summary>
    public class PigletMortalityParams
    {
        public bool OnlyVisible { get; set; }
    }
}
