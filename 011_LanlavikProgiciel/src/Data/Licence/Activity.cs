using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Structure d'activité
    /// </summary>
    public class Activity : NamedValue
    {
    }
}
