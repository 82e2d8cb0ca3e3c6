/*
 * Declares internal read access to installed language data, as plain strings or as
 * UserLanguageEntity objects looked up by key.
 */
using System.Collections.Generic;

namespace Lanlavik.Progiciel.Windows.Translation
{
    internal interface ILanguageDataProvider
    {
        // get data

        ICollection<string> GetAllInstalledLanguages();

        IEnumerable<UserLanguageEntity> GetInstalledLanguageEntityList();

        UserLanguageEntity KeyToEntity(string key);
    }
}
