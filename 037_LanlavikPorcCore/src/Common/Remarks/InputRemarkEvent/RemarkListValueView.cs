/*
 * Wraps a RemarkListValue entity as a view whose Id, Value, Sort, Visible and IsUsedAsInput
 * properties read and write through shared static descriptors. The static constructor attaches
 * three handlers: defaults for new entities, whole-entity validation, and a check while Value
 * changes. The two mandatory-name handlers raise the same business error kind and text key.
 */
using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Remarks.InputRemarkEvent
{
    public class RemarkListValueView : EntityViewBase<RemarkListValue>
    {
        /// <summary>
        /// C# runs the static field initializers below before this body, so the descriptors already
        /// exist when the handlers are attached.
        /// </summary>
        static RemarkListValueView()
        {
            // Handlers are attached to static property descriptors, so they are added to the shared
            // events once, here; they work on the view that raises the event.
            RemarkListValueViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<RemarkListValue, RemarkListValueView>>(RemarkListValueViewInstance_SetDefaultValues);
            RemarkListValueViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<RemarkListValue, RemarkListValueView>>(RemarkListValueViewInstance_Validating);
            ValueProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<RemarkListValue, RemarkListValueView, string>>(ValueProperty_Changing);
        }

        public RemarkListValueView() : base()
        {
            // MaxLength lives on the static ValueProperty, so every construction writes the same
            // limit of 50 to the descriptor all views share.
            ValueProperty.MaxLength = 50;
        }
        /// <summary>
        /// Null and empty Value both fail. The lambda identifies the Value property as the one the
        /// error belongs to.
        /// </summary>
        private static void RemarkListValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<RemarkListValue, RemarkListValueView> e)
        {
            if (string.IsNullOrEmpty(e.EntityView.Value))
            {                
                e.EntityView.CheckBusinessError(() => e.EntityView.Value, BusinessErrorKindsCore.RemarkListValueNameMandatory, "Core.Common.Remarks.RemarkControl.RemarkListValueNameMandatory");
            }
        }

        /// <summary>
        /// This tests the proposed value rather than the stored one, so clearing the text is
        /// reported as it happens, before whole-entity validation runs.
        /// </summary>
        static void ValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarkListValue, RemarkListValueView, string> e)
        {
            if (string.IsNullOrEmpty(e.ProposedValue))
            {                
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.RemarkListValueNameMandatory, "Core.Common.Remarks.RemarkControl.RemarkListValueNameMandatory");
            }
        }

        /// <summary>
        /// Only Visible receives a default here, so new entries start visible and their other
        /// nullable fields keep their type defaults.
        /// </summary>
        static void RemarkListValueViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RemarkListValue, RemarkListValueView> e)
        {
            e.NewEntity.Visible = true;
        }

        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        public string Value
        {
            get { return GetValue<string>(ValueProperty); }
            set { SetValue<string>(ValueProperty, value); }
        }

        public int? Sort
        {
            get { return GetValue<int?>(SortProperty); }
            set { SetValue<int?>(SortProperty, value); }
        }

        public bool? Visible
        {
            get { return GetValue<bool?>(VisibleProperty); }
            set { SetValue<bool?>(VisibleProperty, value); }
        }

        public bool? IsUsedAsInput
        {
            get { return GetValue<bool?>(IsUsedAsInputProperty); }
            set { SetValue<bool?>(IsUsedAsInputProperty, value); }
        }

        /// <summary>
        /// This descriptor stands for the whole entity rather than a single field, and carries the
        /// SetDefaultValues and Validating events used above.
        /// </summary>
        public static readonly EntityInstanceProperty<RemarkListValue, RemarkListValueView> RemarkListValueViewInstance = new EntityInstanceProperty<RemarkListValue, RemarkListValueView>();

        public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, Guid> IdProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, Guid>("Id");

        public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, string> ValueProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, string>("Value");

        public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, int?> SortProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, int?>("Sort");

        public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, bool?> VisibleProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, bool?>("Visible");

        public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, bool?> IsUsedAsInputProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, bool?>("IsUsedAsInput");
    }
}
