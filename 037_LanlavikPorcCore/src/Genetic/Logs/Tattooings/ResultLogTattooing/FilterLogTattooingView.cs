using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.SowSheets.Filters;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Genetic.Logs;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ResultLogTattooing
{
    /// <summary>
    /// Filtre d'affichage des loggings de tatouage.
    /// </summary>
    public class FilterLogTattooingView : EntityViewBase<FilterLogTattooing>
    {
        #region Data properties

        /// <summary>
        /// Propriété d'entité
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterLogTattooing, FilterLogTattooingView>
            FilterLogTattooingViewInstance = new EntityInstanceProperty<FilterLogTattooing, FilterLogTattooingView>();

        /// <summary>
        /// Propriété de la liste des sites de production assujettis à saisie de l'utilisateur en cours.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>
            ProductionUnitIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>("ProductionUnitIds");

        /// <summary>
        /// Propriété du type de période de recherche.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, TattooingPeriodKind>
            PeriodKindProperty = new EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, TattooingPeriodKind>("PeriodKind");

        /// <summary>
        /// Propriété de la date de début de la période de recherche.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, DateTime?>
            DateFromProperty = new EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, DateTime?>("DateFrom");

        /// <summary>
        /// Propriété de la date de fin de la période de recherche.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, DateTime?>
            DateToProperty = new EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, DateTime?>("DateTo");

        /// <summary>
        /// Propriété pour sélectionner le/les états de logging.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, TattooingStatus>
            TattooingStatusProperty = new EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, TattooingStatus>("TattooingStatus");

        /// <summary>
        /// Propriété des identifiants des tiers destinataires.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>
            RecipientThirdIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>("RecipientThirdIds");

        /// <summary>
        /// Propriété pour sélectionner le/les sexes.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Sex>
            SexesProperty = new EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Sex>("Sexes");

        /// <summary>
        /// Propriété de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, Guid?>
            SowIdProperty = new EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, Guid?>("SowId");

        /// <summary>
        /// Propriété du verrat.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, Guid?>
            BoarIdProperty = new EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, Guid?>("BoarId");

        /// <summary>
        /// Propriété des races.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>
            BreedIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>("BreedIds");

        /// <summary>
        /// Propriété du numéro de tatouage.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, string>
            TattooingNoProperty = new EntityValueProperty<FilterLogTattooing, FilterLogTattooingView, string>("TattooingNo");

        /// <summary>
        /// Propriété des bandes.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>
            BatchIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>("BatchIds");

        /// <summary>
        /// Propriété des localisations de souche.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>
            LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterLogTattooing, FilterLogTattooingView, Guid>("LocalizationIds");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> ProductionUnitIds
        {
            get { return GetValue<IList<Guid>>(ProductionUnitIdsProperty); }
            set { SetValue<IList<Guid>>(ProductionUnitIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public TattooingPeriodKind PeriodKind
        {
            get { return GetValue<TattooingPeriodKind>(PeriodKindProperty); }
            set { SetValue<TattooingPeriodKind>(PeriodKindProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateFrom
        {
            get { return GetValue<DateTime?>(DateFromProperty); }
            set { SetValue<DateTime?>(DateFromProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? DateTo
        {
            get { return GetValue<DateTime?>(DateToProperty); }
            set { SetValue<DateTime?>(DateToProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<TattooingStatus> TattooingStatus
        {
            get { return GetValue<IList<TattooingStatus>>(TattooingStatusProperty); }
            set { SetValue<IList<TattooingStatus>>(TattooingStatusProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> RecipientThirdIds
        {
            get { return GetValue<IList<Guid>>(RecipientThirdIdsProperty); }
            set { SetValue<IList<Guid>>(RecipientThirdIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Sex> Sexes
        {
            get { return GetValue<IList<Sex>>(SexesProperty); }
            set { SetValue<IList<Sex>>(SexesProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? SowId
        {
            get { return GetValue<Guid?>(SowIdProperty); }
            set { SetValue<Guid?>(SowIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BoarId
        {
            get { return GetValue<Guid?>(BoarIdProperty); }
            set { SetValue<Guid?>(BoarIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BreedIds
        {
            get { return GetValue<IList<Guid>>(BreedIdsProperty); }
            set { SetValue<IList<Guid>>(BreedIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingNo
        {
            get { return GetValue<string>(TattooingNoProperty); }
            set { SetValue<string>(TattooingNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return GetValue<IList<Guid>>(BatchIdsProperty); }
            set { SetValue<IList<Guid>>(BatchIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }

        #endregion Data properties

        #region DependOn properties

        [DependOn("ProductionUnitIds.Count")]
        public string ProductionUnitIdsToolTip
        {
            get
            {
                string result = string.Empty;
                POContext poContext = ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                foreach (Guid productionUnitId in ProductionUnitIds)
                {
                    result += "\r\n";
                    BusinessResult<ProductionUnit> productionUnitResult = ((IObjectProvider)Module).InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(poContext, productionUnitId);
                    if (productionUnitResult.IsSuccess && productionUnitResult.Value != null)
                    {
                        result += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", productionUnitResult.Value.SiteNumber, productionUnitResult.Value.Name);
                    }
                    else
                    {
                        result += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
                    }
                }
                return result.IsEmpty() ? null : result.Substring(2);
            }
        }

        #endregion DependOn properties

        #region Initialize properties

        public string MotherRegisterNo { get; set; }

        #endregion Initialize properties

        #region Initialization code

        public FilterLogTattooingView()
        {
            LookupFilterLogTattooingSowModule.LookupEvents[SowIdProperty].Initialize += SowIdLookup_Initialize;

            LookupBatchModule.LookupEvents[BatchIdsProperty].Initialize += BatchIdsLookup_Initialize;
            LookupThirdModule.LookupEvents[RecipientThirdIdsProperty].Initialize += RecipientThirdIds_Initialize;
            LookupBoarResultModule.LookupEvents[BoarIdProperty].Initialize += BoarIdLookup_Initialize;
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += LocalizationIdsLookup_Initialize;

            ProductionUnitIdsProperty.ItemsChanged += ProductionUnitIdsProperty_ItemsChanged;
            FilterLogTattooingViewInstance.Validating += FilterLogTattooingViewInstance_Validating;
        }

        static FilterLogTattooingView()
        {
            // Init lookup du site de production
            LookupProductionUnitModule.LookupEvents[ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;

            // Init lookup de la race
            LookupBreedModule.LookupEvents[BreedIdsProperty].Initialize += BreedIds_Initialize;
        }

        private static void ProductionUnitIdsLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.Activity = ProductionUnitActivity.Livestock;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }

        private void SowIdLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<FilterLogTattooingSowParams> e)
        {
            e.Params.ProductionUnitId = ProductionUnitIds.Count > 0 ? ProductionUnitIds[0] : Guid.Empty;
            e.Params.OnlySows = true;
        }

        #region Validation methods

        private void FilterLogTattooingViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterLogTattooing, FilterLogTattooingView> e)
        {
            CheckBusinessResult(LogTattooingRule.CheckLogTattooingFilter(e.EntityView.UpdatingEntity));
        }

        private void ProductionUnitIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            // On efface les critères pour éviter les incohérences si changement des sites.
            BatchIds.Clear();
            LocalizationIds.Clear();
            BoarId = null;
            SowId = null;
        }

        private static void BreedIds_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<BreedParam> e)
        {
            // On filtre les races visibles
            e.Params.OnlyVisible = true;
        }

        private void BatchIdsLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<BatchParams> e)
        {
            if (ProductionUnitIds.Count == 1)
            {
                // filtre sur le site de production sélectionné
                e.Params.ProductionUnitId = ProductionUnitIds[0];

                if (e.CurrentTrigger == InitializeTrigger.Button)
                {
                    // filtrage des bandes des loggings de tatouage sur le site de production sélectionné
                    e.Params.Batches = new List<Batch>();

                    BusinessResult<List<Batch>> batchByLogginResult =
                        ((IObjectProvider)Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchLog(UserContext.Current.Specification.Id,
                                                                 e.Params.ProductionUnitId, DateFrom.GetValueOrDefault(), DateTo.GetValueOrDefault());

                    if (CheckBusinessResult(batchByLogginResult) && batchByLogginResult.Value != null)
                    {
                        // filtre sur bandes sélectionnées
                        e.Params.Batches = batchByLogginResult.Value;
                    }
                }
            }
            else
            {
                e.Params.ProductionUnitId = Guid.Empty;
                e.Params.Batches = new List<Batch>();
            }
        }

        private void RecipientThirdIds_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // filtre sur le site de production de l'élevage
            e.Params.FarmId = ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;

            // filtrage des tiers d'exploitation ou les propriétaires
            e.Params.ThirdTypes = new List<ThirdType> { ThirdType.Animal };
            e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.Insemination, ThirdFunction.Sales };

            // Seuls les tiers visibles sont affichés 
            e.Params.OnlyVisible = true;
        }

        private void BoarIdLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<BoarResultParams> e)
        {
            // filtre verrats sur liste des site de prod utilisateur 
            e.Params.ProductionUnitIds = new List<Guid>(ProductionUnitIds);
        }

        private void LocalizationIdsLookup_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Pen };

            // on coche les localisations déjà sélectionnées
            e.Params.SelectedIds = UpdatingEntity.LocalizationIds;

            if (ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = ProductionUnitIds[0];
            }
        }

        #endregion Validation methods

        #endregion Initialization code
    }
}
