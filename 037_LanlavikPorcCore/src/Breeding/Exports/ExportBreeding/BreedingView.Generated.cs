using System;
using System.CodeDom.Compiler;
using System.Text;
using Lanlavik;
using Lanlavik.Runtime;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
	public class UIExportBreedingView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding>
	{
#region TargetProperty
		public global::Lanlavik.Windows.Data.Internal.IViewBase<global::Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTarget> Target
		{
			get
			{
				return GetValue(TargetProperty);
			}
		}
        public static readonly global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding>.EntityReferenceProperty<UIExportBreedingView, Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTarget, Lanlavik.Windows.Data.Internal.IViewBase<Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTarget>> TargetProperty = new global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding>.EntityReferenceProperty<UIExportBreedingView, Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTarget, Lanlavik.Windows.Data.Internal.IViewBase<Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTarget>>("Target");
#endregion

#region FilterProperty
		public global::Lanlavik.Windows.Data.Internal.IViewBase<global::Lanlavik.Porc.Core.Common.ExportDatas.ExportDataFilter> Filter
		{
			get
			{
				return GetValue(FilterProperty);
			}
		}
        public static readonly global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding>.EntityReferenceProperty<UIExportBreedingView, Lanlavik.Porc.Core.Common.ExportDatas.ExportDataFilter, Lanlavik.Windows.Data.Internal.IViewBase<Lanlavik.Porc.Core.Common.ExportDatas.ExportDataFilter>> FilterProperty = new global::Lanlavik.Windows.Data.Internal.ViewBase<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding>.EntityReferenceProperty<UIExportBreedingView, Lanlavik.Porc.Core.Common.ExportDatas.ExportDataFilter, Lanlavik.Windows.Data.Internal.IViewBase<Lanlavik.Porc.Core.Common.ExportDatas.ExportDataFilter>>("Filter");
#endregion

#region StatusLabelProperty
		public string StatusLabel
		{
		    get{ return this.IsError == true ? Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingReportControl.ErrorStatus") : Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingReportControl.SuccessStatus"); }
		}
#endregion

#region UIExportBreedingViewInstanceProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, UIExportBreedingView> UIExportBreedingViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, UIExportBreedingView>();
#endregion

#region ProductionUnitsProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Windows.Data.ListView<ExportBreedingProductionUnitView> ProductionUnits
		{
			get
			{
				return GetValue(ProductionUnitsProperty);
			}
		}
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreedingProductionUnit, ExportBreedingProductionUnitView> ProductionUnitsProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreedingProductionUnit, ExportBreedingProductionUnitView>("ProductionUnits");
#endregion

#region RepositoryExportKeyProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey RepositoryExportKey
        {
        	get
        	{
        		return GetValue(RepositoryExportKeyProperty);
        	}
        	set
        	{
        		SetValue(RepositoryExportKeyProperty, value);
        	}
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> RepositoryExportKeyProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>("RepositoryExportKey");
#endregion

#region ProgressFormatLabelProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ProgressFormatLabel
        {
        	get
        	{
        		return GetValue(ProgressFormatLabelProperty);
        	}
        	set
        	{
        		SetValue(ProgressFormatLabelProperty, value);
        	}
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, string> ProgressFormatLabelProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, string>("ProgressFormatLabel");
#endregion

#region IsErrorProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsError
        {
        	get
        	{
        		return GetValue(IsErrorProperty);
        	}
        	set
        	{
        		SetValue(IsErrorProperty, value);
        	}
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, bool?> IsErrorProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, bool?>("IsError");
#endregion

#region ErrorMessageProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ErrorMessage
        {
        	get
        	{
        		return GetValue(ErrorMessageProperty);
        	}
        	set
        	{
        		SetValue(ErrorMessageProperty, value);
        	}
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, string> ErrorMessageProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, string>("ErrorMessage");
#endregion

#region TreatmentReportIdProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid TreatmentReportId
        {
        	get
        	{
        		return GetValue(TreatmentReportIdProperty);
        	}
        	set
        	{
        		SetValue(TreatmentReportIdProperty, value);
        	}
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, Guid> TreatmentReportIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreeding, global::Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding.UIExportBreedingView, Guid>("TreatmentReportId");
#endregion

#region Constructors
        public UIExportBreedingView()
        {
        }
#endregion
	}
}
