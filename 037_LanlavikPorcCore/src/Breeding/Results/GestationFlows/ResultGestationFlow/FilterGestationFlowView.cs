using System;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
    /// <summary>
    /// Représente la vue de la position de synthèse des truies en gestation
    /// </summary>
    public class FilterGestationFlowView : global::Lanlavik.Windows.Data.EntityViewBase<FilterGestationFlow>
    {
        /// <summary>
        /// Jour de la semaine dde la date du dernier cycle
        /// </summary>
        [Lanlavik.Data.DependOn("LastCoveringDate")]
        public string LastCoveringDay
        {
            get
            {
                if (!this.LastCoveringDate.HasValue)
                {
                    return string.Empty;
                }

                return this.LastCoveringDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
            }
        }

        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue<global::System.Guid>(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue<global::System.Guid>(ProductionUnitIdProperty, value);
            }
        }

        /// <summary>
        /// Date du dernier cycle
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> LastCoveringDate
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.DateTime>>(LastCoveringDateProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.DateTime>>(LastCoveringDateProperty, value);
            }
        }

        /// <summary>
        /// Numéro de lot de saillie
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> CoveringGroupNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(CoveringGroupNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(CoveringGroupNumberProperty, value);
            }
        }

        /// <summary>
        /// Id d'une bande
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> BatchId
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Guid>>(BatchIdProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<global::System.Guid>>(BatchIdProperty, value);
            }
        }

        /// <summary>
        /// Nombre de sous-bandes
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> BatchesNumber
        {
            get
            {
                return this.GetValue<global::System.Nullable<int>>(BatchesNumberProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<int>>(BatchesNumberProperty, value);
            }
        }

        /// <summary>
        /// Instance du startItemsSource de la classe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<FilterGestationFlow, FilterGestationFlowView> FilterGestationFlowViewInstance;

        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, global::System.Guid> ProductionUnitIdProperty;

        /// <summary>
        /// Date du dernier cycle
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, global::System.Nullable<global::System.DateTime>> LastCoveringDateProperty;

        /// <summary>
        /// Numéro de lot de saillie
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, global::System.Nullable<int>> CoveringGroupNumberProperty;

        /// <summary>
        /// Id d'une bande
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, global::System.Nullable<global::System.Guid>> BatchIdProperty;

        /// <summary>
        /// Nombre de sous-bandes
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, global::System.Nullable<int>> BatchesNumberProperty;

        /// <summary>
        /// Méthode de construction statique de la classe
        /// </summary>
        static FilterGestationFlowView()
        {
            FilterGestationFlowViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<FilterGestationFlow, FilterGestationFlowView>();
            ProductionUnitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, Guid>("ProductionUnitId");
            LastCoveringDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, Nullable<DateTime>>("LastCoveringDate");
            CoveringGroupNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, Nullable<int>>("CoveringGroupNumber");
            BatchIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, Nullable<Guid>>("BatchId");
            BatchesNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FilterGestationFlow, FilterGestationFlowView, Nullable<int>>("BatchesNumber");

            Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(CoveringGroupNumberProperty, Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);
            Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(BatchesNumberProperty, Porc.Core.Common.POPropertyType.PositiveTwoDigitsIntegerValue);

            Windows.Lookups.Internal.UILookupModuleBase<Porc.Core.Breeding.Batches.LookupBatchResultModule, Porc.Core.Breeding.Batches.Batch, Porc.Core.Breeding.Batches.LookupBatchResultBlue.BatchView, Guid, Porc.Core.Breeding.Batches.BatchResultParams, Windows.Data.EntityViewBase<Porc.Core.Breeding.Batches.BatchResultParams>>.LookupEvents[BatchIdProperty].Initialize += new EventHandler<Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Breeding.Batches.BatchResultParams>>(OnBatchLookupInitialize);
        }

        /// <summary>
        /// Transmet l'initialisation de la loupe de bande à la vue concernée
        /// </summary>
        /// <param name="sender">FilterGestationFlowView</param>
        /// <param name="e">évènement d'initialisation</param>
        private static void OnBatchLookupInitialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Breeding.Batches.BatchResultParams> e)
        {
            FilterGestationFlowView view = sender as FilterGestationFlowView;
            if (view != null)
            {
                view.FilterGestationFlowView_Initialize(sender, e);
            }
        }

        /// <summary>
        /// Constructeur par défaut de la vue
        /// </summary>
        public FilterGestationFlowView()
        {
        }

        /// <summary>
        /// Récupère les paramètres de la recherche de bande par la loupe
        /// </summary>
        /// <param name="sender">FilterGestationFlowView</param>
        /// <param name="e">évènement d'initialisation</param>
        private void FilterGestationFlowView_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Porc.Core.Breeding.Batches.BatchResultParams> e)
        {
            e.Params.ProductionUnitId = this.ProductionUnitId;
            e.Params.Used = true;
            e.Params.Sort = true;
            e.Params.ShowCoveredSow = true;
            e.Params.ShowFarrowingSow = true;
            e.Params.ShowWeanedSow = true;
            e.Params.BatchesManagementMode = Windows.UIContextBase<Porc.Core.Breeding.Preferences.BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(this.ProductionUnitId).BatchesManagementMode;
        }
    }
}
