using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClass
{	
	public partial class PreferenceBodyConditionClassView : Lanlavik.Windows.Data.EntityViewBase<PreferenceBodyConditionClass>
	{
	
	 
    	public static readonly ViewValueProperty<PreferenceBodyConditionClassView, int> GroupNumberProperty = new ViewValueProperty<PreferenceBodyConditionClassView, int>("GroupNumber");
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, decimal> Group1LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, decimal>("Group1Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>> Group2LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>>("Group2Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>> Group3LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>>("Group3Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>> Group4LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>>("Group4Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>> Group5LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>>("Group5Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>> Group6LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>>("Group6Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>> Group7LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>>("Group7Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>> Group8LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>>("Group8Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>> Group9LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>>("Group9Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>> Group10LastProperty = new ViewValueProperty<PreferenceBodyConditionClassView, Nullable<decimal>>("Group10Last", ViewPropertyOptions.RequireChangeItValue);
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, bool> IsBodyConditionKindProperty = new ViewValueProperty<PreferenceBodyConditionClassView, bool>("IsBodyConditionKind");
		public static readonly ViewValueProperty<PreferenceBodyConditionClassView, string> FormatTextProperty = new ViewValueProperty<PreferenceBodyConditionClassView, string>("FormatText");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView> PreferenceBodyConditionClassViewInstance = new EntityInstanceProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, BodyConditionKind> BodyConditionKindProperty = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, BodyConditionKind>("BodyConditionKind");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>> MaxGroup1Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>>("MaxGroup1");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>> MaxGroup2Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>>("MaxGroup2");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>> MaxGroup3Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>>("MaxGroup3");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>> MaxGroup4Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>>("MaxGroup4");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>> MaxGroup5Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>>("MaxGroup5");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>> MaxGroup6Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>>("MaxGroup6");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>> MaxGroup7Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>>("MaxGroup7");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>> MaxGroup8Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>>("MaxGroup8");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>> MaxGroup9Property = new EntityValueProperty<PreferenceBodyConditionClass, PreferenceBodyConditionClassView, Nullable<decimal>>("MaxGroup9");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BodyConditionKind BodyConditionKind
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.BodyConditionKindProperty);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.BodyConditionKindProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> MaxGroup1
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.MaxGroup1Property);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.MaxGroup1Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> MaxGroup2
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.MaxGroup2Property);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.MaxGroup2Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> MaxGroup3
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.MaxGroup3Property);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.MaxGroup3Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> MaxGroup4
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.MaxGroup4Property);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.MaxGroup4Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> MaxGroup5
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.MaxGroup5Property);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.MaxGroup5Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> MaxGroup6
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.MaxGroup6Property);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.MaxGroup6Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> MaxGroup7
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.MaxGroup7Property);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.MaxGroup7Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> MaxGroup8
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.MaxGroup8Property);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.MaxGroup8Property, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<decimal> MaxGroup9
		{
			get
			{
				return GetValue(PreferenceBodyConditionClassView.MaxGroup9Property);
			}
			set
			{
				SetValue(PreferenceBodyConditionClassView.MaxGroup9Property, value);
			}
		}
	}
}
