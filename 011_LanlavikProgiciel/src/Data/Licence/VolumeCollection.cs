namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Volumes d'une licence.
    /// </summary>
    public class VolumeCollection : NamedValueCollection<Volume>
    {
    }
}
