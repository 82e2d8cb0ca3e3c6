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
    /// Represents a specific view of the <see cref="CockpitWeekWork" /> entity.
    /// </summary>
    /// <remarks>This class is intended to be managed by the <see cref="T:Lanlavik.Windows.Data.EntityManager" /> class.</remarks>
    public class CockpitWeekWorkView : EntityViewBase<CockpitWeekWork>
    {
        /// <summary>The cockpit week work view instance property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CockpitWeekWork, CockpitWeekWorkView> CockpitWeekWorkViewInstance = new EntityInstanceProperty<CockpitWeekWork, CockpitWeekWorkView>();

        /// <summary>
        /// Gets or sets the week identifier of this wework.
        /// </summary>
        /// <value>The week identifier of this wework.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? WeekNo
        {
            get
            {
                return GetValue<int?>(WeekNoProperty);
            }
            set
            {
                SetValue<int?>(WeekNoProperty, value);
            }
        }
        /// <summary>WeekNo property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?> WeekNoProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?>("WeekNo");

        /// <summary>
        /// Gets or sets the start date of this weekwork.
        /// </summary>
        /// <value>The start date of this weekwork.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? StartDate
        {
            get
            {
                return GetValue<DateTime?>(StartDateProperty);
            }
            set
            {
                SetValue<DateTime?>(StartDateProperty, value);
            }
        }
        /// <summary>StartDate property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, DateTime?> StartDateProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, DateTime?>("StartDate");

        /// <summary>
        /// Gets or sets the number of the sows to cover for this weekwork.
        /// </summary>
        /// <value>The number of the sows to cover for this weekwork.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SowsNumberToCover
        {
            get
            {
                return GetValue<int?>(SowsNumberToCoverProperty);
            }
            set
            {
                SetValue<int?>(SowsNumberToCoverProperty, value);
            }
        }
        /// <summary>SowsNumberToCover property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?> SowsNumberToCoverProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?>("SowsNumberToCover");

        /// <summary>
        /// The batch identifier to cover of the cockpit week work.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchIdToCover
        {
            get
            {
                return GetValue<Guid?>(BatchIdToCoverProperty);
            }
            set
            {
                SetValue<Guid?>(BatchIdToCoverProperty, value);
            }
        }
        /// <summary>BatchIdToCover property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, Guid?> BatchIdToCoverProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, Guid?>("BatchIdToCover");

        /// <summary>
        /// The sows number which need ultrasonography of the cockpit week work.
        /// </summary>
        /// <value>The sows number which need ultrasonography of the cockpit week work.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SowsNumberWhichNeedUltrasonography
        {
            get
            {
                return GetValue<int?>(SowsNumberWhichNeedUltrasonographyProperty);
            }
            set
            {
                SetValue<int?>(SowsNumberWhichNeedUltrasonographyProperty, value);
            }
        }
        /// <summary>SowsNumberWhichNeedUltrasonography property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?> SowsNumberWhichNeedUltrasonographyProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?>("SowsNumberWhichNeedUltrasonography");

        /// <summary>
        /// The batch identifier which need ultrasonography of the cockpit week work.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchIdWhichNeedUltrasonography
        {
            get
            {
                return GetValue<Guid?>(BatchIdWhichNeedUltrasonographyProperty);
            }
            set
            {
                SetValue<Guid?>(BatchIdWhichNeedUltrasonographyProperty, value);
            }
        }
        /// <summary>BatchIdWhichNeedUltrasonography property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, Guid?> BatchIdWhichNeedUltrasonographyProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, Guid?>("BatchIdWhichNeedUltrasonography");

        /// <summary>
        /// Gets or sets the number of the sows to farrow for this weekwork.
        /// </summary>
        /// <value>The number of the sows to farrow for this weekwork.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SowsNumberToFarrow
        {
            get
            {
                return GetValue<int?>(SowsNumberToFarrowProperty);
            }
            set
            {
                SetValue<int?>(SowsNumberToFarrowProperty, value);
            }
        }
        /// <summary>SowsNumberToFarrow property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?> SowsNumberToFarrowProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?>("SowsNumberToFarrow");

        /// <summary>
        /// The batch identifier to farrow of the cockpit week work.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchIdToFarrow
        {
            get
            {
                return GetValue<Guid?>(BatchIdToFarrowProperty);
            }
            set
            {
                SetValue<Guid?>(BatchIdToFarrowProperty, value);
            }
        }
        /// <summary>BatchIdToFarrow property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, Guid?> BatchIdToFarrowProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, Guid?>("BatchIdToFarrow");

        /// <summary>
        /// Gets or sets the number of the sows to wean for this weekwork.
        /// </summary>
        /// <value>The number of the sows to wean for this weekwork.</value>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? SowsNumberToWean
        {
            get
            {
                return GetValue<int?>(SowsNumberToWeanProperty);
            }
            set
            {
                SetValue<int?>(SowsNumberToWeanProperty, value);
            }
        }
        /// <summary>SowsNumberToWean property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?> SowsNumberToWeanProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, int?>("SowsNumberToWean");

        /// <summary>
        /// The batch identifier to wean of the cockpit week work.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchIdToWean
        {
            get
            {
                return GetValue<Guid?>(BatchIdToWeanProperty);
            }
            set
            {
                SetValue<Guid?>(BatchIdToWeanProperty, value);
            }
        }
        /// <summary>BatchIdToWean property.</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, Guid?> BatchIdToWeanProperty = new EntityValueProperty<CockpitWeekWork, CockpitWeekWorkView, Guid?>("BatchIdToWean");

        /// <summary>
        /// Gets the week work name.
        /// </summary>
        /// <value>The week work name.</value>
        [DependOn("WeekNo")]
        public string WeekWorkName
        {
            get
            {
                return ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitForm.CurrentWeekWork", WeekNo);
            }
        }

        /// <summary>
        /// Gets the sows to cover information.
        /// </summary>
        /// <value>The sows to cover information.</value>
        [DependOn("SowsNumberToCover")]
        [DependOn("BatchIdToCover")]
        public string SowsToCoverInformation
        {
            get
            {
                string result = null;
                if (SowsNumberToCover.HasValue)
                {
                    if (SowsNumberToCover.Value > 1)
                        result = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitWeekWorkControl.InfoSowsToCoverN", SowsNumberToCover.Value);
                    else
                        result = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitWeekWorkControl.InfoSowsToCover1", SowsNumberToCover.Value);

                    // not summary view for all batches, if BatchesManagement, add batch id
                    if (BatchIdToCover.HasValue)
                    {
                        NavigationContext navigationContext = ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                        if (UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(navigationContext.ProductionUnitId.Value).BatchesManagementMode != default(BatchesManagementMode))
                        {
                            BusinessResult<Batch> businessResult = ((IObjectProvider)Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, navigationContext.ProductionUnitId.Value, BatchIdToCover.Value);
                            if (((BusinessResult)businessResult).IsSuccess && businessResult.Value != null)
                            {
                                result = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", new object[2]
                                        {
                                            result,
                                            businessResult.Value.Name
                                        });
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the sows which need ultrasonography to farrow information.
        /// </summary>
        /// <value>The sows which need ultrasonography to farrow information.</value>
        [DependOn("SowsNumberWhichNeedUltrasonography")]
        [DependOn("BatchIdWhichNeedUltrasonography")]
        public string SowsWhichNeedUltrasonographyInformation
        {
            get
            {
                string result = null;
                if (SowsNumberWhichNeedUltrasonography.HasValue)
                {
                    if (SowsNumberWhichNeedUltrasonography.Value > 1)
                        result = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitWeekWorkControl.InfoSowsWhichNeedUltrasonographyN", SowsNumberWhichNeedUltrasonography.Value);
                    else
                        result = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitWeekWorkControl.InfoSowsWhichNeedUltrasonography1", SowsNumberWhichNeedUltrasonography.Value);

                    // not summary view for all batches, if BatchesManagement, add batch id
                    if (BatchIdWhichNeedUltrasonography.HasValue)
                    {
                        NavigationContext navigationContext = ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                        if (UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(navigationContext.ProductionUnitId.Value).BatchesManagementMode != default(BatchesManagementMode))
                        {
                            BusinessResult<Batch> businessResult = ((IObjectProvider)Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, navigationContext.ProductionUnitId.Value, BatchIdWhichNeedUltrasonography.Value);
                            if (((BusinessResult)businessResult).IsSuccess && businessResult.Value != null)
                            {
                                result = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", new object[2]
                                        {
                                            result,
                                            businessResult.Value.Name
                                        });
                            }
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the sows to farrow information.
        /// </summary>
        /// <value>The sows to farrow information.</value>
        [DependOn("SowsNumberToFarrow")]
        [DependOn("BatchIdToFarrow")]
        public string SowsToFarrowInformation
        {
            get
            {
                string result = null;
                if (SowsNumberToFarrow.HasValue)
                {
                    if (SowsNumberToFarrow.Value > 1)
                        result = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitWeekWorkControl.InfoSowsToFarrowN", SowsNumberToFarrow.Value);
                    else
                        result = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitWeekWorkControl.InfoSowsToFarrow1", SowsNumberToFarrow.Value);

                    // not summary view for all batches, if BatchesManagement, add batch id
                    if (BatchIdToFarrow.HasValue)
                    {
                        NavigationContext navigationContext = ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                        if (UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(navigationContext.ProductionUnitId.Value).BatchesManagementMode != default(BatchesManagementMode))
                        {
                            BusinessResult<Batch> businessResult = ((IObjectProvider)Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, navigationContext.ProductionUnitId.Value, BatchIdToFarrow.Value);
                            if (((BusinessResult)businessResult).IsSuccess && businessResult.Value != null)
                            {
                                result = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", new object[2]
                                        {
                                            result,
                                            businessResult.Value.Name
                                        });
                            }
                        }
                    }

                }

                return result;
            }
        }

        /// <summary>
        /// Gets the sows to wean information.
        /// </summary>
        /// <value>The sows to wean information.</value>
        [DependOn("SowsNumberToWean")]
        [DependOn("BatchIdToWean")]
        public string SowsToWeanInformation
        {
            get
            {
                string result = null;
                if (SowsNumberToWean.HasValue)
                {
                    if (SowsNumberToWean.Value > 1)
                        result = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitWeekWorkControl.InfoSowsToWeanN", SowsNumberToWean.Value);
                    else
                        result = ApplicationResources.Instance.GetString("//Core.Common.Cockpits.CockpitWeekWorkControl.InfoSowsToWean1", SowsNumberToWean.Value);

                    // not summary view for all batches, if BatchesManagement, add batch id
                    if (BatchIdToWean.HasValue)
                    {
                        NavigationContext navigationContext = ((IObjectProvider)Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                        if (UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(navigationContext.ProductionUnitId.Value).BatchesManagementMode != default(BatchesManagementMode))
                        {
                            BusinessResult<Batch> businessResult = ((IObjectProvider)Module).InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, navigationContext.ProductionUnitId.Value, BatchIdToWean.Value);
                            if (((BusinessResult)businessResult).IsSuccess && businessResult.Value != null)
                            {
                                result = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", new object[2]
                                        {
                                            result,
                                            businessResult.Value.Name
                                        });
                            }
                        }
                    }
                }

                return result;
            }
        }
    }
}
