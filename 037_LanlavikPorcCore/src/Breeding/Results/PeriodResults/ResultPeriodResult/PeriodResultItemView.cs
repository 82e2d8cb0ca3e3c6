using System.Windows;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult
{
	public class PeriodResultItemView : EntityViewBase<PeriodResultItem>
	{
		public static readonly ViewValueProperty<PeriodResultItemView, bool> IsExpandedProperty = new ViewValueProperty<PeriodResultItemView, bool>("IsExpanded");
		public bool IsExpanded
		{
			get { return GetValue(IsExpandedProperty); }
			set { SetValue(IsExpandedProperty, value); }
		}

		public string Name
		{
            get
            {
                var name = string.Empty;
                var resultCriterion = this.Module.InstanceFor(ResultCriterionDataProvider.Description).LoadCriterion(this.ResultCriterionId);
                if (resultCriterion != null)
                {
                    name = ApplicationResources.Instance.GetString(resultCriterion.Name);
                }

                return name;
            }
		}

        /// <summary>
        /// Modifie le style de la colonne 1 selon si le critère a un affichage important ou non
        /// </summary>
        public Style Value1Style
        {
            get
            {
                return this.IsImportant.GetValueOrDefault(false) ? Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultPeriodImportant") as Style : Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultPeriodDefault") as Style; 
            }
        }

        /// <summary>
        /// Récupère le style de la colonne 2 suivant si elle doit être affichée ou non.
        /// Change aussi le style s'il faut afficher la valeur en important
        /// </summary>
        public Style Value2Style
        {
            get { return GetColumnStyle(ResultKindColumn2); }
        }

        /// <summary>
        /// Récupère le style de la colonne 3 suivant si elle doit être affichée ou non.
        /// Change aussi le style s'il faut afficher la valeur en important
        /// </summary>
        public Style Value3Style
        {
            get { return GetColumnStyle(ResultKindColumn3); }
        }

        /// <summary>
        /// Récupère le style de la colonne 4 suivant si elle doit être affichée ou non.
        /// Change aussi le style s'il faut afficher la valeur en important
        /// </summary>
        public Style Value4Style 
        {
            get { return GetColumnStyle(ResultKindColumn4); }
        }

        /// <summary>
        /// Modifie le style du nom de la colonne Critère selon si le critère a un affichage important ou non 
        /// </summary>
        public Style ColumnNameStyle
        {
            get
            {
                return this.IsImportant.GetValueOrDefault() ? Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultColumnNameImportant") as Style : Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultColumnNameDefault") as Style;
            }
        }

        public RightType DifferenceGaugeColumn3RightType
        {
            get 
            {
                if (this.ResultKindColumn3 == PeriodResultKind.DifferenceGauge && this.GaugePositionColumn3.HasValue)
                {
                    return RightType.Read;
                }
                else
                {
                    return RightType.Denied;
                } 
            }
        }

        public Visibility DifferenceGaugeColumn3Visibility
        {
            get
            {
                if (this.ResultKindColumn3 == PeriodResultKind.DifferenceGauge)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Collapsed;
            }
        }

        public RightType DifferenceGaugeColumn4RightType
        {
            get 
            { 
                if (this.ResultKindColumn4 == PeriodResultKind.DifferenceGauge && this.GaugePositionColumn4.HasValue)
                {
                    return RightType.Read;
                }
                else
                {
                    return RightType.Denied;
                } 
            }
        }

        public Visibility DifferenceGaugeColumn4Visibility
        {
            get
            {
                if (this.ResultKindColumn4 == PeriodResultKind.DifferenceGauge)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Récupère le style de la colonne importante, non importante, de résultat, d'objectif ou d'écart
        /// </summary>
        /// <param name="columnKind">type de la colonne</param>
        /// <returns>style de la colonne</returns>
        private Style GetColumnStyle(PeriodResultKind columnKind)
        {
            switch (columnKind)
            {
                case PeriodResultKind.Period:
                    return this.IsImportant.GetValueOrDefault(false) ? Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultPeriodImportant") as Style : Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultPeriodDefault") as Style;
                case PeriodResultKind.Target:
                    return this.IsImportant.GetValueOrDefault(false) ? Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultTargetImportant") as Style : Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultTargetDefault") as Style;
                case PeriodResultKind.DifferenceValue:
                    return this.IsImportant.GetValueOrDefault(false) ? Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultDifferenceValueImportant") as Style : Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultDifferenceValueDefault") as Style;
                default:
                    return Lanlavik.Windows.Themes.ThemeHelper.FindResource("ResultTargetDefault") as Style;
            }
        }

        // Converti une valeur decimal en string formatée
        public string ResultValueToString(decimal? value)
        {
            if (value != null)
            {
                ResultCriterion resultCriterion = this.Module.InstanceFor(ResultCriterionDataProvider.Description).LoadCriterion(this.ResultCriterionId);
                return StringHelper.Format(value, resultCriterion.Format);
            }
            return string.Empty;
        }
        //-- Start of Designer Zone 1 --

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PeriodResultItem, PeriodResultItemView> PeriodResultItemViewInstance = new EntityInstanceProperty<PeriodResultItem, PeriodResultItemView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, Result> ResultCriterionIdProperty =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, Result>("ResultCriterionId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Result ResultCriterionId
        {
            get { return GetValue(ResultCriterionIdProperty); }
            set { SetValue(ResultCriterionIdProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, bool?> IsImportantProperty =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, bool?>("IsImportant");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsImportant
        {
            get { return GetValue(IsImportantProperty); }
            set { SetValue(IsImportantProperty, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, string> ValueColumn1Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, string>("ValueColumn1");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn1
        {
            get { return GetValue(ValueColumn1Property); }
            set { SetValue(ValueColumn1Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, string> ValueColumn2Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, string>("ValueColumn2");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn2
        {
            get { return GetValue(ValueColumn2Property); }
            set { SetValue(ValueColumn2Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, string> ValueColumn3Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, string>("ValueColumn3");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn3
        {
            get { return GetValue(ValueColumn3Property); }
            set { SetValue(ValueColumn3Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, decimal?> GaugePositionColumn3Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, decimal?>("GaugePositionColumn3");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? GaugePositionColumn3
        {
            get { return GetValue(GaugePositionColumn3Property); }
            set { SetValue(GaugePositionColumn3Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, string> ValueColumn4Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, string>("ValueColumn4");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn4
        {
            get { return GetValue(ValueColumn4Property); }
            set { SetValue(ValueColumn4Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, decimal?> GaugePositionColumn4Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, decimal?>("GaugePositionColumn4");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? GaugePositionColumn4
        {
            get { return GetValue(GaugePositionColumn4Property); }
            set { SetValue(GaugePositionColumn4Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, PeriodResultKind> ResultKindColumn1Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, PeriodResultKind>("ResultKindColumn1");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PeriodResultKind ResultKindColumn1
        {
            get { return GetValue(ResultKindColumn1Property); }
            set { SetValue(ResultKindColumn1Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, PeriodResultKind> ResultKindColumn2Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, PeriodResultKind>("ResultKindColumn2");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PeriodResultKind ResultKindColumn2
        {
            get { return GetValue(ResultKindColumn2Property); }
            set { SetValue(ResultKindColumn2Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, PeriodResultKind> ResultKindColumn3Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, PeriodResultKind>("ResultKindColumn3");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PeriodResultKind ResultKindColumn3
        {
            get { return GetValue(ResultKindColumn3Property); }
            set { SetValue(ResultKindColumn3Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PeriodResultItem, PeriodResultItemView, PeriodResultKind> ResultKindColumn4Property =
            new EntityValueProperty<PeriodResultItem, PeriodResultItemView, PeriodResultKind>("ResultKindColumn4");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PeriodResultKind ResultKindColumn4
        {
            get { return GetValue(ResultKindColumn4Property); }
            set { SetValue(ResultKindColumn4Property, value); }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<PeriodResultItem, PeriodResultItemView, PeriodResultItem, PeriodResultItemView> SubItemsProperty =
            new EntityListProperty<PeriodResultItem, PeriodResultItemView, PeriodResultItem, PeriodResultItemView>("SubItems");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<PeriodResultItemView> SubItems
        {
            get { return GetValue(SubItemsProperty); }
        }
        //-- End of Designer Zone 1 --

    }

}
