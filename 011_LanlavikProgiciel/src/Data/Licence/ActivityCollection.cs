namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Activités d'une licence.
    /// </summary>
    public class ActivityCollection : NamedValueCollection<Activity>
    {
    }
}
