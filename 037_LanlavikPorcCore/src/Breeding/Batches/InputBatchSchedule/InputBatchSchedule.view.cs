using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule
{
    #region BatchSchedulePeriodFilterView :
    /// <summary>
    /// Description of BatchSchedulePeriodFilterView
    /// </summary>
    public class BatchSchedulePeriodFilterView : EntityViewBase<BatchSchedulePeriodFilter>
    {
        /// <summary>
        /// Date debut min de la période
        /// </summary>
        public DateTime BatchScheduleDateMin
        {
            // This is a plain auto-property, unlike the dates declared further down. Its value
            // stays on this view and never passes through GetValue or SetValue, so it is not part
            // of the entity values that the validation reads.
            get;
            set;
        }

        /// <summary>
        /// Date fin max de la période
        /// </summary>
        public DateTime BatchScheduleDateMax
        {
            // Like BatchScheduleDateMin, this is a plain auto-property kept outside the entity
            // value store. Changing it does not go through SetValue.
            get;
            set;
        }

        /// <summary>
        /// Constructeur :
        /// </summary>
        public BatchSchedulePeriodFilterView()
        {
            // Validating belongs to a static property that every view shares. It is subscribed once
            // for the type in the static constructor, which routes each event to the view it carries.
        }

        static BatchSchedulePeriodFilterView()
        {
            BatchSchedulePeriodFilterViewInstance.Validating += OnBatchSchedulePeriodFilterViewInstanceValidating;
        }

        private static void OnBatchSchedulePeriodFilterViewInstanceValidating(object sender, EntityInstancePropertyValidatingEventArgs<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView> e)
        {
            e.EntityView.BatchSchedulePeriodFilterViewInstance_Validating(sender, e);
        }

        #region Déclarations des propriétés :

        /// <summary>
        /// Description de la propriété BatchSchedulePeriodFilterViewInstance
        /// Type      : EntityInstanceProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView>
        /// Attributes: None (Not a Column, Not essential)
        /// </summary>
        public static readonly EntityInstanceProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView> BatchSchedulePeriodFilterViewInstance = new EntityInstanceProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView>();

        /// <summary>
        /// Description de la propriété BatchesManagementMode
        /// Type      : EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, BatchesManagementMode> (Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode)
        /// Attributes: None (Not a Column, Not essential)
        /// </summary>
        public static readonly EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, BatchesManagementMode> BatchesManagementModeProperty = new EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, BatchesManagementMode>("BatchesManagementMode");

        /// <summary>
        /// Description de la propriété DateFrom
        /// Type      : EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?> (Nullable`1)
        /// Attributes: None (Not a Column, Not essential)
        /// </summary>
        public static readonly EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?> DateFromProperty = new EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?>("DateFrom");

        /// <summary>
        /// Description de la propriété DateTo
        /// Type      : EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?> (Nullable`1)
        /// Attributes: None (Not a Column, Not essential)
        /// </summary>
        public static readonly EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?> DateToProperty = new EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?>("DateTo");

        /// <summary>
        /// Description de la propriété DateFromMin
        /// Type      : EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?> (Nullable`1)
        /// Attributes: None (Not a Column, Not essential)
        /// </summary>
        public static readonly EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?> DateFromMinProperty = new EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?>("DateFromMin");

        /// <summary>
        /// Description de la propriété DateToMax
        /// Type      : EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?> (Nullable`1)
        /// Attributes: None (Not a Column, Not essential)
        /// </summary>
        public static readonly EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?> DateToMaxProperty = new EntityValueProperty<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView, DateTime?>("DateToMax");

        /// <summary>
        /// Obtient ou définit BatchesManagementMode
        /// </summary>
        public BatchesManagementMode BatchesManagementMode
        {
            // Reads and writes go through the descriptor registered above rather than a backing
            // field. That keeps the mode in the same value store as the dates.
            get
            {
                return GetValue<BatchesManagementMode>(BatchesManagementModeProperty);
            }
            set
            {
                SetValue<BatchesManagementMode>(BatchesManagementModeProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit DateFrom
        /// </summary>
        public DateTime? DateFrom
        {
            // The value is nullable, so the start date can be left unset. Anything reading it must
            // handle null.
            get
            {
                return GetValue<DateTime?>(DateFromProperty);
            }
            set
            {
                SetValue<DateTime?>(DateFromProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit DateTo
        /// </summary>
        public DateTime? DateTo
        {
            // The value is nullable, so the end date can be left unset. Anything reading it must
            // handle null.
            get
            {
                return GetValue<DateTime?>(DateToProperty);
            }
            set
            {
                SetValue<DateTime?>(DateToProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit DateFromMin
        /// </summary>
        public DateTime? DateFromMin
        {
            // This is the lower limit for DateFrom. It is stored like the chosen dates and is also
            // nullable.
            get
            {
                return GetValue<DateTime?>(DateFromMinProperty);
            }
            set
            {
                SetValue<DateTime?>(DateFromMinProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit DateToMax
        /// </summary>
        public DateTime? DateToMax
        {
            // This is the upper limit for DateTo. It is nullable and kept in the same value store.
            get
            {
                return GetValue<DateTime?>(DateToMaxProperty);
            }
            set
            {
                SetValue<DateTime?>(DateToMaxProperty, value);
            }
        }

        #endregion Déclarations des propriétés

        /// <summary>
        /// Runs whenever the shared instance property raises Validating. All period checks are made
        /// here rather than in the property setters.
        /// </summary>
        private void BatchSchedulePeriodFilterViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView> e)
        {
            // The rule is given the entity currently being updated. Its result is applied to the
            // view carried by the event, which is this view.
            e.EntityView.CheckBusinessResult(BatchRule.CheckBatchSchedulePeriodFilter(this.UpdatingEntity));
        }
    }
    #endregion BatchSchedulePeriodFilterView
}
