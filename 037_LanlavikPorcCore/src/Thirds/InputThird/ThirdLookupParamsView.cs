using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds.InputThird
{
    /// <summary>
    /// Represents the presentation of the entity <see cref="ThirdLookupParams"/>.
    /// </summary>
    public class ThirdLookupParamsView : EntityViewBase<ThirdLookupParams>
    {
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ThirdLookupParams, ThirdLookupParamsView> ThirdLookupParamsViewInstance = new EntityInstanceProperty<ThirdLookupParams, ThirdLookupParamsView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, ThirdSourceKey?> KeyProperty = new EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, ThirdSourceKey?>("Key");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, ThirdUtilization> UtilizationProperty = new EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, ThirdUtilization>("Utilization");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, ThirdType?> ThirdTypeProperty = new EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, ThirdType?>("ThirdType");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<ThirdLookupParams, ThirdLookupParamsView, ThirdFunction> ThirdFunctionsProperty = new EntityListPrimitiveProperty<ThirdLookupParams, ThirdLookupParamsView, ThirdFunction>("ThirdFunctions");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, string> PostalCodeProperty = new EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, string>("PostalCode");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, string> CityNameProperty = new EntityValueProperty<ThirdLookupParams, ThirdLookupParamsView, string>("CityName");

		static ThirdLookupParamsView()
		{
			ThirdTypeProperty.Changed += ThirdTypeProperty_Changed;
			UILookupModuleBase<LookupFunctionModule, EnumEntity<ThirdFunction>, EnumView<ThirdFunction>, ThirdFunction, ThirdFunctionParams, EntityViewBase<ThirdFunctionParams>>.LookupEvents[(InputPropertyDescriptor)ThirdFunctionsProperty].Initialize += ThirdLookupParamsView_Initialize;
		}

		public ThirdLookupParamsView()
		{
		}

		private static void ThirdTypeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ThirdLookupParams, ThirdLookupParamsView, ThirdType?> e)
		{
			if (e.EntityView.ThirdFunctions != null)
			{
				e.EntityView.ThirdFunctions.Clear();
			}
		}

		private static void ThirdLookupParamsView_Initialize(object source, InitializeLookupModuleEventArgs<ThirdFunctionParams> e)
		{
			e.Params.ThirdType = ((ThirdLookupParamsView)source).ThirdType;
		}

		[DependOn("ThirdType")]
		public RightType ThirdFunctionsReadOnlyRightType
		{
			get
			{
				bool readOnly = !ThirdType.HasValue
					|| ThirdType == Thirds.ThirdType.None
					|| ThirdType == Thirds.ThirdType.Other;
				return RightTypeHelper.ReadOnlyToRightType(readOnly);
			}
		}

		[DependOn("Key")]
		public RightType SourceNullReadOnlyRightType
		{
			get
			{
				return RightTypeHelper.ReadOnlyToRightType(!Key.HasValue);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ThirdSourceKey? Key
		{
			get { return GetValue<ThirdSourceKey?>(KeyProperty); }
			set { SetValue<ThirdSourceKey?>(KeyProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ThirdUtilization Utilization
		{
			get { return GetValue<ThirdUtilization>(UtilizationProperty); }
			set { SetValue<ThirdUtilization>(UtilizationProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ThirdType? ThirdType
		{
			get { return GetValue<ThirdType?>(ThirdTypeProperty); }
			set { SetValue<ThirdType?>(ThirdTypeProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<ThirdFunction> ThirdFunctions
		{
			get { return GetValue<IList<ThirdFunction>>(ThirdFunctionsProperty); }
			set { SetValue<IList<ThirdFunction>>(ThirdFunctionsProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string PostalCode
		{
			get { return GetValue<string>(PostalCodeProperty); }
			set { SetValue<string>(PostalCodeProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string CityName
		{
			get { return GetValue<string>(CityNameProperty); }
			set { SetValue<string>(CityNameProperty, value); }
		}
	}
}
