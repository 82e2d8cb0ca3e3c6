using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using System;

namespace Lanlavik.Porc.Core.Common.Cockpits.CockpitViews
{

    /// <summary>
    ///     Représente la vue du formulaire pour l'entité <see cref="Cockpit"/>.
    /// </summary>
    public partial class CockpitView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Common.Cockpits.Cockpit>
    {

        /// <summary>
        ///     Représente le métier associé à la vue.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Cockpit, CockpitView> CockpitViewInstance = new EntityInstanceProperty<Cockpit, CockpitView>();
        
        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="LastBreedingEventDate"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastBreedingEventDate
        {
            get
            {
                return GetValue(LastBreedingEventDateProperty);
            }
            set
            {
                SetValue(LastBreedingEventDateProperty, value);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastBreedingEventDate"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Cockpit, CockpitView, System.Nullable<System.DateTime>> LastBreedingEventDateProperty = new EntityValueProperty<Cockpit, CockpitView, System.Nullable<System.DateTime>>("LastBreedingEventDate");
        
        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="DefaultCockpitChatId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> DefaultCockpitChatId
        {
            get
            {
                return GetValue(DefaultCockpitChatIdProperty);
            }
            set
            {
                SetValue(DefaultCockpitChatIdProperty, value);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="DefaultCockpitChatId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Cockpit, CockpitView, System.Nullable<int>> DefaultCockpitChatIdProperty = new EntityValueProperty<Cockpit, CockpitView, System.Nullable<int>>("DefaultCockpitChatId");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="CockpitCriterias"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<CockpitCriterionView> CockpitCriterias
        {
            get
            {
                return GetValue(CockpitCriteriasProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="CockpitCriterias"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Cockpit, CockpitView, CockpitCriterion, CockpitCriterionView> CockpitCriteriasProperty = new EntityListProperty<Cockpit, CockpitView, CockpitCriterion, CockpitCriterionView>("CockpitCriterias");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="CockpitCharts"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<CockpitChartView> CockpitCharts
        {
            get
            {
                return GetValue(CockpitChartsProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="CockpitCharts"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Cockpit, CockpitView, CockpitChart, CockpitChartView> CockpitChartsProperty = new EntityListProperty<Cockpit, CockpitView, CockpitChart, CockpitChartView>("CockpitCharts");
        
        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="InputDelayCoveringNumber"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> InputDelayCoveringNumber
        {
            get
            {
                return GetValue(InputDelayCoveringNumberProperty);
            }
            set
            {
                SetValue(InputDelayCoveringNumberProperty, value);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="InputDelayCoveringNumber"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Cockpit, CockpitView, System.Nullable<int>> InputDelayCoveringNumberProperty = new EntityValueProperty<Cockpit, CockpitView, System.Nullable<int>>("InputDelayCoveringNumber");
        
        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="InputDelayFarrowingNumber"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> InputDelayFarrowingNumber
        {
            get
            {
                return GetValue(InputDelayFarrowingNumberProperty);
            }
            set
            {
                SetValue(InputDelayFarrowingNumberProperty, value);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="InputDelayFarrowingNumber"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Cockpit, CockpitView, System.Nullable<int>> InputDelayFarrowingNumberProperty = new EntityValueProperty<Cockpit, CockpitView, System.Nullable<int>>("InputDelayFarrowingNumber");
        
        /// <summary>
        ///     Obtient ou définit la valeur de la propriété <see cref="InputDelayWeaningNumber"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> InputDelayWeaningNumber
        {
            get
            {
                return GetValue(InputDelayWeaningNumberProperty);
            }
            set
            {
                SetValue(InputDelayWeaningNumberProperty, value);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="InputDelayWeaningNumber"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Cockpit, CockpitView, System.Nullable<int>> InputDelayWeaningNumberProperty = new EntityValueProperty<Cockpit, CockpitView, System.Nullable<int>>("InputDelayWeaningNumber");

        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="LastBreedingEntry"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputView LastBreedingEntry
        {
            get
            {
                return GetValue(LastBreedingEntryProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastBreedingEntry"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView> LastBreedingEntryProperty = new EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView>("LastBreedingEntry");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="LastBreedingCovering"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputView LastBreedingCovering
        {
            get
            {
                return GetValue(LastBreedingCoveringProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastBreedingCovering"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView> LastBreedingCoveringProperty = new EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView>("LastBreedingCovering");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="LastBreedingFarrowing"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputView LastBreedingFarrowing
        {
            get
            {
                return GetValue(LastBreedingFarrowingProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastBreedingFarrowing"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView> LastBreedingFarrowingProperty = new EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView>("LastBreedingFarrowing");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="LastBreedingWeaning"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputView LastBreedingWeaning
        {
            get
            {
                return GetValue(LastBreedingWeaningProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastBreedingWeaning"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView> LastBreedingWeaningProperty = new EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView>("LastBreedingWeaning");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="LastBreedingOutput"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputView LastBreedingOutput
        {
            get
            {
                return GetValue(LastBreedingOutputProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastBreedingOutput"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView> LastBreedingOutputProperty = new EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView>("LastBreedingOutput");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="LastMobileSync"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputView LastMobileSync
        {
            get
            {
                return GetValue(LastMobileSyncProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastMobileSync"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView> LastMobileSyncProperty = new EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView>("LastMobileSync");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="LastBreederHealthTreatment"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputView LastBreederHealthTreatment
        {
            get
            {
                return GetValue(LastBreederHealthTreatmentProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastBreederHealthTreatment"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView> LastBreederHealthTreatmentProperty = new EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView>("LastBreederHealthTreatment");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="LastPigletHealthTreatment"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputView LastPigletHealthTreatment
        {
            get
            {
                return GetValue(LastPigletHealthTreatmentProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastPigletHealthTreatment"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView> LastPigletHealthTreatmentProperty = new EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView>("LastPigletHealthTreatment");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="LastTattooing"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputView LastTattooing
        {
            get
            {
                return GetValue(LastTattooingProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="LastTattooing"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView> LastTattooingProperty = new EntityReferenceProperty<Cockpit, CockpitView, CockpitLastInput, CockpitLastInputView>("LastTattooing");
        
        /// <summary>
        ///     Obtient la valeur de la propriété <see cref="CockpitWeeksWorks"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<CockpitWeekWorkView> CockpitWeeksWorks
        {
            get
            {
                return GetValue(CockpitWeeksWorksProperty);
            }
        }

        /// <summary>
        ///     Représente la métadonnées de la propriété <see cref="CockpitWeeksWorks"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Cockpit, CockpitView, CockpitWeekWork, CockpitWeekWorkView> CockpitWeeksWorksProperty = new EntityListProperty<Cockpit, CockpitView, CockpitWeekWork, CockpitWeekWorkView>("CockpitWeeksWorks");
    }
}
