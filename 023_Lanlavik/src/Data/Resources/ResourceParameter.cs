namespace Lanlavik.Data.Resources
{
    /// <summary>
    /// Texte d'une ressource pour une langue, un pays et une cible, à écrire dans la table IW.ResourceString.
    /// </summary>
    public class ResourceParameter
    {
        public string ResourceId { get; set; }

        public string LanguageId { get; set; }

        public string CountryId { get; set; }

        public string Target { get; set; }

        public string ResourceValue { get; set; }
    }
}
