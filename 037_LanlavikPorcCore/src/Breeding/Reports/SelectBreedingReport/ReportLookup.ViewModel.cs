using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReport
{
	/// <summary>
	/// View of entity 'ReportLookup'.
	/// </summary>
	public partial class ReportLookupView: EntityViewBase<ReportLookup>
	{
		/// <summary>
		/// View instance for entity 'ReportLookup'.
		/// </summary>
		public static readonly EntityInstanceProperty<ReportLookup, ReportLookupView> ReportLookupViewInstance = new EntityInstanceProperty<ReportLookup, ReportLookupView>();
		public static readonly ViewValueProperty<ReportLookupView, RightType> ListRightTypeProperty = new ViewValueProperty<ReportLookupView, RightType>("ListRightType");
		public static readonly ViewCommandProperty<ReportLookupView> SelectSowsCommandProperty = new ViewCommandProperty<ReportLookupView>("SelectSowsCommand", SelectSowsCommandProperty_Execute);
		/// <summary>
		/// LookupKind property.
		/// </summary>
		public static readonly EntityValueProperty<ReportLookup, ReportLookupView, string> LookupKindProperty = new EntityValueProperty<ReportLookup, ReportLookupView, string>("LookupKind");

		/// <summary>
		/// Name property.
		/// </summary>
		public static readonly EntityValueProperty<ReportLookup, ReportLookupView, string> NameProperty = new EntityValueProperty<ReportLookup, ReportLookupView, string>("Name");

		/// <summary>
		/// IconName property.
		/// </summary>
		public static readonly EntityValueProperty<ReportLookup, ReportLookupView, string> IconNameProperty = new EntityValueProperty<ReportLookup, ReportLookupView, string>("IconName");

		public object CommandIcon
		{
			get
			{
				return ThemeHelper.FindResource(IconName);
			}
		}

		public string CommandName
		{
			get
			{
				return ApplicationResources.Instance.GetString(Name);
			}
		}

		public RightType ListRightType
		{
			get
			{
				return GetValue<RightType>(ListRightTypeProperty);
			}
			set
			{
				SetValue(ListRightTypeProperty, value);
			}
		}

		public ViewCommand SelectSowsCommand
		{
			get
			{
				return GetValue(SelectSowsCommandProperty);
			}
		}

		private static void SelectSowsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ReportLookupView> e)
		{
			SelectBreedingReportModule obj = e.EntityView.Module as SelectBreedingReportModule;
			obj.SelectSows(e.EntityView.LookupKind);
		}

		/// <summary>
		/// Gets or sets value of property LookupKind.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string LookupKind
		{
			get { return GetValue(LookupKindProperty); }
			set { SetValue(LookupKindProperty, value); }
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
		/// Gets or sets value of property IconName.
		/// </summary> 
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string IconName
		{
			get { return GetValue(IconNameProperty); }
			set { SetValue(IconNameProperty, value); }
		}
	}
}
