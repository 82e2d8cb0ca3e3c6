using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.Filters
{
    /// <summary>
    /// Class representing a filter period value
    /// </summary>
    public partial class FilterPeriodView : EntityViewBase<FilterPeriod>
    {
        #region Properties
        /// <summary>
        /// Gets the current navigation context.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityInstanceProperty<FilterPeriod, FilterPeriodView> FilterPeriodViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<FilterPeriod, FilterPeriodView, System.Nullable<System.DateTime>> DateFromProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<FilterPeriod, FilterPeriodView, System.Nullable<System.DateTime>> DateToProperty;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] public static readonly EntityValueProperty<FilterPeriod, FilterPeriodView, System.Nullable<System.Guid>> BatchIdProperty;

        /// <summary>
        /// Gets the date of the filter in.
        /// </summary>
        /// <value>The start date of the filter.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(DateFromProperty);
            }
            set
            {
                SetValue<System.Nullable<System.DateTime>>(DateFromProperty, value);
            }
        }
        /// <summary>
        /// Gets the date of the filter out.
        /// </summary>
        /// <value>The end date of the filter.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateTo
        {
            get
            {
                return GetValue<System.Nullable<System.DateTime>>(DateToProperty);
            }
            set
            {
                SetValue<System.Nullable<System.DateTime>>(DateToProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the batch id.
        /// </summary>
        /// <value>The identifier.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return GetValue<System.Nullable<System.Guid>>(BatchIdProperty);
            }
            set
            {
                SetValue<System.Nullable<System.Guid>>(BatchIdProperty, value);
            }
        }
        #endregion Properties
    }
}
