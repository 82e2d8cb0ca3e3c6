namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Structure de module
    /// </summary>
    public class Module : NamedValue
    {
    }
}
