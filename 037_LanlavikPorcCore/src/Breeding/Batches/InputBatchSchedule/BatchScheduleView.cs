using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Controls;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule
{
	#region Description
	/// <summary>
	/// Provides the <see cref="Lanlavik.Windows.Data.EntityViewBase{T}"/> implementation for the <see cref="BatchSchedule"/> entity.
	/// </summary>
	public class BatchScheduleView : EntityViewBase<BatchSchedule>
	{
		/// <summary>
		/// Provides the description of <see cref="BatchScheduleViewInstance"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityInstanceProperty<BatchSchedule, BatchScheduleView> BatchScheduleViewInstance = new EntityInstanceProperty<BatchSchedule, BatchScheduleView>();
		/// <summary>
		/// Provides the description of <see cref="BatchFarrowing"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, BatchFarrowing> BatchFarrowingProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, BatchFarrowing>("BatchFarrowing"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="GroupNumber"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>> GroupNumberProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>("GroupNumber"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="RegularInterval"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>> RegularIntervalProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>("RegularInterval"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="IrregularInterval"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>> IrregularIntervalProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>("IrregularInterval"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="IrregularGroupNo"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>> IrregularGroupNoProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>("IrregularGroupNo"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="IrregularGroupNo1"/>.
		/// </summary>
		public static readonly ViewValueProperty<BatchScheduleView, System.Nullable<System.Byte>> IrregularGroupNo1Property = new ViewValueProperty<BatchScheduleView, System.Nullable<System.Byte>>("IrregularGroupNo1"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="BatchFormat1"/>.
		/// </summary>
		public static readonly ViewValueProperty<BatchScheduleView, BatchFormatField> BatchFormat1Property = new ViewValueProperty<BatchScheduleView, BatchFormatField>("BatchFormat1", ViewPropertyOptions.AlwaysUpdates); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="BatchFormat2"/>.
		/// </summary>
		public static readonly ViewValueProperty<BatchScheduleView, BatchFormatSeparator> BatchFormat2Property = new ViewValueProperty<BatchScheduleView, BatchFormatSeparator>("BatchFormat2", ViewPropertyOptions.AlwaysUpdates); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="BatchFormat3"/>.
		/// </summary>
		public static readonly ViewValueProperty<BatchScheduleView, BatchFormatField> BatchFormat3Property = new ViewValueProperty<BatchScheduleView, BatchFormatField>("BatchFormat3", ViewPropertyOptions.AlwaysUpdates); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="BatchFormat4"/>.
		/// </summary>
		public static readonly ViewValueProperty<BatchScheduleView, BatchFormatSeparator> BatchFormat4Property = new ViewValueProperty<BatchScheduleView, BatchFormatSeparator>("BatchFormat4", ViewPropertyOptions.AlwaysUpdates); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="BatchFormat5"/>.
		/// </summary>
		public static readonly ViewValueProperty<BatchScheduleView, BatchFormatField> BatchFormat5Property = new ViewValueProperty<BatchScheduleView, BatchFormatField>("BatchFormat5", ViewPropertyOptions.AlwaysUpdates); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="BatchFormat"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.String> BatchFormatProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.String>("BatchFormat"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="Increment"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, BatchScheduleIncrement> IncrementProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, BatchScheduleIncrement>("Increment"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="DayOfWeek"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.DayOfWeek>> DayOfWeekProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.DayOfWeek>>("DayOfWeek"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="DayNumber"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>> DayNumberProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>("DayNumber"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="WeaningAgeRegular"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>> WeaningAgeRegularProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>("WeaningAgeRegular"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="Batches"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityListProperty<BatchSchedule, BatchScheduleView, Batch, BatchView> BatchesProperty = new EntityListProperty<BatchSchedule, BatchScheduleView, Batch, BatchView>("Batches") ; // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="BatchesManagementMode"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode> BatchesManagementModeProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode>("BatchesManagementMode"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="CoveringFarrowingAverageValue"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Int32>> CoveringFarrowingAverageValueProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Int32>>("CoveringFarrowingAverageValue"); // ASSIGN NULL TO USE DEFAULT NAME.
		/// <summary>
		/// Provides the description of <see cref="AverageAgeInTheWeaning"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public static readonly EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Int32>> AverageAgeInTheWeaningProperty = new EntityValueProperty<BatchSchedule, BatchScheduleView, System.Nullable<System.Int32>>("AverageAgeInTheWeaning"); // ASSIGN NULL TO USE DEFAULT NAME.

		static BatchScheduleView()
		{
			var propertyInstance = GroupNumberProperty as Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>;
			// Two digits at most, so these fields take values from 0 to 99.
			propertyInstance.MaxLength = 2;
			propertyInstance.FilterChar = "0123456789";
			propertyInstance.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Include;

			var propertyInstance2 = RegularIntervalProperty as Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>;
			propertyInstance2.MaxLength = 2;
			propertyInstance2.FilterChar = "0123456789";
			propertyInstance2.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Include;

			var propertyInstance3 = IrregularIntervalProperty as Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>;
			propertyInstance3.MaxLength = 2;
			propertyInstance3.FilterChar = "0123456789";
			propertyInstance3.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Include;

			var propertyInstance4 = IrregularGroupNoProperty as Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>;
			propertyInstance4.FilterChar = "0123456789";
			propertyInstance4.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Include;
			// Formats the group number with two digits, e.g. 3 is shown as "03".
			propertyInstance4.FormatText = "00";
			propertyInstance4.InputFormatText = "00";
			propertyInstance4.FixedInteger = true;

			var propertyInstance5 = IrregularGroupNo1Property as Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>;
			propertyInstance5.FilterChar = "0123456789";
			propertyInstance5.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Include;
			propertyInstance5.FormatText = "00";
			propertyInstance5.InputFormatText = "00";
			propertyInstance5.FixedInteger = true;

			var propertyInstance6 = DayNumberProperty as Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>;
			propertyInstance6.MaxLength = 2;
			propertyInstance6.FilterChar = "0123456789";
			propertyInstance6.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Include;

			var propertyInstance7 = WeaningAgeRegularProperty as Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>>;
			propertyInstance7.MaxLength = 2;
			propertyInstance7.FilterChar = "0123456789";
			propertyInstance7.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Include;
		}
		/// <summary>
		/// Initializes the new instance of the <see cref="BatchScheduleView"/> type associating it to its <see cref="Lanlavik.Data.ModuleBase"/>.
		/// </summary>
		public BatchScheduleView()
		{
			BatchScheduleViewInstance.Initialized += this.BatchScheduleViewInstance_Initialized;
			BatchScheduleViewInstance.Validating += this.BatchScheduleViewInstance_Validating;
			LookupBatchFormatFieldModule.LookupEvents[BatchFormat1Property].Initialize += this.BatchFormatField1Lookup_Initialize;
			LookupBatchFormatFieldModule.LookupEvents[BatchFormat3Property].Initialize += this.BatchFormatField3Lookup_Initialize;
			LookupBatchFormatFieldModule.LookupEvents[BatchFormat5Property].Initialize += this.BatchFormatField5Lookup_Initialize;
			BatchFarrowingProperty.Changed += this.BatchFarrowingProperty_Changed;
			IrregularGroupNoProperty.Changing += this.IrregularGroupNo_Changing;
			IrregularGroupNoProperty.Changed += this.IrregularGroupNoProperty_Changed;
			IrregularGroupNo1Property.Changing += this.IrregularGroupNo_Changing;
			IrregularGroupNo1Property.Changed += this.IrregularGroupNo1Property_Changed;
			BatchFormat1Property.Changed += this.BatchFormatFieldProperty_Changed;
			BatchFormat2Property.Changed += this.BatchFormatSeparatorProperty_Changed;
			BatchFormat3Property.Changed += this.BatchFormatFieldProperty_Changed;
			BatchFormat4Property.Changed += this.BatchFormatSeparatorProperty_Changed;
			BatchFormat5Property.Changed += this.BatchFormatFieldProperty_Changed;
			DayNumberProperty.Changing += this.DayNumberProperty_Changing;
			WeaningAgeRegularProperty.Changing += this.WeaningAgeRegularProperty_Changing;
			(BatchView.CoveringDateProperty as UpdatablePropertyDescriptor<Batch, BatchView, System.DateTime>).Changing += this.CoveringDateProperty_Changing;
			(BatchView.CoveringDateProperty as UpdatablePropertyDescriptor<Batch, BatchView, System.DateTime>).Changed += this.CoveringDateProperty_Changed;
			(BatchView.FarrowingDateProperty as UpdatablePropertyDescriptor<Batch, BatchView, System.DateTime>).Changing += this.FarrowingDateProperty_Changing;
			(BatchView.FarrowingDateProperty as UpdatablePropertyDescriptor<Batch, BatchView, System.DateTime>).Changed += this.FarrowingDateProperty_Changed;
			(BatchView.WeaningDateProperty as UpdatablePropertyDescriptor<Batch, BatchView, System.DateTime?>).Changing += this.WeaningDateProperty_Changing;
			(BatchView.WeaningDateProperty as UpdatablePropertyDescriptor<Batch, BatchView, System.DateTime?>).Changed += this.WeaningDateProperty_Changed;
		}

		/// <summary>
		/// Tells if the <see cref="BatchSchedule" /> entity is editable.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// The schedule is read-only until a batch management mode is chosen in the
				// preferences.
				return this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Unknown;
			}
		}

		/// <summary>
		/// Gets the current navigation context.
		/// </summary>
		public NavigationContext CurrentNavigationContext
		{
			get
			{
				return ((Lanlavik.ComponentModel.IObjectProvider)this.Module).InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
			}
		}

		/// <summary>
		/// Gets the <see cref="PreferenceAverageValue"/> instance.
		/// </summary>
		public Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue PreferenceAverageValue
		{
			get
			{
				// ProductionUnitId.Value throws when the navigation context has no production
				// unit.
				return Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

		/// <summary>
		/// Gets the <see cref="PreferenceBatchesManagement"/> instance.
		/// </summary>
		public Lanlavik.Porc.Core.Breeding.Preferences.PreferenceBatchesManagement PreferenceBatchesManagement
		{
			get
			{
				return Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="BatchFarrowing"/> is an irregular one.
		/// </summary>
		[
			DependOnAttribute("BatchFarrowing")
		]
		public bool IsIrregularBatchFarrowing
		{
			get
			{
				if (this.BatchFarrowing != BatchFarrowing.None)
				{
					// A None rhythm is never irregular. For other values the rule's result must
					// not be null, or Value throws.
					return !BatchRule.IsRegularBatchFarrowing(this.BatchFarrowing).Value;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="BatchFarrowing"/> is the other one.
		/// </summary>
		[
			DependOnAttribute("BatchFarrowing")
		]
		public bool IsOtherBatchFarrowing
		{
			get
			{
				return this.BatchFarrowing == BatchFarrowing.Other;
			}
		}

		/// <summary>
		/// Accesses <see cref="IrregularGroupNo1"/>.
		/// </summary>
		public System.Nullable<System.Byte> IrregularGroupNo1
		{
			get
			{
				return this.GetValue<System.Nullable<System.Byte>>(IrregularGroupNo1Property);
			}
			set
			{
				this.SetValue(IrregularGroupNo1Property, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="BatchFormat1"/>.
		/// </summary>
		public BatchFormatField BatchFormat1
		{
			get
			{
				return this.GetValue<BatchFormatField>(BatchFormat1Property);
			}
			set
			{
				this.SetValue(BatchFormat1Property, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="BatchFormat2"/>.
		/// </summary>
		public BatchFormatSeparator BatchFormat2
		{
			get
			{
				return this.GetValue<BatchFormatSeparator>(BatchFormat2Property);
			}
			set
			{
				this.SetValue(BatchFormat2Property, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="BatchFormat3"/>.
		/// </summary>
		public BatchFormatField BatchFormat3
		{
			get
			{
				return this.GetValue<BatchFormatField>(BatchFormat3Property);
			}
			set
			{
				this.SetValue(BatchFormat3Property, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="BatchFormat4"/>.
		/// </summary>
		public BatchFormatSeparator BatchFormat4
		{
			get
			{
				return this.GetValue<BatchFormatSeparator>(BatchFormat4Property);
			}
			set
			{
				this.SetValue(BatchFormat4Property, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="BatchFormat5"/>.
		/// </summary>
		public BatchFormatField BatchFormat5
		{
			get
			{
				return this.GetValue<BatchFormatField>(BatchFormat5Property);
			}
			set
			{
				this.SetValue(BatchFormat5Property, value);
			}
		}

		/// <summary>
		/// Gets the tooltip text of <see cref="BatchFormat1"/>.
		/// </summary>
		[
			DependOnAttribute("BatchFormat1")
		]
		public string BatchFormat1ToolTip
		{
			get
			{
				return Lanlavik.Data.EnumHelper.GetResourceString(this.BatchFormat1);
			}
		}

		/// <summary>
		/// Gets the tooltip text of <see cref="BatchFormat3"/>.
		/// </summary>
		[
			DependOnAttribute("BatchFormat3")
		]
		public string BatchFormat3ToolTip
		{
			get
			{
				return Lanlavik.Data.EnumHelper.GetResourceString(this.BatchFormat3);
			}
		}

		/// <summary>
		/// Gets the tooltip text of <see cref="BatchFormat5"/>.
		/// </summary>
		[
			DependOnAttribute("BatchFormat5")
		]
		public string BatchFormat5ToolTip
		{
			get
			{
				return Lanlavik.Data.EnumHelper.GetResourceString(this.BatchFormat5);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the BatchFormat1 property is accessible or not.
		/// </summary>
		[
			DependOnAttribute("Batches.Count")
		]
		public bool BatchFormat1Access
		{
			get
			{
				// The naming format can be edited only while the schedule has no batches.
				return this.Batches.Count == 0;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the BatchFormat2 property is accessible or not.
		/// </summary>
		[
			DependOnAttribute("BatchFormat1"),
			DependOnAttribute("BatchFormat1Access")
		]
		public bool BatchFormat2Access
		{
			get
			{
				// Each part is open only when the part before it is open and set. Other in the
				// first part ends the format.
				return BatchFormat1Access && BatchFormat1 != BatchFormatField.None && BatchFormat1 != BatchFormatField.Other;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the BatchFormat3 property is accessible or not.
		/// </summary>
		[
			DependOnAttribute("BatchFormat2"),
			DependOnAttribute("BatchFormat2Access")
		]
		public bool BatchFormat3Access
		{
			get
			{
				return BatchFormat2Access && BatchFormat2 != BatchFormatSeparator.None;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the BatchFormat4 property is accessible or not.
		/// </summary>
		[
			DependOnAttribute("BatchFormat3"),
			DependOnAttribute("BatchFormat3Access")
		]
		public bool BatchFormat4Access
		{
			get
			{
				return BatchFormat3Access && BatchFormat3 != BatchFormatField.None;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the BatchFormat5 property is accessible or not.
		/// </summary>
		[
			DependOnAttribute("BatchFormat4"),
			DependOnAttribute("BatchFormat4Access")
		]
		public bool BatchFormat5Access
		{
			get
			{
				return BatchFormat4Access && BatchFormat4 != BatchFormatSeparator.None;
			}
		}

		/// <summary>
		/// Gets the exemple of a batch by BatchFormat.
		/// </summary>
		[
			DependOnAttribute("BatchFormat")
		]
		public string ExempleBatch
		{
			get
			{
				// Refreshing the five parts from BatchFormat here keeps them in step when
				// BatchFormat is set from outside this view.
				ComputeBatchFormatViewValue(this.BatchFormat); // It is useful to refresh BatchFormatX values
				return BatchRule.GetExempleBatchFormatField(this.BatchFormat1) + BatchRule.GetExempleBatchFormatSeparator(this.BatchFormat2) + BatchRule.GetExempleBatchFormatField(this.BatchFormat3) + BatchRule.GetExempleBatchFormatSeparator(this.BatchFormat4) + BatchRule.GetExempleBatchFormatField(this.BatchFormat5);
			}
		}

		/// <summary>
		/// Accesses <see cref="BatchFarrowing"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public BatchFarrowing BatchFarrowing
		{
			get
			{
				return this.GetValue(BatchFarrowingProperty);
			}
			set
			{
				this.SetValue(BatchFarrowingProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="GroupNumber"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.Nullable<System.Byte> GroupNumber
		{
			get
			{
				return this.GetValue(GroupNumberProperty);
			}
			set
			{
				this.SetValue(GroupNumberProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="RegularInterval"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.Nullable<System.Byte> RegularInterval
		{
			get
			{
				return this.GetValue(RegularIntervalProperty);
			}
			set
			{
				this.SetValue(RegularIntervalProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="IrregularInterval"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.Nullable<System.Byte> IrregularInterval
		{
			get
			{
				return this.GetValue(IrregularIntervalProperty);
			}
			set
			{
				this.SetValue(IrregularIntervalProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="IrregularGroupNo"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.Nullable<System.Byte> IrregularGroupNo
		{
			get
			{
				return this.GetValue(IrregularGroupNoProperty);
			}
			set
			{
				this.SetValue(IrregularGroupNoProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="BatchFormat"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.String BatchFormat
		{
			get
			{
				return this.GetValue(BatchFormatProperty);
			}
			set
			{
				this.SetValue(BatchFormatProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="Increment"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public BatchScheduleIncrement Increment
		{
			get
			{
				return this.GetValue(IncrementProperty);
			}
			set
			{
				this.SetValue(IncrementProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="DayOfWeek"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.Nullable<System.DayOfWeek> DayOfWeek
		{
			get
			{
				return this.GetValue(DayOfWeekProperty);
			}
			set
			{
				this.SetValue(DayOfWeekProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="DayNumber"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.Nullable<System.Byte> DayNumber
		{
			get
			{
				return this.GetValue(DayNumberProperty);
			}
			set
			{
				this.SetValue(DayNumberProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="WeaningAgeRegular"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.Nullable<System.Byte> WeaningAgeRegular
		{
			get
			{
				return this.GetValue(WeaningAgeRegularProperty);
			}
			set
			{
				this.SetValue(WeaningAgeRegularProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="Batches"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public Lanlavik.Windows.Data.ListView<BatchView> Batches
		{
			get
			{
				return this.GetValue(BatchesProperty);
			}
		}

		/// <summary>
		/// Accesses <see cref="BatchesManagementMode"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode BatchesManagementMode
		{
			get
			{
				return this.GetValue(BatchesManagementModeProperty);
			}
			set
			{
				this.SetValue(BatchesManagementModeProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="CoveringFarrowingAverageValue"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.Nullable<System.Int32> CoveringFarrowingAverageValue
		{
			get
			{
				return this.GetValue(CoveringFarrowingAverageValueProperty);
			}
			set
			{
				this.SetValue(CoveringFarrowingAverageValueProperty, value);
			}
		}

		/// <summary>
		/// Accesses <see cref="AverageAgeInTheWeaning"/>.
		/// </summary>
		[
			System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")
		]
		public System.Nullable<System.Int32> AverageAgeInTheWeaning
		{
			get
			{
				return this.GetValue(AverageAgeInTheWeaningProperty);
			}
			set
			{
				this.SetValue(AverageAgeInTheWeaningProperty, value);
			}
		}
		#endregion Description

		#region Methods
		#region Client Update
		/// <summary>
		/// Validates the <see cref="BatchScheduleView"/>.
		/// </summary>
		private void BatchScheduleViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<BatchSchedule, BatchScheduleView> e)
		{
			Lanlavik.Data.BusinessResult businessResult = BatchRule.CheckBatchSchedule(e.EntityView.UpdatingEntity);

			// The mandatory-format error is moved onto BatchFormat1, so it appears on the first
			// format field instead of the entity string.
			if (businessResult.HasViolations(Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchFormatMandatory))
			{
				businessResult.Clear(Lanlavik.Porc.Core.BusinessErrorKindsCore.BatchFormatMandatory);
				businessResult.AddError(() => e.EntityView.BatchFormat1, BusinessErrorKindsCore.BatchFormatMandatory, "\\Core.Breeding.Batches.InputBatchScheduleForm.BatchFormatMandatory");
			}
			e.EntityView.CheckBusinessResult(businessResult);
		}

		/// <summary>
		/// Validates the WeaningAgeRegular on property change.
		/// </summary>
		private void WeaningAgeRegularProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>> e)
		{
			// The regular weaning age may not exceed the average weaning age preference. A null
			// average counts as 0, so any entered age is then rejected.
			if (e.ProposedValue != null && (int)e.ProposedValue > PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault())
			{
				base.CheckBusinessError(BusinessErrorKindsCore.WeaningAgeRegularChanging, "Core.Breeding.Batches.InputBatchScheduleForm.WeaningAgeRegularChanging", PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault());
			}
		}

		/// <summary>
		/// Checks the covering date when changing.
		/// </summary>
		private void CoveringDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Batch, BatchView, DateTime> e)
		{
			// Skipped while the dates are recomputed in bulk, because the neighbour checks would
			// run against batches that are only half moved.
			if (! e.EntityView.StatesManager.IsActive(e.EntityView.BatchDateChangeState))
			{
				DateTime? previousDate = null, nextDate = null;
				for (int i = 0 ; i < this.Batches.Count ; i++)
				{
					// The changed batch is found by its current date. If two batches share that
					// date, the first one found is used.
					if (DateHelper.IsEqualTo(this.Batches[i].CoveringDate, e.CurrentValue, DateComparisonType.Date))
					{
						if (i > 0)
						{
							previousDate = this.Batches[i - 1].CoveringDate;
						}
						if (i < this.Batches.Count - 1)
						{
							nextDate = this.Batches[i + 1].CoveringDate;
						}
						break;
					}
				}
				// A covering date must stay strictly between the previous and next batch; an equal
				// date is rejected too.
				if (previousDate != null && DateHelper.IsGreaterThanOrEqualTo(previousDate, e.ProposedValue, DateComparisonType.Date))
				{
					e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchCoveringDateMin, "\\Core.Breeding.Batches.InputBatchScheduleForm.BatchEventDateMin");
				}
				if (nextDate != null && DateHelper.IsLessThanOrEqualTo(nextDate, e.ProposedValue, DateComparisonType.Date))
				{
					e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchCoveringDateMax, "\\Core.Breeding.Batches.InputBatchScheduleForm.BatchEventDateMax");
				}

				// Check if we can change the RegularInterval => all the batch must have the event between the tolerance.
				if (e.EntityView.CoveredSow + e.EntityView.WeanedSow > 0)
				{
					BusinessResult<bool> result = ServiceProviderHelper<IBatchService>.Instance.CheckEventDateChanged(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), this.RegularInterval, this.IrregularInterval, e.EntityView.Id, e.ProposedValue);
					if (result.IsSuccess)
					{
						// Only a successful result can cancel the value; a failed result is passed
						// on through CheckBusinessResult.
						e.CancelValue = ! result.Value;
					}
					base.CheckBusinessResult(result);
				}
			}
		}

		/// <summary>
		/// Recomputes the interval between the changed <see cref="BatchView"/> and the previous one in <see cref="Batches"/>.
		/// </summary>
		private void CoveringDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Batch, BatchView, DateTime> e)
		{
			// Fix the interval with the previous batch
			for (int i = 1 ; i < this.Batches.Count ; i++)
			{
				if (DateHelper.IsEqualTo(this.Batches[i].CoveringDate, e.CurrentValue, DateComparisonType.Date))
				{
					// The interval is whole weeks rounded down. Example: 20 days gives 20 / 7.0 =
					// 2.86, so 2.
					this.Batches[i].Interval = (int)Math.Round(Math.RoundKind.Down, (this.Batches[i].CoveringDate - this.Batches[i - 1].CoveringDate).Days / 7.0, 0);
					break;
				}
			}
		}

		/// <summary>
		/// Checks the farrowing date when changing.
		/// </summary>
		private void FarrowingDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Batch, BatchView, DateTime> e)
		{
			if (! e.EntityView.StatesManager.IsActive(e.EntityView.BatchDateChangeState))
			{
				// default(DateTime) means "no neighbour", so a neighbour that really has that date
				// is not checked.
				DateTime previousDate = default(DateTime), nextDate = default(DateTime);
				for (int i = 0 ; i < this.Batches.Count ; i++)
				{
					if (DateHelper.IsEqualTo(this.Batches[i].FarrowingDate, e.CurrentValue, DateComparisonType.Date))
					{
						if (i > 0)
						{
							previousDate = this.Batches[i - 1].FarrowingDate;
						}
						if (i < this.Batches.Count - 1)
						{
							nextDate = this.Batches[i + 1].FarrowingDate;
						}
						break;
					}
				}
				if (previousDate != default(DateTime) && DateHelper.IsGreaterThanOrEqualTo(previousDate, e.ProposedValue, DateComparisonType.Date))
				{
					e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchFarrowingDateMin, "\\Core.Breeding.Batches.InputBatchScheduleForm.BatchEventDateMin");
				}
				if (nextDate != default(DateTime) && DateHelper.IsLessThanOrEqualTo(nextDate, e.ProposedValue, DateComparisonType.Date))
				{
					e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchFarrowingDateMax, "\\Core.Breeding.Batches.InputBatchScheduleForm.BatchEventDateMax");
				}

				// Check if we can change the RegularInterval => all the batch must have the event between the tolerance.
				if (e.EntityView.CoveredSow + e.EntityView.WeanedSow > 0)
				{
					BusinessResult<bool> result = ServiceProviderHelper<IBatchService>.Instance.CheckEventDateChanged(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), this.RegularInterval, this.IrregularInterval, e.EntityView.Id, e.ProposedValue);
					if (result.IsSuccess)
					{
						e.CancelValue = ! result.Value;
					}
					base.CheckBusinessResult(result);
				}
			}
		}

		/// <summary>
		/// Recomputes the interval between the changed <see cref="BatchView"/> and the previous one in <see cref="Batches"/>.
		/// </summary>
		private void FarrowingDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Batch, BatchView, DateTime> e)
		{
			// Fix the interval with the previous batch
			for (int i = 1 ; i < this.Batches.Count ; i++)
			{
				if (DateHelper.IsEqualTo(this.Batches[i].FarrowingDate, e.CurrentValue, DateComparisonType.Date))
				{
					this.Batches[i].Interval = (int)Math.Round(Math.RoundKind.Down, (this.Batches[i].FarrowingDate - this.Batches[i - 1].FarrowingDate).Days / 7.0, 0);
					break;
				}
			}
		}

		/// <summary>
		/// Checks the weaning date when changing.
		/// </summary>
		private void WeaningDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Batch, BatchView, DateTime?> e)
		{
			if (! e.EntityView.StatesManager.IsActive(e.EntityView.BatchDateChangeState))
			{
				DateTime previousDate = default(DateTime), nextDate = default(DateTime);
				for (int i = 0 ; i < this.Batches.Count ; i++)
				{
					if (DateHelper.IsEqualTo(this.Batches[i].WeaningDate, e.CurrentValue, DateComparisonType.Date))
					{
						if (i > 0)
						{
							// A neighbour with no weaning date becomes default(DateTime) and is
							// skipped by the bound checks.
							previousDate = this.Batches[i - 1].WeaningDate.GetValueOrDefault();
						}
						if (i < this.Batches.Count - 1)
						{
							nextDate = this.Batches[i + 1].WeaningDate.GetValueOrDefault();
						}
						break;
					}
				}
				if (previousDate != default(DateTime) && DateHelper.IsGreaterThanOrEqualTo(previousDate, e.ProposedValue, DateComparisonType.Date))
				{
					e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchWeaningDateMin, "\\Core.Breeding.Batches.InputBatchScheduleForm.BatchEventDateMin");
				}
				if (nextDate != default(DateTime) && DateHelper.IsLessThanOrEqualTo(nextDate, e.ProposedValue, DateComparisonType.Date))
				{
					e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchWeaningDateMax, "\\Core.Breeding.Batches.InputBatchScheduleForm.BatchEventDateMax");
				}

				// Check if we can change the RegularInterval => all the batch must have the event between the tolerance.
				if (e.ProposedValue != null && e.EntityView.CoveredSow + e.EntityView.WeanedSow > 0)
				{
					// A cleared weaning date has no event date to check, so the service is not
					// called for it.
					BusinessResult<bool> result = ServiceProviderHelper<IBatchService>.Instance.CheckEventDateChanged(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), this.RegularInterval, this.IrregularInterval, e.EntityView.Id, e.ProposedValue.Value);
					if (result.IsSuccess)
					{
						e.CancelValue = ! result.Value;
					}
					base.CheckBusinessResult(result);
				}
			}
		}

		/// <summary>
		/// Recomputes the interval between the changed <see cref="BatchView"/> and the previous one in <see cref="Batches"/>.
		/// </summary>
		private void WeaningDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Batch, BatchView, DateTime?> e)
		{
			// Fix the interval with the previous batch
			for (int i = 1 ; i < this.Batches.Count ; i++)
			{
				if (DateHelper.IsEqualTo(this.Batches[i].WeaningDate, e.CurrentValue, DateComparisonType.Date))
				{
					// The interval is computed only when this batch and the previous one both have
					// a weaning date.
					if (this.Batches[i].WeaningDate != null && this.Batches[i - 1].WeaningDate != null)
					{
						this.Batches[i].Interval = (int)Math.Round(Math.RoundKind.Down, (this.Batches[i].WeaningDate.Value - this.Batches[i - 1].WeaningDate.Value).Days / 7.0, 0);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Filters the possible lookup values for BatchFormatField1.
		/// </summary>
		private void BatchFormatField1Lookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchFormatFieldParams> e)
		{
			// The lookup excludes fields already used in the other two field slots, so no field
			// appears twice.
			e.Params.AlreadyUsed.Clear();
			if (this.BatchFormat3 != BatchFormatField.None)
			{
				e.Params.AlreadyUsed.Add(this.BatchFormat3);
			}
			if (this.BatchFormat5 != BatchFormatField.None)
			{
				e.Params.AlreadyUsed.Add(this.BatchFormat5);
			}
		}

		/// <summary>
		/// Filters the possible lookup values for BatchFormatField3.
		/// </summary>
		private void BatchFormatField3Lookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchFormatFieldParams> e)
		{
			e.Params.AlreadyUsed.Clear();
			// Other may appear only in the first slot.
			e.Params.AlreadyUsed.Add(BatchFormatField.Other);
			if (this.BatchFormat1 != BatchFormatField.None)
			{
				e.Params.AlreadyUsed.Add(this.BatchFormat1);
			}
			if (this.BatchFormat5 != BatchFormatField.None)
			{
				e.Params.AlreadyUsed.Add(this.BatchFormat5);
			}
		}

		/// <summary>
		/// Filters the possible lookup values for BatchFormatField5.
		/// </summary>
		private void BatchFormatField5Lookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BatchFormatFieldParams> e)
		{
			e.Params.AlreadyUsed.Clear();
			e.Params.AlreadyUsed.Add(BatchFormatField.Other);
			if (this.BatchFormat1 != BatchFormatField.None)
			{
				e.Params.AlreadyUsed.Add(this.BatchFormat1);
			}
			if (this.BatchFormat3 != BatchFormatField.None)
			{
				e.Params.AlreadyUsed.Add(this.BatchFormat3);
			}
		}
		#endregion Client Update

		/// <summary>
		/// Sets the values of <see cref="BatchFormat1"/>, <see cref="BatchFormat2"/>, <see cref="BatchFormat3"/>, <see cref="BatchFormat4"/> and <see cref="BatchFormat5"/> regarding <see cref="BatchFormat"/>.
		/// </summary>
		private void ComputeBatchFormatViewValue(string batchFormat)
		{
			// BatchRule.GetBatchFormat must return at least five items in field, separator, field,
			// separator, field order; the casts throw otherwise.
			List<object> batchFormatValues = BatchRule.GetBatchFormat(batchFormat);
			this.BatchFormat1 = (BatchFormatField)batchFormatValues[0];
			this.BatchFormat2 = (BatchFormatSeparator)batchFormatValues[1];
			this.BatchFormat3 = (BatchFormatField)batchFormatValues[2];
			this.BatchFormat4 = (BatchFormatSeparator)batchFormatValues[3];
			this.BatchFormat5 = (BatchFormatField)batchFormatValues[4];
		}

		/// <summary>
		/// Updates the schedule values when <see cref="BatchFarrowing"/> changes.
		/// </summary>
		private void BatchFarrowingProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BatchSchedule, BatchScheduleView, BatchFarrowing> e)
		{
			// Group count and both intervals always follow the chosen rhythm, which overwrites any
			// values typed earlier.
			this.GroupNumber = BatchRule.GetNumberGroupOfBatchFarrowing(e.CurrentValue);
			this.RegularInterval = BatchRule.GetRegularIntervalOfBatchFarrowing(e.CurrentValue);
			this.IrregularInterval = BatchRule.GetIrregularIntervalOfBatchFarrowing(e.CurrentValue);

			// Stockage groupe irrégulier
			this.IrregularGroupNo = null;
			this.IrregularGroupNo1 = null;

			// Stockage age sevrage
			int? weaningAgeBatchFarrowing = BatchRule.GetWeaningAgeBatchFarrowing(e.CurrentValue);
			// Both averages are captured before the dialog opens, so the checks after it can tell
			// whether the user changed them.
			int previousCoveringFarrowingAverageValue = PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
			int previousAverageAgeInTheWeaning = PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
			// When the rhythm has a built-in weaning age that already matches the preference, the
			// dialog is skipped and no dates are recomputed.
			if (weaningAgeBatchFarrowing != null && previousAverageAgeInTheWeaning == weaningAgeBatchFarrowing)
			{
				return;
			}

			bool hasDefaultWeaningValue = weaningAgeBatchFarrowing != null;

			// The dialog can edit the preference averages; PreferenceAverageValue is read again
			// after it closes.
			InputBatchShedulePreferenceAverageValueFormProxy.Instance.ShowDialog(false, hasDefaultWeaningValue, DialogHostButton.Ok | DialogHostButton.Cancel);

			// Nothing below runs when the dialog left both averages as they were, whether it was
			// cancelled or confirmed unchanged.
			if (previousCoveringFarrowingAverageValue == PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault() && previousAverageAgeInTheWeaning == PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault())
			{
				return;
			}

			// Recalcul de l'âge de sevrage
			if (this.WeaningAgeRegular != null)
			{
				// An age above the new average weaning age can no longer be kept, so it is cleared
				// rather than shifted.
				if ((int)this.WeaningAgeRegular > PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault())
				{
					this.WeaningAgeRegular = null;
				}
				else
				{
					// Shifts the stored weaning age by the change in the covering-to-farrowing
					// average, so the weaning point stays put. Example: age 21, old average 115,
					// new 116 gives 21 + 115 - 116 = 20. The cast to byte wraps if the result goes
					// below 0 or above 255.
					this.WeaningAgeRegular = (byte)((int)this.WeaningAgeRegular + previousCoveringFarrowingAverageValue - PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
				}
			}
			// Calcul les dates des bandes
			if (!Batches.IsEmpty)
			{
				foreach (BatchView batch in Batches)
				{
					if (! batch.StatesManager.IsActive(batch.BatchDateChangeState))
					{
						// The batch date change state makes the covering, farrowing and weaning
						// date Changing handlers skip their neighbour and service checks while the
						// dates are recomputed here.
						batch.StatesManager.Include(batch.BatchDateChangeState);
					}

					// EventDate.Value throws if a batch has no event date.
					batch.BatchDateCompute(BatchRule.ConvertBatchesManagementMode(PreferenceBatchesManagement.BatchesManagementMode), batch.EventDate.Value);

					// The state is excluded again after each batch, so user edits are checked
					// again afterwards.
					batch.StatesManager.Exclude(batch.BatchDateChangeState);
				}
			}
		}

		/// <summary>
		/// Checks the IrregularGroupNo when changing.
		/// </summary>
		private void IrregularGroupNo_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>> e)
		{
			// A null value compares as false on both sides, so clearing the field is accepted. A
			// null GroupNumber makes the upper check false, so any value of 1 or more passes.
			if ((int?)e.ProposedValue < 1 ||
				(int?)e.ProposedValue > this.GroupNumber)
			{
				base.CheckBusinessError(BusinessErrorKindsCore.BatchScheduleIrregularGroupNoInvalid, "\\Core.Breeding.Batches.InputBatchScheduleForm.IrregularGroupNoInvalid", this.GroupNumber);
			}
		}

		/// <summary>
		/// Updates the view value <see cref="IrregularGroupNo1" />.
		/// </summary>
		private void IrregularGroupNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BatchSchedule, BatchScheduleView, byte?> e)
		{
			if (e.CurrentValue != null)
			{
				// IrregularGroupNo1 is the group that follows IrregularGroupNo and wraps round
				// after the last one. Example: with 5 groups, 3 gives 4 and 5 gives 1.
				this.IrregularGroupNo1 = this.IrregularGroupNo == this.GroupNumber
					? (byte)(1)
					: (byte)(this.IrregularGroupNo + 1);
			}
		}

		/// <summary>
		/// Updates the Entity value <see cref="IrregularGroupNo" />.
		/// </summary>
		private void IrregularGroupNo1Property_Changed(object sender, UpdatablePropertyChangedEventArgs<BatchSchedule, BatchScheduleView, byte?> e)
		{
			if (e.CurrentValue != null)
			{
				// This is the reverse of the mapping in IrregularGroupNoProperty_Changed. Example:
				// with 5 groups, 1 gives 5 and 4 gives 3. Each handler sets the other property,
				// and Changed fires again only while the value is not null.
				this.IrregularGroupNo = (byte)(this.IrregularGroupNo1 != 1
					? (byte)(this.IrregularGroupNo1 - 1)
					: this.GroupNumber);
			}
		}

		/// <summary>
		/// Updates the view values when <see cref="BatchFormat1"/> or <see cref="BatchFormat3"/> or <see cref="BatchFormat5"/> changes.
		/// Updates the entity value <see cref="BatchFormat"/>.
		/// </summary>
		private void BatchFormatFieldProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BatchSchedule, BatchScheduleView, BatchFormatField> e)
		{
			// Clearing a field, or choosing Other, resets every later part in order. Each line
			// reads the value set by the line before it, so the order matters.
			if (e.CurrentValue == BatchFormatField.None || e.CurrentValue == BatchFormatField.Other)
			{
				this.BatchFormat2 = this.BatchFormat1 == BatchFormatField.None || this.BatchFormat1 == BatchFormatField.Other ? BatchFormatSeparator.None : this.BatchFormat2;
				this.BatchFormat3 = this.BatchFormat2 == BatchFormatSeparator.None ? BatchFormatField.None : this.BatchFormat3;
				this.BatchFormat4 = this.BatchFormat3 == BatchFormatField.None ? BatchFormatSeparator.None : this.BatchFormat4;
				this.BatchFormat5 = this.BatchFormat4 == BatchFormatSeparator.None ? BatchFormatField.None : this.BatchFormat5;
			}
			// The stored format string is rebuilt from all five parts after every change.
			this.BatchFormat = BatchRule.CalculateBatchFormat(this.BatchFormat1, this.BatchFormat2, this.BatchFormat3, this.BatchFormat4, this.BatchFormat5);
		}

		/// <summary>
		/// Updates the view values when <see cref="BatchFormat2"/> or <see cref="BatchFormat4"/> changes.
		/// Updates the entity value <see cref="BatchFormat"/>.
		/// </summary>
		private void BatchFormatSeparatorProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BatchSchedule, BatchScheduleView, BatchFormatSeparator> e)
		{
			// Clearing a separator clears the parts after it the same way. Only the slots after
			// BatchFormat2 are checked, since BatchFormat2 itself is the first separator.
			if (e.CurrentValue == BatchFormatSeparator.None)
			{
				this.BatchFormat3 = this.BatchFormat2 == BatchFormatSeparator.None ? BatchFormatField.None : this.BatchFormat3;
				this.BatchFormat4 = this.BatchFormat3 == BatchFormatField.None ? BatchFormatSeparator.None : this.BatchFormat4;
				this.BatchFormat5 = this.BatchFormat4 == BatchFormatSeparator.None ? BatchFormatField.None : this.BatchFormat5;
			}
			this.BatchFormat = BatchRule.CalculateBatchFormat(this.BatchFormat1, this.BatchFormat2, this.BatchFormat3, this.BatchFormat4, this.BatchFormat5);
		}

		/// <summary>
		/// Checks the DayNumber when changing.
		/// </summary>
		private void DayNumberProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<BatchSchedule, BatchScheduleView, System.Nullable<System.Byte>> e)
		{
			int maxInitialDayNumber = 0;
			if (IrregularInterval == null)
			{
				// The first-day offset may be at most half an interval, in days. Example: a 3-week
				// interval allows up to 21 / 2 = 10 days (integer division).
				maxInitialDayNumber = RegularInterval.GetValueOrDefault() * 7 / 2;
			}
			else
			{
				// With an irregular interval the shorter of the two intervals sets the limit.
				// Example: 3 and 2 weeks give min(21, 14) / 2 = 7.
				maxInitialDayNumber = System.Math.Min(RegularInterval.GetValueOrDefault() * 7, IrregularInterval.GetValueOrDefault() * 7) / 2;
			}
			// A byte is never below 0, so the upper bound is the check that matters. A null value
			// is always accepted.
			if (e.ProposedValue != null && ((int?)e.ProposedValue < 0 || (int?)e.ProposedValue > maxInitialDayNumber))
			{
				base.CheckBusinessError(BusinessErrorKindsCore.BatchScheduleDayNumberInvalid, "\\Core.Breeding.Batches.InputBatchScheduleForm.DayNumberInvalid", maxInitialDayNumber);
			}
		}

		/// <summary>
		/// Updates the view values <see cref="BatchFormat1"/>, <see cref="BatchFormat2"/>, <see cref="BatchFormat3"/>, <see cref="BatchFormat4"/> and <see cref="BatchFormat5"/> regarding <see cref="BatchFormat"/>.
		/// </summary>
		private void BatchScheduleViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<BatchSchedule, BatchScheduleView> e)
		{
			this.ComputeBatchFormatViewValue(this.BatchFormat);

			// Définition de IrregularGroupNo1.
			if (this.IrregularGroupNo != null)
			{
				// Builds the same mapping as IrregularGroupNoProperty_Changed when a stored
				// schedule is loaded.
				this.IrregularGroupNo1 = (byte)(this.IrregularGroupNo == this.GroupNumber ? 1 : (byte)this.IrregularGroupNo + 1);
			}
		}
		#endregion Methods
	}
}
