using System.CodeDom.Compiler;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Cockpits;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Cockpits.CockpitViews
{
    /// <summary>
    /// Represents a specific view of the <see cref="CockpitLastInput" /> entity.
    /// </summary>
    /// <remarks>This class is intended to be managed by the <see cref="T:Lanlavik.Windows.Data.EntityManager" /> class.</remarks>
    public class CockpitLastInputView : EntityViewBase<CockpitLastInput>
    {
        /// <summary>The cockpit last input entity instance property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CockpitLastInput, CockpitLastInputView> CockpitLastInputViewInstance = new EntityInstanceProperty<CockpitLastInput, CockpitLastInputView>();

        /// <summary>
        /// Gets or sets the kind of the cockpit last input.
        /// </summary>
        /// <value>The kind of the cockpit last input.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CockpitLastInputKind Kind
        {
            get
            {
                return GetValue<CockpitLastInputKind>(KindProperty);
            }
            set
            {
                SetValue<CockpitLastInputKind>(KindProperty, value);
            }
        }
        /// <summary>Kind property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitLastInput, CockpitLastInputView, CockpitLastInputKind> KindProperty = new EntityValueProperty<CockpitLastInput, CockpitLastInputView, CockpitLastInputKind>("Kind");

        /// <summary>
        /// Gets or sets the date of the cockpit last input.
        /// </summary>
        /// <value>The date of the cockpit last input.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? Date
        {
            get
            {
                return GetValue<DateTime?>(DateProperty);
            }
            set
            {
                SetValue<DateTime?>(DateProperty, value);
            }
        }
        /// <summary>Date property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitLastInput, CockpitLastInputView, DateTime?> DateProperty = new EntityValueProperty<CockpitLastInput, CockpitLastInputView, DateTime?>("Date");

        /// <summary>
        /// Gets or sets the last batch identifier of the cockpit last input.
        /// </summary>
        /// <value>The last batch identifier of the cockpit last input.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get
            {
                return GetValue<Guid?>(BatchIdProperty);
            }
            set
            {
                SetValue<Guid?>(BatchIdProperty, value);
            }
        }
        /// <summary>BatchId property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitLastInput, CockpitLastInputView, Guid?> BatchIdProperty = new EntityValueProperty<CockpitLastInput, CockpitLastInputView, Guid?>("BatchId");

        /// <summary>
        /// Gets the information.
        /// </summary>
        /// <value>The information.</value>
        [DependOn("Kind")]
        [DependOn("BatchId")]
        public string Information
        {
            get
            {
                string resourceString = EnumHelper.GetResourceString<CockpitLastInputKind>(Kind);

                // not summary view for all batches, if BatchesManagement, add batch id
                if (BatchId.HasValue)
                {
                    NavigationContext navigationContext = ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                    if (UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(navigationContext.ProductionUnitId.Value).BatchesManagementMode != default(BatchesManagementMode))
                    {
                        BusinessResult<Batch> businessResult = ((IObjectProvider)Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, navigationContext.ProductionUnitId.Value, BatchId.Value);
                        if (((BusinessResult)businessResult).IsSuccess && businessResult.Value != null)
                        {
                            resourceString = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", new object[2]
                            {
                                resourceString,
                                businessResult.Value.Name
                            });
                        }
                    }
                }

                return resourceString;
            }
        }
    }
}
