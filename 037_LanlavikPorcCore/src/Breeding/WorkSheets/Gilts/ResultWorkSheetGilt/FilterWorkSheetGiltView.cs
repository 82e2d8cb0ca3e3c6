using System;
using System.Collections.Generic;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGilt
{
    /// <summary>
    /// Classe de la vue entité [FilterWorkSheetGilt][Filtre pour individualisation/réforme gestante]
    /// </summary>
    public class FilterWorkSheetGiltView : EntityViewBase<FilterWorkSheetGilt>
    {
        /// <summary>
        /// Constructeur statique.
        /// </summary>
        static FilterWorkSheetGiltView()
        {
            // abonnement aux évènements issus élèments de définition de la vue.
            DateFromProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.DateTime?>>(DateFromProperty_Changing);

            FilterWorkSheetGiltViewInstance.Validating += FilterWorkSheetGiltViewInstance_Validating;
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public FilterWorkSheetGiltView() : base()
        {
            FreeLineNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
        }

        /// <summary>
        /// Fonction métier sur l'occurence de la vue entité.
        /// </summary>
        /// <param name="sender">émetteur de l'évènement</param>
        /// <param name="e">paramètres de l'évènement</param>
        private static void DateFromProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.DateTime?> e)
        {
            e.EntityView.CheckBusinessResult(Common.CheckRule.IsLowerThanToday(e.ProposedValue, DateTime.Today));
        }

        private static void FilterWorkSheetGiltViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterWorkSheetGilt, FilterWorkSheetGiltView> e)
        {
            e.EntityView.CheckBusinessResult(WorkSheetGiltRule.Check(e.EntityView.UpdatingEntity, DateTime.Today));
        }

        #region Generated Properties

        /// <summary>
        /// Property FilterWorkSheetGiltViewInstance
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView> FilterWorkSheetGiltViewInstance = new EntityInstanceProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView>();

        /// <summary>
        /// Property ProductionUnitIdProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.Guid>("ProductionUnitId");

        /// <summary>
        /// Property DateFromProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.DateTime?> DateFromProperty = new EntityValueProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.DateTime?>("DateFrom");

        /// <summary>
        /// Property GiltStatusProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, Lanlavik.Porc.Core.Breeding.GiltStatus> GiltStatusProperty = new EntityValueProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, Lanlavik.Porc.Core.Breeding.GiltStatus>("GiltStatus");

        /// <summary>
        /// Property SowsGroupIdsProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.Guid>("SowsGroupIds");

        /// <summary>
        /// Property LocalizationIdsProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.Guid>("LocalizationIds");

        /// <summary>
        /// Property FreeLineNumberProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.Nullable<int>> FreeLineNumberProperty = new EntityValueProperty<FilterWorkSheetGilt, FilterWorkSheetGiltView, System.Nullable<int>>("FreeLineNumber");

        /// <summary>
        /// Accessor for ProductionUnitId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return GetValue(ProductionUnitIdProperty);
            }
            set
            {
                SetValue(ProductionUnitIdProperty, value);
            }
        }

        /// <summary>
        /// Accessor for DateFrom
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? DateFrom
        {
            get
            {
                return GetValue(DateFromProperty);
            }
            set
            {
                SetValue(DateFromProperty, value);
            }
        }

        /// <summary>
        /// Accessor for GiltStatus
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.GiltStatus GiltStatus
        {
            get
            {
                return GetValue(GiltStatusProperty);
            }
            set
            {
                SetValue(GiltStatusProperty, value);
            }
        }

        /// <summary>
        /// Accessor for SowsGroupIds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return GetValue(SowsGroupIdsProperty);
            }
            set
            {
                SetValue(SowsGroupIdsProperty, value);
            }
        }

        /// <summary>
        /// Accessor for LocalizationIds
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> LocalizationIds
        {
            get
            {
                return GetValue(LocalizationIdsProperty);
            }
            set
            {
                SetValue(LocalizationIdsProperty, value);
            }
        }

        /// <summary>
        /// Accessor for FreeLineNumber
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FreeLineNumber
        {
            get
            {
                return GetValue(FreeLineNumberProperty);
            }
            set
            {
                SetValue(FreeLineNumberProperty, value);
            }
        }

        #endregion
    }
}
