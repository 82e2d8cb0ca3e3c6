namespace Lanlavik.Porc.Core.Health.Lists
{
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data.Internal;
    using Lanlavik.Diagnostics;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Fournisseur de gestion des classes thérapeutiques.
    /// </summary>
    public class TherapeuticClassDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Méthodes de mise en cache.
        /// </summary>
        private static AsyncFullCacheDescription<string, TherapeuticClass> _therapeuticClassCacheDescription = new AsyncFullCacheDescription<string, TherapeuticClass>(ObjectScope.Application, LoadTherapeuticClasses);

        /// <summary>
        /// Description du fournisseur de données.
        /// </summary>
        public static readonly BusinessDataProviderDescription<TherapeuticClassDataProvider> Description = new BusinessDataProviderDescription<TherapeuticClassDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Obtient la mise en cache.
        /// </summary>
        private AsyncFullCache<string, TherapeuticClass> TherapeuticClassCache
        {
            get
            {
                // This is a session-scoped cache of every therapeutic class, keyed by its string
                // id.
                return InstanceFor<AsyncFullCache<string, TherapeuticClass>>(_therapeuticClassCacheDescription);
            }
        }

        /// <summary>
        /// Méthode permettant de précharger le cache des classes thérapeutiques.
        /// </summary>
        public void PreloadAsync()
        {
            Trace.WriteLine("Demande de chargement du cache des classes thérapeutiques", TraceLevel.Info);
            TherapeuticClassCache.PreloadAsync();
        }

        /// <summary>
        /// Méthode permettant de charger les classes thérapeutiques.
        /// </summary>
        /// <param name="e">Arguments d'appel de la méthode.</param>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        private static BusinessResult<List<TherapeuticClass>> LoadTherapeuticClasses(AsyncFullCacheCallBackEventArgs e)
        {
            // No parameter is used here, so a single class list serves the whole session.
            return ServiceProviderHelper<IHealthResourceService>.Instance.LoadTherapeuticClasses();
        }

        /// <summary>
        /// Méthode permettant de récupérer les classes thérapeutiques.
        /// </summary>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        public BusinessResult<IEnumerable<TherapeuticClass>> GetTherapeuticClasses()
        {
            var result = TherapeuticClassCache.Values;
            return result;
        }

        /// <summary>
        /// Méthode permettant de récupérer une classe thérapeutique associée à son identifiant.
        /// </summary>
        /// <param name="id">Identifiant la classe thérapeutique.</param>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        public BusinessResult<TherapeuticClass> GetTherapeuticClass(string id)
        {
            // This is null when no class has this id; callers still check Value for null.
            var result = TherapeuticClassCache.TryGetByTechnicalKey(id);
            return result;
        }

        /// <summary>
        /// Méthode permettant de récupérer le nom d'une classe thérapeutique associée à son identifiant.
        /// </summary>
        /// <param name="id">Identifiant la classe thérapeutique.</param>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        public BusinessResult<string> GetTherapeuticClassName(string id)
        {
            var result = new BusinessResult<string>();

            var resultClass = GetTherapeuticClass(id);
            result.Merge(resultClass);

            // This checks success and a non-null Value, so if the id is unknown the name stays
            // null.
            if (result.IsSuccess && resultClass.Value != null)
            {
                result.Value = resultClass.Value.Name; 
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de récupérer le nom court d'une classe thérapeutique associée à son identifiant.
        /// </summary>
        /// <param name="id">Identifiant la classe thérapeutique.</param>
        /// <returns>Résultat de l'appel de la méthode.</returns>
        public BusinessResult<string> GetTherapeuticClassShortName(string id)
        {
            var result = new BusinessResult<string>();

            var resultClass = GetTherapeuticClass(id);
            result.Merge(resultClass);

            if (result.IsSuccess && resultClass.Value != null)
            {
                result.Value = resultClass.Value.ShortName;
            }

            return result;
        }

        /// <summary>
        /// Retourne la classe thérapeutique correspondante au text chargé.
        /// </summary>
        /// <param name="text">Text pour charger la classe thérapeutique.</param>
        /// <returns>La classe thérapeutique contenant le nom ou le nom Court.</returns>
        public BusinessResult<TherapeuticClass> GetTherapeuticClassFromText(string text)
        {
            var result = new BusinessResult<TherapeuticClass>();

            var importedTherapeuticClasses = GetTherapeuticClasses();
            result.Merge(importedTherapeuticClasses);

            if (result.IsSuccess)
            {
                // Short name is tried before full name on each item, and the first class in cache
                // order wins. The result is null if nothing matches.
                result.Value = importedTherapeuticClasses.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.ShortName, text) || POStringHelper.AreEqual(item.Name, text));
            }

            return result;
        }

        /// <summary>
        /// Récupère la classe thérapeutique correspondante à la clé du référentiel.
        /// </summary>
        /// <param name="key">Clé du référentiel.</param>
        /// <returns>Classe thérapeutique.</returns>
        public BusinessResult<TherapeuticClass> LoadTherapeuticClass(RepositoryConceptEntityKey key)
        {
            BusinessResult<TherapeuticClass> result = new BusinessResult<TherapeuticClass>();

            BusinessResult<IEnumerable<TherapeuticClass>> r1 = TherapeuticClassCache.Values;
            result.Merge(r1);
            if (result.IsSuccess)
            {
                // A class matches only when one of its links has this key and is flagged
                // IsImportDefault; links that are not the default are ignored.
                result.Value = r1.Value.FirstOrDefault(item =>
                    item.RepositoryProjectConceptLinks.Links.FirstOrDefault(repo => repo.Key == key && repo.IsImportDefault) != null);
            }

            return result;
        }
    }
}
