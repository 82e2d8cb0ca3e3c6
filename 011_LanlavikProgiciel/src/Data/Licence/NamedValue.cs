namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Base for licence entries identified only by a code; the code is settable only inside this
    /// assembly.
    /// </summary>
    public class NamedValue
    {
        /// <summary>
        /// Code de la valeur
        /// </summary>
        public string Code { get; internal set; }
    }
}
