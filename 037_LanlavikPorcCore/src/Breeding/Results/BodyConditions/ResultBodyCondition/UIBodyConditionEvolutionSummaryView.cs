namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
	using System;
	using System.Windows;

	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;

	public class UIBodyConditionEvolutionSummaryView : EntityViewBase<UIBodyConditionEvolutionSummary>
	{

		#region Properties

		public string FormatBodyConditionEvolution
		{
			get
			{
				var result = "####0.0";
				if (BodyConditionKey.BodyConditionEvent.HasValue)
				{
					switch (BodyConditionKey.BodyConditionKind)
					{						
						case BodyConditionKind.Other:
						    result = "####0";							
							break;
					}
				}

				return result;
			}
		}

		#endregion


		#region Fields

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView> UIBodyConditionEvolutionSummaryViewInstance = new EntityInstanceProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKey> BodyConditionKeyProperty = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKey>("BodyConditionKey");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<int>> GroupProperty = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<int>>("Group");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, string> NameProperty = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, string>("Name");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth01Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth01");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth02Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth02");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth03Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth03");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth04Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth04");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth05Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth05");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth06Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth06");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth07Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth07");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth08Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth08");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth09Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth09");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth10Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth10");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth11Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth11");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> BatchMonth12Property = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("BatchMonth12");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>> AverageProperty = new EntityValueProperty<UIBodyConditionEvolutionSummary, UIBodyConditionEvolutionSummaryView, System.Nullable<decimal>>("Average");

		#endregion


		#region Constructors

		public UIBodyConditionEvolutionSummaryView()
		{
		}

		#endregion


		#region Public properties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKey BodyConditionKey
		{
			get
			{
				return this.GetValue<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionKey>(BodyConditionKeyProperty);
			}
			set
			{
				this.SetValue(BodyConditionKeyProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> Group
		{
			get
			{
				return this.GetValue<System.Nullable<int>>(GroupProperty);
			}
			set
			{
				this.SetValue(GroupProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get
			{
				return this.GetValue<string>(NameProperty);
			}
			set
			{
				this.SetValue(NameProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth01
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth01Property);
			}
			set
			{
				this.SetValue(BatchMonth01Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth02
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth02Property);
			}
			set
			{
				this.SetValue(BatchMonth02Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth03
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth03Property);
			}
			set
			{
				this.SetValue(BatchMonth03Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth04
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth04Property);
			}
			set
			{
				this.SetValue(BatchMonth04Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth05
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth05Property);
			}
			set
			{
				this.SetValue(BatchMonth05Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth06
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth06Property);
			}
			set
			{
				this.SetValue(BatchMonth06Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth07
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth07Property);
			}
			set
			{
				this.SetValue(BatchMonth07Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth08
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth08Property);
			}
			set
			{
				this.SetValue(BatchMonth08Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth09
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth09Property);
			}
			set
			{
				this.SetValue(BatchMonth09Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth10
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth10Property);
			}
			set
			{
				this.SetValue(BatchMonth10Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth11
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth11Property);
			}
			set
			{
				this.SetValue(BatchMonth11Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> BatchMonth12
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(BatchMonth12Property);
			}
			set
			{
				this.SetValue(BatchMonth12Property, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> Average
		{
			get
			{
				return this.GetValue<System.Nullable<decimal>>(AverageProperty);
			}
			set
			{
				this.SetValue(AverageProperty, value);
			}
		}

		#endregion

	}
}
