using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Health.Exports.ExportHealth
{
	public class UIExportHealthView : EntityViewBase<UIExportHealth>
	{
		public IViewBase<ExportDataTarget> Target
		{
			get
			{
				return GetValue(TargetProperty);
			}
		}
		
		public IViewBase<ExportDataFilter> Filter
		{
			get
			{
				return GetValue(FilterProperty);
			}
		}
		
		public string StatusLabel
		{
			get
			{
				if(IsError.GetValueOrDefault())
				{
					return ApplicationResources.Instance.GetString("Core.Health.Exports.ExportHealthReportControl.ErrorStatus");
				}
				return ApplicationResources.Instance.GetString("Core.Health.Exports.ExportHealthReportControl.SuccessStatus");
			}
		}
		
		public static readonly ViewBase<UIExportHealth>.EntityReferenceProperty<UIExportHealthView, ExportDataTarget, IViewBase<ExportDataTarget>> TargetProperty = new ViewBase<UIExportHealth>.EntityReferenceProperty<UIExportHealthView, ExportDataTarget, IViewBase<ExportDataTarget>>("Target");
		
		public static readonly ViewBase<UIExportHealth>.EntityReferenceProperty<UIExportHealthView, ExportDataFilter, IViewBase<ExportDataFilter>> FilterProperty = new ViewBase<UIExportHealth>.EntityReferenceProperty<UIExportHealthView, ExportDataFilter, IViewBase<ExportDataFilter>>("Filter");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIExportHealth, UIExportHealthView> UIExportHealthViewInstance = new EntityInstanceProperty<UIExportHealth, UIExportHealthView>();
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIExportHealth, UIExportHealthView, ExportHealthProductionUnit, ExportHealthProductionUnitView> ProductionUnitsProperty = new EntityListProperty<UIExportHealth, UIExportHealthView, ExportHealthProductionUnit, ExportHealthProductionUnitView>("ProductionUnits");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIExportHealth, UIExportHealthView, RepositoryConceptEntityKey> RepositoryExportKeyProperty = new EntityValueProperty<UIExportHealth, UIExportHealthView, RepositoryConceptEntityKey>("RepositoryExportKey");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIExportHealth, UIExportHealthView, string> ProgressFormatLabelProperty = new EntityValueProperty<UIExportHealth, UIExportHealthView, string>("ProgressFormatLabel");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIExportHealth, UIExportHealthView, bool?> IsErrorProperty = new EntityValueProperty<UIExportHealth, UIExportHealthView, bool?>("IsError");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIExportHealth, UIExportHealthView, string> ErrorMessageProperty = new EntityValueProperty<UIExportHealth, UIExportHealthView, string>("ErrorMessage");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIExportHealth, UIExportHealthView, Guid> TreatmentReportIdProperty = new EntityValueProperty<UIExportHealth, UIExportHealthView, Guid>("TreatmentReportId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<ExportHealthProductionUnitView> ProductionUnits
		{
			get
			{
				return GetValue(ProductionUnitsProperty);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RepositoryConceptEntityKey RepositoryExportKey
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
	}
}
