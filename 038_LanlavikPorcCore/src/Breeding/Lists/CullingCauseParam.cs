namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Parameters of the culling cause lookup: the causes used for sows and/or boars (null: not restricted) and
    /// whether the code is shown with the name.
    /// </summary>
    public class CullingCauseParam
    {
        public bool? IsUsedForSow { get; set; }

        public bool? IsUsedForBoar { get; set; }

        public bool DisplayCodeAndName { get; set; }
    }
}
