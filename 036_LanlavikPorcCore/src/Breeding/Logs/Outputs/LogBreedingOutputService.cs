namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    using Lanlavik.Data;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Common.DefaultValues;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;
    using Lanlavik.Porc.Core.Breeding;

    /// <summary>
    /// Service des sorties d’élevage
    /// - persistance des objets concepts
    /// - application des règles de gestion
    /// </summary>
    public class LogBreedingOutputService : ServiceBase, ILogBreedingOutputService
    {
        /// <summary>
        /// Chargement des sorties d’élevage pour alimenter la saisie
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l’unité de production</param>
        /// <param name="userId">Identifiant de l’utilisateur</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Sorties d’élevage</returns>
        public BusinessResult<LogBreedingOutputLoaded> LoadLogBreedingOutputLoaded(Guid productionUnitId, Guid userId, DateTime today)
        {
            BusinessResult<LogBreedingOutputLoaded> result = new BusinessResult<LogBreedingOutputLoaded>();
            result.Value = new LogBreedingOutputLoaded();

            // The default filter is built before anything else because the same filter is both
            // returned to the client and used below to load the initial list, so both always
            // agree.
            BusinessResult<FilterLogBreedingOutput> brFilter = LogBreedingOutputDal.LoadDefaultFilter(ServiceContext.Current.DomainId, productionUnitId, today);
            result.Merge(brFilter);
            result.Value.Filter = brFilter.Value;

            // User preferences for this form are stored as string key/value pairs; the "ChartType"
            // key must match the one written by SaveDefaultValue.
            BusinessResult<Dictionary<string, string>> brDefaultValues = DefaultValueDal.Load(ServiceContext.Current.DomainId, userId, null, null, null, DefaultValueConceptKind.None, EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.LogBreedingOutput));
            result.Merge(brDefaultValues);
            if (result.IsSuccess)
            {
                // Stays null when the user never saved a chart type, leaving the choice of default
                // to the caller.
                LogBreedingOuputChartType? chartType = null;
                if (brDefaultValues.Value.ContainsKey("ChartType"))
                {
                    chartType = EnumHelper.GetValueOfEnum<LogBreedingOuputChartType>(brDefaultValues.Value["ChartType"]);
                }

                result.Value.ChartType = chartType;
            }

            // The list is loaded only if the filter and preferences succeeded; on failure Values
            // is left unset rather than loaded with a partial filter.
            if (result.IsSuccess)
            {
                BusinessResult<List<LogBreedingOutput>> brLogBreedingSows = LogBreedingOutputDal.LoadLogBreedingOutputs(ServiceContext.Current.DomainId, brFilter.Value);
                result.Merge(brLogBreedingSows);
                result.Value.Values = brLogBreedingSows.Value;
            }

            return result;
        }

        /// <summary>
        /// Chargement des sorties d’élevage.
        /// </summary>
        /// <param name="filter">Filtre sur les sorties d’élevage.</param>
        /// <returns>Informations des sorties d’élevage.</returns>
        public BusinessResult<List<LogBreedingOutput>> LoadLogBreedingOutputs(FilterLogBreedingOutput filter)
        {
            return LogBreedingOutputDal.LoadLogBreedingOutputs(ServiceContext.Current.DomainId, filter);
        }

        /// <summary>
        /// Enregistrement de la valeur par défault d'un utilisateur.
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur.</param>
        /// <param name="chartType">Type de représentation graphique.</param>
        public void SaveDefaultValue(Guid userId, LogBreedingOuputChartType chartType)
        {
            // Only the chart type is saved, under the same "ChartType" key that
            // LoadLogBreedingOutputLoaded reads back.
            Dictionary<string, string> defaultValues = new Dictionary<string, string>();
            defaultValues.Add("ChartType", EnumHelper.GetDataValue(chartType));

            DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null, null, DefaultValueConceptKind.None, EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.LogBreedingOutput), defaultValues);
        }
    }
}
