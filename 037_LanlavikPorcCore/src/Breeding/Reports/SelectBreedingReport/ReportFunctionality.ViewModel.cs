using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReport
{
	/// <summary>
	/// View of entity 'ReportFunctionality'.
	/// </summary>
	public partial class ReportFunctionalityView: EntityViewBase<ReportFunctionality>
	{
		/// <summary>
		/// View instance for entity 'ReportFunctionality'.
		/// </summary>
		public static readonly EntityInstanceProperty<ReportFunctionality, ReportFunctionalityView> ReportFunctionalityViewInstance = new EntityInstanceProperty<ReportFunctionality, ReportFunctionalityView>();
		/// <summary>
		/// ID property.
		/// </summary>
		public static readonly EntityValueProperty<ReportFunctionality, ReportFunctionalityView, ReportFunctionalityId> IdProperty = new EntityValueProperty<ReportFunctionality, ReportFunctionalityView, ReportFunctionalityId>("Id");

		/// <summary>
		/// Name property.
		/// </summary>
		public static readonly EntityValueProperty<ReportFunctionality, ReportFunctionalityView, string> NameProperty = new EntityValueProperty<ReportFunctionality, ReportFunctionalityView, string>("Name");

		/// <summary>
		/// Title property.
		/// </summary>
		public static readonly EntityValueProperty<ReportFunctionality, ReportFunctionalityView, string> TitleProperty = new EntityValueProperty<ReportFunctionality, ReportFunctionalityView, string>("Title");

		/// <summary>
		/// Level property.
		/// </summary>
		public static readonly EntityValueProperty<ReportFunctionality, ReportFunctionalityView, SaveLevel> LevelProperty = new EntityValueProperty<ReportFunctionality, ReportFunctionalityView, SaveLevel>("Level");

		/// <summary>
		/// FunctionalThemeIds property.
		/// </summary>
		public static readonly EntityListPrimitiveProperty<ReportFunctionality, ReportFunctionalityView, ReportFunctionalThemeId> FunctionalThemeIdsProperty = new EntityListPrimitiveProperty<ReportFunctionality, ReportFunctionalityView, ReportFunctionalThemeId>("FunctionalThemeIds");

		/// <summary>
		/// Lookups property.
		/// </summary>
		public static readonly EntityListProperty<ReportFunctionality, ReportFunctionalityView, ReportLookup, ReportLookupView> LookupsProperty = new EntityListProperty<ReportFunctionality, ReportFunctionalityView, ReportLookup, ReportLookupView>("Lookups");

		/// <summary>
		/// RegisterNoLookup property.
		/// </summary>
		public static readonly EntityValueProperty<ReportFunctionality, ReportFunctionalityView, string> RegisterNoLookupProperty = new EntityValueProperty<ReportFunctionality, ReportFunctionalityView, string>("RegisterNoLookup");

		/// <summary>
		/// Gets or sets value of property Id.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ReportFunctionalityId Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of property Name.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get { return GetValue(NameProperty); }
			set { SetValue(NameProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of property Title.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Title
		{
			get { return GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of property Level.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public SaveLevel Level
		{
			get { return GetValue(LevelProperty); }
			set { SetValue(LevelProperty, value); }
		}

		/// <summary>
		/// Gets or sets value of property FunctionalThemeIds.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public IList<ReportFunctionalThemeId> FunctionalThemeIds
		{
			get { return GetValue(FunctionalThemeIdsProperty); }
			set { SetValue(FunctionalThemeIdsProperty, value); }
		}

		/// <summary>
		/// Gets the value of property 'Lookups'.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<ReportLookupView> Lookups
		{
			get { return GetValue(LookupsProperty); }
		}

		/// <summary>
		/// Gets or sets value of property RegisterNoLookup.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNoLookup
		{
			get { return GetValue(RegisterNoLookupProperty); }
			set { SetValue(RegisterNoLookupProperty, value); }
		}

	}
}
