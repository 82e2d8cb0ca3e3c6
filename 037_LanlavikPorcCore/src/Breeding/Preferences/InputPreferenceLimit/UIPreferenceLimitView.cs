namespace Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceLimit
{
    using Lanlavik.Data;
	using Lanlavik.Data.Internal;
	using Lanlavik.ComponentModel;
    using Lanlavik.Porc.Core.Common;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Rights;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System;
	using System.Linq;
    
	
	public class UIPreferenceLimitView : EntityViewBase<UIPreferenceLimit>
	{
		#region InstanceProperties
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public readonly static EntityInstanceProperty<UIPreferenceLimit, UIPreferenceLimitView> UIPreferenceLimitViewInstance = new EntityInstanceProperty<UIPreferenceLimit, UIPreferenceLimitView>();
 		#endregion
	    
		#region Properties
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, PreferenceLimitKind> KindProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, PreferenceLimitKind>("Kind");
 
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Int32>> SortNumberProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Int32>>("SortNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, String> PreferenceNameProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, String>("PreferenceName");
 
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Preference>> PreferenceMinBlockingIdProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Preference>>("PreferenceMinBlockingId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Preference>> PreferenceMaxBlockingIdProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Preference>>("PreferenceMaxBlockingId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Preference>> PreferenceMinWarningIdProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Preference>>("PreferenceMinWarningId");

  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Preference>> PreferenceMaxWarningIdProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Preference>>("PreferenceMaxWarningId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, String> UnitProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, String>("Unit");
 
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>> MinBlockingValueProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>("MinBlockingValue");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>> MaxBlockingValueProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>("MaxBlockingValue");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>> MinWarningValueProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>("MinWarningValue");

  		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>> MaxWarningValueProperty = new EntityValueProperty<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>("MaxWarningValue");

		static UIPreferenceLimitView()
		{
            ((UpdatablePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MinBlockingValueProperty).Changing += new EventHandler<UpdatablePropertyChangingEventArgs<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>>(MinBlockingValueProperty_Changing);
            ((UpdatablePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MinWarningValueProperty).Changing += new EventHandler<UpdatablePropertyChangingEventArgs<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>>(MinWarningValueProperty_Changing);

            ((UpdatablePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MaxBlockingValueProperty).Changing += new EventHandler<UpdatablePropertyChangingEventArgs<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>>(MaxBlockingValueProperty_Changing);
            ((UpdatablePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MaxWarningValueProperty).Changing += new EventHandler<UpdatablePropertyChangingEventArgs<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>>(MaxWarningValueProperty_Changing);

			((ValuePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MinBlockingValueProperty).FixedDecimal = true;
			((ValuePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MinBlockingValueProperty).FixedInteger = true;
			((ValuePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MinWarningValueProperty).FixedDecimal = true;
			((ValuePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MinWarningValueProperty).FixedInteger = true;
			((ValuePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MaxBlockingValueProperty).FixedDecimal = true;
			((ValuePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MaxBlockingValueProperty).FixedInteger = true;
			((ValuePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MaxWarningValueProperty).FixedDecimal = true;
			((ValuePropertyDescriptor<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>>)MaxWarningValueProperty).FixedInteger = true;
		}

		private static void MinBlockingValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>> e)
		{
			var resultLoad = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinitions();
			if (e.EntityView.CheckBusinessResult(resultLoad))
			{
				e.EntityView.CheckBusinessResult(CheckMinMaxValue(resultLoad.Value, e.EntityView.PreferenceMinBlockingId.Value, e.ProposedValue, e.EntityView.MinBlockingValue));
			}
		}

		private static void MaxBlockingValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>> e)
		{
			var resultLoad = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinitions();
			if (e.EntityView.CheckBusinessResult(resultLoad))
			{
				e.EntityView.CheckBusinessResult(CheckMinMaxValue(resultLoad.Value, e.EntityView.PreferenceMaxBlockingId.Value, e.ProposedValue, e.EntityView.MaxBlockingValue));
			}
		}

		private static void MinWarningValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>> e)
		{
			var resultLoad = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinitions();
			if (e.EntityView.CheckBusinessResult(resultLoad))
			{
				e.EntityView.CheckBusinessResult(CheckMinMaxValue(resultLoad.Value, e.EntityView.PreferenceMinWarningId.Value, e.ProposedValue, e.EntityView.MinWarningValue));
			}
		}

		private static void MaxWarningValueProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIPreferenceLimit, UIPreferenceLimitView, Nullable<Decimal>> e)
		{
			var resultLoad = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinitions();
			if (e.EntityView.CheckBusinessResult(resultLoad))
			{
				e.EntityView.CheckBusinessResult(CheckMinMaxValue(resultLoad.Value, e.EntityView.PreferenceMaxWarningId.Value, e.ProposedValue, e.EntityView.MaxWarningValue));
			}
		}

		/// <summary>
		/// Méthode statique de contrôle des valeurs min et max par rapport aux valeurs définies
		/// </summary>
		/// <param name="preferenceDefinitions">Définitions des préférences</param>
		/// <param name="preferenceId">Description de la préférence</param>
		/// <param name="proposedValue">Valeur que l'on veut définir</param>
		/// <param name="inputValue">Valeur de la préférence</param>
		public static BusinessResult CheckMinMaxValue(List<PreferenceDefinition> preferenceDefinitions, Preference preferenceId, Nullable<Decimal> proposedValue, Nullable<Decimal> inputValue)
		{
			var result = new BusinessResult();
			var definition = preferenceDefinitions.Where(d => d.PreferenceId == preferenceId).FirstOrDefault();
			if (definition != null)
			{
				if (proposedValue < definition.MinValue)
				{
					result.AddError(BusinessErrorKindsCore.PreferenceDefinitionsMinMaxError, ResourceTypes.Text, "Errors.NumericValueLessThanBound", (definition.MinValue.Value).ToString(definition.FormatText, System.Globalization.CultureInfo.CurrentCulture));
				}

				if (proposedValue > definition.MaxValue)
				{
					result.AddError(BusinessErrorKindsCore.PreferenceDefinitionsMinMaxError, ResourceTypes.Text, "Errors.NumericValueGreaterThanBound", (definition.MaxValue.Value).ToString(definition.FormatText, System.Globalization.CultureInfo.CurrentCulture));
				}
			}
			return result;
		}
 
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public PreferenceLimitKind Kind
		{
			get
			{
				return GetValue(KindProperty);
			}
			set
			{
				SetValue(KindProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Int32> SortNumber
		{
			get
			{
				return GetValue(SortNumberProperty);
			}
			set
			{
				SetValue(SortNumberProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String PreferenceName
		{
			get
			{
				return GetValue(PreferenceNameProperty);
			}
			set
			{
				SetValue(PreferenceNameProperty, value);
			}
		}
 
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Preference> PreferenceMinBlockingId
		{
			get
			{
				return GetValue(PreferenceMinBlockingIdProperty);
			}
			set
			{
				SetValue(PreferenceMinBlockingIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Preference> PreferenceMaxBlockingId
		{
			get
			{
				return GetValue(PreferenceMaxBlockingIdProperty);
			}
			set
			{
				SetValue(PreferenceMaxBlockingIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Preference> PreferenceMinWarningId
		{
			get
			{
				return GetValue(PreferenceMinWarningIdProperty);
			}
			set
			{
				SetValue(PreferenceMinWarningIdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Preference> PreferenceMaxWarningId
		{
			get
			{
				return GetValue(PreferenceMaxWarningIdProperty);
			}
			set
			{
				SetValue(PreferenceMaxWarningIdProperty, value);
			}
		}
 
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String Unit
		{
			get
			{
				return GetValue(UnitProperty);
			}
			set
			{
				SetValue(UnitProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Decimal> MinBlockingValue
		{
			get
			{
				return GetValue(MinBlockingValueProperty);
			}
			set
			{
				SetValue(MinBlockingValueProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Decimal> MaxBlockingValue
		{
			get
			{
				return GetValue(MaxBlockingValueProperty);
			}
			set
			{
				SetValue(MaxBlockingValueProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Decimal> MinWarningValue
		{
			get
			{
				return GetValue(MinWarningValueProperty);
			}
			set
			{
				SetValue(MinWarningValueProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Decimal> MaxWarningValue
		{
			get
			{
				return GetValue(MaxWarningValueProperty);
			}
			set
			{
				SetValue(MaxWarningValueProperty, value);
			}
		}
		
		#region ViewProperties
  
        public string InputFormatTextMinBlocking
		{
			get
			{
				var result = "##0";
				if (PreferenceMinBlockingId.HasValue)
				{
					var resultPreferenceDefinition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(PreferenceMinBlockingId.Value);
					if (CheckBusinessResult(resultPreferenceDefinition) && resultPreferenceDefinition.Value != null)
					{
						result = resultPreferenceDefinition.Value.FormatText;
					}
				}
				return result;
			}
		}

		public string InputFormatTextMaxBlocking
		{
			get
			{
				var result = "##0";
				if (PreferenceMaxBlockingId.HasValue)
				{
					var resultPreferenceDefinition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(PreferenceMaxBlockingId.Value);
					if (CheckBusinessResult(resultPreferenceDefinition) && resultPreferenceDefinition.Value != null)
					{
						result = resultPreferenceDefinition.Value.FormatText;
					}
				}
				return result;
			}
		}

		public string InputFormatTextMinWarning
		{
			get
			{
				var result = "##0";
				if (PreferenceMinWarningId.HasValue)
				{
					var preferenceDefinition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(PreferenceMinWarningId.Value);
					if (CheckBusinessResult(preferenceDefinition) && preferenceDefinition.Value != null)
					{
						result = preferenceDefinition.Value.FormatText;
					}
				}
				return result;
			}
		}

		public string InputFormatTextMaxWarning
		{
			get
			{
				var result = "##0";
				if (PreferenceMaxWarningId.HasValue)
				{
					var preferenceDefinition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(PreferenceMaxWarningId.Value);
					if (CheckBusinessResult(preferenceDefinition) && preferenceDefinition.Value != null)
					{
						result = preferenceDefinition.Value.FormatText;
					}
				}
				
				return result;
			}
		}

		public RightType MinBlockingValueRightType
		{
			get
			{
				PreferenceDefinition preferenceDefinition = new PreferenceDefinition();
				if (PreferenceMinBlockingId.HasValue)
				{
					var resultPreferenceDefinition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(PreferenceMinBlockingId.Value);
					if (CheckBusinessResult(resultPreferenceDefinition) && resultPreferenceDefinition.Value != null)
					{
						preferenceDefinition = resultPreferenceDefinition.Value;
					}
				}
				return PreferenceMinBlockingId.HasValue && !preferenceDefinition.ReadOnly ? RightType.Write : RightType.Read;
			}
		}

		public RightType MaxBlockingValueRightType
		{
			get
			{
				PreferenceDefinition preferenceDefinition = new PreferenceDefinition();
				if (PreferenceMaxBlockingId.HasValue)
				{
					var resultPreferenceDefinition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(PreferenceMaxBlockingId.Value);
					if (CheckBusinessResult(resultPreferenceDefinition) && resultPreferenceDefinition.Value != null)
					{
						preferenceDefinition = resultPreferenceDefinition.Value;
					}
				}
				return PreferenceMaxBlockingId.HasValue && !preferenceDefinition.ReadOnly ? RightType.Write : RightType.Read;
			}
		}

		public RightType MinWarningValueRightType
		{
			get
			{
				PreferenceDefinition preferenceDefinition = new PreferenceDefinition();
				if (PreferenceMinWarningId.HasValue)
				{
					var resultPreferenceDefinition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(PreferenceMinWarningId.Value);
					if (CheckBusinessResult(resultPreferenceDefinition) && resultPreferenceDefinition.Value != null)
					{
						preferenceDefinition = resultPreferenceDefinition.Value;
					}
				}
				return PreferenceMinWarningId.HasValue && !preferenceDefinition.ReadOnly ? RightType.Write : RightType.Read;
			}
		}

		public RightType MaxWarningValueRightType
		{
			get
			{
				PreferenceDefinition preferenceDefinition = new PreferenceDefinition();
				if (PreferenceMaxWarningId.HasValue)
				{
					var resultPreferenceDefinition = Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinition(PreferenceMaxWarningId.Value);
					if (CheckBusinessResult(resultPreferenceDefinition) && resultPreferenceDefinition.Value != null)
					{
						preferenceDefinition = resultPreferenceDefinition.Value;
					}
				}
				return PreferenceMaxWarningId.HasValue && !preferenceDefinition.ReadOnly ? RightType.Write : RightType.Read;
			}
		}
		#endregion // ViewProperties
		#endregion // Properties
	}
}
