namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Modules d'une licence.
    /// </summary>
    public class ModuleCollection : NamedValueCollection<Module>
    {
    }
}
