using System;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;

// !!! THIS FILE HAS BEEN GENERATED (see "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator") !!!

namespace Lanlavik.Porc.Core.Common.Tools.DateCalculators.Views
{
	/// <summary/>
	public partial class DateCalculatorView : EntityViewBase<DateCalculator>
	{
		/// <summary/>
		public static readonly ViewBase<DateCalculator>.ViewValueProperty<DateCalculatorView, Nullable<DateTime>> OperationResultDateProperty = new ViewValueProperty<DateCalculatorView, Nullable<DateTime>>("OperationResultDate");

		/// <summary/>
		public static readonly ViewBase<DateCalculator>.ViewValueProperty<DateCalculatorView, string> IntervalResultProperty = new ViewValueProperty<DateCalculatorView, string>("IntervalResult");

		/// <summary/>
		public static readonly ViewBase<DateCalculator>.ViewValueProperty<DateCalculatorView, string> BatchManagementLabelProperty = new ViewValueProperty<DateCalculatorView, string>("BatchManagementLabel");

		/// <summary/>
		public DateCalculatorView()
		{
		}

		/// <summary/>
		public Nullable<DateTime> OperationResultDate
		{
			get { return (Nullable<DateTime>)GetValue(OperationResultDateProperty); }
			set { SetValue(OperationResultDateProperty, value); }
		}

		/// <summary/>
		public string IntervalResult
		{
			get { return (string)GetValue(IntervalResultProperty); }
			set { SetValue(IntervalResultProperty, value); }
		}

		/// <summary/>
		public string BatchManagementLabel
		{
			get { return (string)GetValue(BatchManagementLabelProperty); }
			set { SetValue(BatchManagementLabelProperty, value); }
		}
	}

	/// <summary/>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public partial class DateCalculatorView
	{
		/// <summary/>
		public static readonly EntityInstanceProperty<DateCalculator, DateCalculatorView> DateCalculatorViewInstance = new EntityInstanceProperty<DateCalculator, DateCalculatorView>();

		/// <summary/>
		public Nullable<DateTime> OperationDate
		{
			get { return (Nullable<DateTime>)GetValue(OperationDateProperty); }
			set { SetValue(OperationDateProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>> OperationDateProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>>("OperationDate");

		/// <summary/>
		public DateCalculatorOperationKind OperationKind
		{
			get { return (DateCalculatorOperationKind)GetValue(OperationKindProperty); }
			set { SetValue(OperationKindProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, DateCalculatorOperationKind> OperationKindProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, DateCalculatorOperationKind>("OperationKind");

		/// <summary/>
		public Nullable<int> OperationScalarValue
		{
			get { return (Nullable<int>)GetValue(OperationScalarValueProperty); }
			set { SetValue(OperationScalarValueProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<int>> OperationScalarValueProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<int>>("OperationScalarValue");

		/// <summary/>
		public Nullable<DateTime> IntervalDateBegin
		{
			get { return (Nullable<DateTime>)GetValue(IntervalDateBeginProperty); }
			set { SetValue(IntervalDateBeginProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>> IntervalDateBeginProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>>("IntervalDateBegin");

		/// <summary/>
		public Nullable<DateTime> IntervalDateEnd
		{
			get { return (Nullable<DateTime>)GetValue(IntervalDateEndProperty); }
			set { SetValue(IntervalDateEndProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>> IntervalDateEndProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>>("IntervalDateEnd");

		/// <summary/>
		public DateCalculatorResultKind ResultKind
		{
			get { return (DateCalculatorResultKind)GetValue(ResultKindProperty); }
			set { SetValue(ResultKindProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, DateCalculatorResultKind> ResultKindProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, DateCalculatorResultKind>("ResultKind");

		/// <summary/>
		public Nullable<Guid> ProductionUnitId
		{
			get { return (Nullable<Guid>)GetValue(ProductionUnitIdProperty); }
			set { SetValue(ProductionUnitIdProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<Guid>> ProductionUnitIdProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<Guid>>("ProductionUnitId");

		/// <summary/>
		public Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode BatchesManagementMode
		{
			get { return (Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode)GetValue(BatchesManagementModeProperty); }
			set { SetValue(BatchesManagementModeProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode> BatchesManagementModeProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode>("BatchesManagementMode");

		/// <summary/>
		public Nullable<Guid> BatchId
		{
			get { return (Nullable<Guid>)GetValue(BatchIdProperty); }
			set { SetValue(BatchIdProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<Guid>> BatchIdProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<Guid>>("BatchId");

		/// <summary/>
		public Nullable<DateTime> CoveringDate
		{
			get { return (Nullable<DateTime>)GetValue(CoveringDateProperty); }
			set { SetValue(CoveringDateProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>> CoveringDateProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>>("CoveringDate");

		/// <summary/>
		public Nullable<DateTime> FarrowingDate
		{
			get { return (Nullable<DateTime>)GetValue(FarrowingDateProperty); }
			set { SetValue(FarrowingDateProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>> FarrowingDateProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>>("FarrowingDate");

		/// <summary/>
		public Nullable<DateTime> WeaningDate
		{
			get { return (Nullable<DateTime>)GetValue(WeaningDateProperty); }
			set { SetValue(WeaningDateProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>> WeaningDateProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<DateTime>>("WeaningDate");

		/// <summary/>
		public Nullable<int> CoveringFarrowingValue
		{
			get { return (Nullable<int>)GetValue(CoveringFarrowingValueProperty); }
			set { SetValue(CoveringFarrowingValueProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<int>> CoveringFarrowingValueProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<int>>("CoveringFarrowingValue");

		/// <summary/>
		public Nullable<int> AgeInTheWeaning
		{
			get { return (Nullable<int>)GetValue(AgeInTheWeaningProperty); }
			set { SetValue(AgeInTheWeaningProperty, value); }
		}

		/// <summary/>
		public static readonly EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<int>> AgeInTheWeaningProperty = new EntityValueProperty<DateCalculator, DateCalculatorView, Nullable<int>>("AgeInTheWeaning");
	}

	/// <summary/>
	public partial class DateCalculatorView
	{
		static DateCalculatorView()
		{
			((ValuePropertyDescriptor<DateCalculator, DateCalculatorView, Nullable<int>>)OperationScalarValueProperty).FormatText = "####0";
			((ValuePropertyDescriptor<DateCalculator, DateCalculatorView, Nullable<int>>)OperationScalarValueProperty).InputFormatText = "####0";
			((ValuePropertyDescriptor<DateCalculator, DateCalculatorView, Nullable<int>>)OperationScalarValueProperty).FixedInteger = true;
			((ValuePropertyDescriptor<DateCalculator, DateCalculatorView, Nullable<int>>)OperationScalarValueProperty).FixedDecimal = true;
			((ValuePropertyDescriptor<DateCalculator, DateCalculatorView, Nullable<int>>)OperationScalarValueProperty).FilterChar = "-";
			((ValuePropertyDescriptor<DateCalculator, DateCalculatorView, Nullable<int>>)OperationScalarValueProperty).FilterCharMode = FilterCharMode.Append;
			((ValuePropertyDescriptor<DateCalculator, DateCalculatorView, Nullable<int>>)OperationScalarValueProperty).MinValue = 0;

			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(CoveringFarrowingValueProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(AgeInTheWeaningProperty, Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
		}
	}
}
