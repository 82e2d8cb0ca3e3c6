using System.Windows;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult
{
    using System.CodeDom.Compiler;
    using Lanlavik.ComponentModel;
    using Result = Lanlavik.Porc.Core.Common.Results.Result;
    
    
    public class LitterResultItemView : Lanlavik.Windows.Data.EntityViewBase<LitterResultItem>
    {
        
        /// <summary>
        /// Define the ResultCriterion property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, Result> ResultCriterionIdProperty
                        = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, Result>("ResultCriterionId");

        /// <summary>
        /// Gets the name of the criterion
        /// </summary>
        public string Name
        {
            get
            {
                string returnedString = string.Empty;
                ResultCriterion myResultCriterion = Module.InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterion(ResultCriterionId);
                if (myResultCriterion != null)
                {
                    returnedString = ApplicationResources.Instance.GetString(myResultCriterion.Name);
                }
                return returnedString;
            }
        }

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<LitterResultItem>.ViewValueProperty<LitterResultItemView, bool> IsExpandedProperty = new Lanlavik.Windows.Data.Internal.ViewBase<LitterResultItem>.ViewValueProperty<LitterResultItemView, bool>("IsExpanded");

        /// <summary>
        /// Gets or sets the value to know whether the node is expanded or not
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.GetValue<bool>(IsExpandedProperty);
            }
            set
            {
                this.SetValue<bool>(IsExpandedProperty, value);
            }
        }

        // Define the current entity.
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<LitterResultItem, LitterResultItemView> LitterResultItemViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<LitterResultItem, LitterResultItemView>();
        
        /// <summary>
        /// Define the ResultCriterion property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Result ResultCriterionId
        {
            get
            {
                return this.GetValue<Result>(ResultCriterionIdProperty);
            }
            set
            {
                this.SetValue<Result>(ResultCriterionIdProperty, value);
            }
        }
        
        /// <summary>
        /// Define the IsImportant property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, bool?> IsImportantProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, bool?>("IsImportant");
        
        /// <summary>
        /// Define the ValueColumn1 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn1Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn1");
        
        /// <summary>
        /// Define the ValueColumn2 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn2Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn2");
        
        /// <summary>
        /// Define the ValueColumn3 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn3Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn3");
        
        /// <summary>
        /// Define the ValueColumn4 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn4Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn4");
        
        /// <summary>
        /// Define the ValueColumn5 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn5Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn5");
        
        /// <summary>
        /// Define the ValueColumn6 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn6Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn6");
        
        /// <summary>
        /// Define the ValueColumn7 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn7Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn7");
        
        /// <summary>
        /// Define the ValueColumn8 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn8Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn8");
        
        /// <summary>
        /// Define the ValueColumn9 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn9Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn9");
        
        /// <summary>
        /// Define the ValueColumn10 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn10Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn10");
        
        /// <summary>
        /// Define the ValueColumn11 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string> ValueColumn11Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<LitterResultItem, LitterResultItemView, string>("ValueColumn11");
        
        /// <summary>
        /// Define the IsImportant property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsImportant
        {
            get
            {
                return this.GetValue<bool?>(IsImportantProperty);
            }
            set
            {
                this.SetValue<bool?>(IsImportantProperty, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn1 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn1
        {
            get
            {
                return this.GetValue<string>(ValueColumn1Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn1Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn2 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn2
        {
            get
            {
                return this.GetValue<string>(ValueColumn2Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn2Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn3 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn3
        {
            get
            {
                return this.GetValue<string>(ValueColumn3Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn3Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn4 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn4
        {
            get
            {
                return this.GetValue<string>(ValueColumn4Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn4Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn5 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn5
        {
            get
            {
                return this.GetValue<string>(ValueColumn5Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn5Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn6 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn6
        {
            get
            {
                return this.GetValue<string>(ValueColumn6Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn6Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn7 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn7
        {
            get
            {
                return this.GetValue<string>(ValueColumn7Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn7Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn8 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn8
        {
            get
            {
                return this.GetValue<string>(ValueColumn8Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn8Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn9 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn9
        {
            get
            {
                return this.GetValue<string>(ValueColumn9Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn9Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn10 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn10
        {
            get
            {
                return this.GetValue<string>(ValueColumn10Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn10Property, value);
            }
        }
        
        /// <summary>
        /// Define the ValueColumn11 property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ValueColumn11
        {
            get
            {
                return this.GetValue<string>(ValueColumn11Property);
            }
            set
            {
                this.SetValue<string>(ValueColumn11Property, value);
            }
        }
        
        /// <summary>
        /// Define the SubItems property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<LitterResultItem, LitterResultItemView, LitterResultItem, LitterResultItemView> SubItemsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<LitterResultItem, LitterResultItemView, LitterResultItem, LitterResultItemView>("SubItems"); 
            
        /// <summary>
        /// Define the SubItems property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<LitterResultItemView> SubItems
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<LitterResultItemView>>(SubItemsProperty);
            }
        }


        public LitterResultItemView()
        {
        }

        /// <summary>
        /// Gets the column name object based on the important aspect
        /// </summary>
        public Style ColumnNameStyle
        {
            get
            {
                return IsImportant == true ? (Style)ThemeHelper.FindResource("ResultColumnNameImportant") :
                            (Style)ThemeHelper.FindResource("ResultColumnNameDefault");
            }
        }

        /// <summary>
        /// Gets the Result Period object based on the important aspect
        /// </summary>
        public Style ValueStyle
        {
            get
            {
                return IsImportant == true ? (Style)ThemeHelper.FindResource("ResultPeriodImportant") :
                            (Style)ThemeHelper.FindResource("ResultPeriodDefault");
            }
        }

        
    }
}
