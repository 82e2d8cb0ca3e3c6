using Lanlavik.Windows.Themes;
using System;
using System.Windows;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult
{
    public class SummaryBatchResultItemView : EntityViewBase<SummaryBatchResultItem>
    {
        public bool IsExpanded
        {
            get { return GetValue<bool>(IsExpandedProperty); }
            set { SetValue<bool>(IsExpandedProperty, value); }
        }

        public Style ColumnNameStyle
        {
            get
            {
                if (IsImportant!=null && (bool)IsImportant)
                {
                    return ThemeHelper.FindResource("ResultColumnNameImportant") as Style;
                }
                else
                {
                    return ThemeHelper.FindResource("ResultColumnNameDefault") as Style;
                }
            }
        }

        public Style Value1Style
        {
            get
            {
                return GetColumnStyle(BatchResultKind.Period);
            }
        }

        public Style Value2Style
        {
            get
            {
                return GetColumnStyle(BatchResultKind.Target);
            }
        }

        public Style Value3Style
        {
            get
            {
                return GetColumnStyle(BatchResultKind.Difference);
            }
        }

        private Style GetColumnStyle(BatchResultKind columnKind)
        {
            switch (columnKind)
            {
                case BatchResultKind.Period:
                    if (IsImportant != null && (bool)IsImportant)
                    {
                        return ThemeHelper.FindResource("ResultPeriodImportant") as Style;
                    }
                    else
                    {
                        return ThemeHelper.FindResource("ResultPeriodDefault") as Style;
                    }
                case BatchResultKind.Target:
                    if (IsImportant != null && (bool)IsImportant)
                    {
                        return ThemeHelper.FindResource("ResultTargetImportant") as Style;
                    }
                    else
                    {
                        return ThemeHelper.FindResource("ResultTargetDefault") as Style;
                    }
                case BatchResultKind.Difference:
                    if (IsImportant != null && (bool)IsImportant)
                    {
                        return ThemeHelper.FindResource("ResultDifferenceValueImportant") as Style;
                    }
                    else
                    {
                        return ThemeHelper.FindResource("ResultDifferenceValueDefault") as Style;
                    }
                default:
                    return ThemeHelper.FindResource("ResultPeriodDefault") as Style;
            }
        }

       [DependOn("DifferenceResultKind")]
        public RightType DifferenceGaugeColumnRightType
        {
            get
            {
                if ((DifferenceResultKind == BatchResultKind.Gauge) && (GaugePosition != null))
                    return RightType.ReadWrite;
                else
                    return RightType.NoAccess;
            }
        }

       [DependOn("DifferenceResultKind")]
        public Visibility DifferenceGaugeColumnVisibility
        {
            get
            {
                if (DifferenceResultKind != BatchResultKind.Gauge)
                    return Visibility.Collapsed;
                else
                    return Visibility.Hidden;
            }
        }

        [DependOn("DifferenceResultKind")]
        public RightType DifferenceColumnValueRightType
        {
            get
            {
                if (DifferenceResultKind != BatchResultKind.Difference)
                {
                    return RightType.NoAccess;
                }
                else
                {
                    return RightType.ReadWrite;
                }
            }
        }

        public string Name 
        {
            get
            {
                string cName = string.Empty;
                var mRC = this.Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(ResultCriterionId);
                if (mRC != null)
                    cName = Lanlavik.ApplicationResources.Instance.GetString(mRC.Name);
                return cName;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Results.Result ResultCriterionId {
            get {
                return base.GetValue<Lanlavik.Porc.Core.Common.Results.Result>(ResultCriterionIdProperty);
            }
            set {
                base.SetValue<Lanlavik.Porc.Core.Common.Results.Result>(ResultCriterionIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Value {
            get {
                return base.GetValue<string>(ValueProperty);
            }
            set {
                base.SetValue<string>(ValueProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Target {
            get {
                return base.GetValue<string>(TargetProperty);
            }
            set {
                base.SetValue<string>(TargetProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string DifferenceValue {
            get {
                return base.GetValue<string>(DifferenceValueProperty);
            }
            set {
                base.SetValue<string>(DifferenceValueProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BatchResultKind DifferenceResultKind {
            get {
                return base.GetValue<BatchResultKind>(DifferenceResultKindProperty);
            }
            set {
                base.SetValue<BatchResultKind>(DifferenceResultKindProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> GaugePosition {
            get {
                return base.GetValue<System.Nullable<decimal>>(GaugePositionProperty);
            }
            set {
                base.SetValue<System.Nullable<decimal>>(GaugePositionProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsImportant {
            get {
                return base.GetValue<System.Nullable<bool>>(IsImportantProperty);
            }
            set {
                base.SetValue<System.Nullable<bool>>(IsImportantProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<SummaryBatchResultItemView> SubItems {
            get {
                return base.GetValue<ListView<SummaryBatchResultItemView>>(SubItemsProperty);
            }
        }

        public SummaryBatchResultItemView(){}

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<SummaryBatchResultItem>.ViewValueProperty<SummaryBatchResultItemView, bool> IsExpandedProperty = new Lanlavik.Windows.Data.Internal.ViewBase<SummaryBatchResultItem>.ViewValueProperty<SummaryBatchResultItemView, bool>("IsExpanded");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SummaryBatchResultItem, SummaryBatchResultItemView> SummaryBatchResultItemViewInstance = new EntityInstanceProperty<SummaryBatchResultItem, SummaryBatchResultItemView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, Lanlavik.Porc.Core.Common.Results.Result> ResultCriterionIdProperty = new EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, Lanlavik.Porc.Core.Common.Results.Result>("ResultCriterionId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, string> ValueProperty = new EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, string>("Value");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, string> TargetProperty = new EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, string>("Target");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, string> DifferenceValueProperty = new EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, string>("DifferenceValue");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, BatchResultKind> DifferenceResultKindProperty = new EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, BatchResultKind>("DifferenceResultKind");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, System.Nullable<decimal>> GaugePositionProperty = new EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, System.Nullable<decimal>>("GaugePosition");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, System.Nullable<bool>> IsImportantProperty = new EntityValueProperty<SummaryBatchResultItem, SummaryBatchResultItemView, System.Nullable<bool>>("IsImportant");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<SummaryBatchResultItem, SummaryBatchResultItemView, SummaryBatchResultItem, SummaryBatchResultItemView> SubItemsProperty = new EntityListProperty<SummaryBatchResultItem, SummaryBatchResultItemView, SummaryBatchResultItem, SummaryBatchResultItemView>("SubItems");

    }
}
