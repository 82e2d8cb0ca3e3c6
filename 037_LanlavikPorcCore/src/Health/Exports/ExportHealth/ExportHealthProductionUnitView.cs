using System.CodeDom.Compiler;
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Health.Exports.ExportHealth
{
	[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public class ExportHealthProductionUnitView : EntityViewBase<ExportHealthProductionUnit>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView> ExportHealthProductionUnitViewInstance = new EntityInstanceProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView>();
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, Guid> IdProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, Guid>("Id");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string> SiteNumberProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string>("SiteNumber");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string> NameProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string>("Name");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string> FarmNameProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string>("FarmName");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, DateTime?> LastTreatmentDateProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, DateTime?>("LastTreatmentDate");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, DateTime?> LastExportDateProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, DateTime?>("LastExportDate");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, DateTime?> LastExportStartDateProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, DateTime?>("LastExportStartDate");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, DateTime?> LastExportEndDateProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, DateTime?>("LastExportEndDate");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string> AddressProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string>("Address");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string> CityNameProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string>("CityName");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string> PostalCodeProperty = new EntityValueProperty<ExportHealthProductionUnit, ExportHealthProductionUnitView, string>("PostalCode");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid Id
		{
			get
			{
				return GetValue(IdProperty);
			}

			set
			{
				SetValue(IdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string SiteNumber
		{
			get
			{
				return GetValue(SiteNumberProperty);
			}

			set
			{
				SetValue(SiteNumberProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get
			{
				return GetValue(NameProperty);
			}

			set
			{
				SetValue(NameProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FarmName
		{
			get
			{
				return GetValue(FarmNameProperty);
			}

			set
			{
				SetValue(FarmNameProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? LastTreatmentDate
		{
			get
			{
				return GetValue(LastTreatmentDateProperty);
			}

			set
			{
				SetValue(LastTreatmentDateProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? LastExportDate
		{
			get
			{
				return GetValue(LastExportDateProperty);
			}

			set
			{
				SetValue(LastExportDateProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? LastExportStartDate
		{
			get
			{
				return GetValue(LastExportStartDateProperty);
			}

			set
			{
				SetValue(LastExportStartDateProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? LastExportEndDate
		{
			get
			{
				return GetValue(LastExportEndDateProperty);
			}

			set
			{
				SetValue(LastExportEndDateProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Address
		{
			get
			{
				return GetValue(AddressProperty);
			}

			set
			{
				SetValue(AddressProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string CityName
		{
			get
			{
				return GetValue(CityNameProperty);
			}

			set
			{
				SetValue(CityNameProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string PostalCode
		{
			get
			{
				return GetValue(PostalCodeProperty);
			}

			set
			{
				SetValue(PostalCodeProperty, value);
			}
		}
	}
}
