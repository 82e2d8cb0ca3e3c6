namespace Lanlavik.Progiciel.Windows.Translation
{
    /// <summary>
    /// An installed language offered to the user, known by its key (the one given to
    /// <see cref="ILanguageDataProvider.KeyToEntity"/>).
    /// </summary>
    internal class UserLanguageEntity
    {
        /// <summary>
        /// Key of the language (its culture name).
        /// </summary>
        public string Key { get; set; }
    }
}
