namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    using System;
    using System.ServiceModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Service logs des entrées en élevage.
    /// </summary>
    public class LogBreedingEntryService : ServiceBase, ILogBreedingEntryService
    {
        #region "Public Methodes"

        /// <summary>
        /// Charge les logs des entrées en élevage valorisés.
        /// </summary>
        /// <returns>Objet métier valorisé des logs des entrées en élevage.</returns>
        public BusinessResult<LogBreedingEntryLoaded> LoadLogBreedingEntryLoaded(Guid productionUnitId, DateTime today)
        {
            // Returns the default filter together with the list it selects, so the screen opens
            // with both.
            var result = new BusinessResult<LogBreedingEntryLoaded>();

            result.Value = new LogBreedingEntryLoaded();

            BusinessResult<FilterLogBreedingEntry> defaultFilter = LogBreedingEntryDal.LoadDefaultFilter(ServiceContext.Current.DomainId, productionUnitId, today);
            result.Merge(defaultFilter);

            // The filter is set even when loading it failed, so the caller still gets it alongside
            // the errors.
            result.Value.Filter = defaultFilter.Value;

            // Si tout est ok, on charge les logs en fonction du filtre
            if (result.IsSuccess)
            {
                // The list is loaded only when the default filter was built without error.
                // Otherwise Values stays unset.
                var logsResult = LogBreedingEntryDal.LoadLogBreedingEntries(ServiceContext.Current.DomainId, defaultFilter.Value);
                result.Merge(logsResult);
                result.Value.Values = logsResult.Value;
            }

            return result;
        }

        /// <summary>
        /// Charge les logs des entrées en élevage en fonction du filtre.
        /// </summary>
        /// <param name="filter">Filtre entrées en élevage</param>
        /// <returns>Objet métier liste des logs des entrées en élevage.</returns>
        public BusinessResult<System.Collections.Generic.List<LogBreedingEntry>> LoadLogBreedingEntries(FilterLogBreedingEntry filter)
        {
            // The domain always comes from the service context and never from the caller.
            return LogBreedingEntryDal.LoadLogBreedingEntries(ServiceContext.Current.DomainId, filter);
        }

        #endregion
    }
}
