#region Generated Code

using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery
{
	#region ImportDeliveryReportView

	/// <summary>
	/// Vue automatique de l'entité NSP.NH.ImportDeliveries.BusinessEntities.ImportDelivery.ImportDeliveryReport.
	/// </summary>
	public partial class ImportDeliveryReportView
	{
		/// <summary>Permet d'accéder directement à l'instance de la classe ImportDeliveryReport.</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ImportDeliveryReport, ImportDeliveryReportView> ImportDeliveryReportViewInstance =
			new EntityInstanceProperty<ImportDeliveryReport, ImportDeliveryReportView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView> ImportedBreedersProperty =
			new EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView>("ImportedBreeders");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView> RefusedBreedersSexProperty =
			new EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView>("RefusedBreedersSex");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView> RefusedBreedersAdditionalNoProperty =
			new EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView>("RefusedBreedersAdditionalNo");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView> RefusedBreedersExistProperty =
			new EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView>("RefusedBreedersExist");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView> RefusedBreedersOthersProperty =
			new EntityListProperty<ImportDeliveryReport, ImportDeliveryReportView, ImportDeliveryBreeder, ImportDeliveryBreederView>("RefusedBreedersOthers");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryReport, ImportDeliveryReportView, Boolean?> IsCanceledProperty =
			new EntityValueProperty<ImportDeliveryReport, ImportDeliveryReportView, Boolean?>("IsCanceled");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<ImportDeliveryBreederView> ImportedBreeders { get { return GetValue(ImportedBreedersProperty); } }
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<ImportDeliveryBreederView> RefusedBreedersSex { get { return GetValue(RefusedBreedersSexProperty); } }
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<ImportDeliveryBreederView> RefusedBreedersAdditionalNo { get { return GetValue(RefusedBreedersAdditionalNoProperty); } }
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<ImportDeliveryBreederView> RefusedBreedersExist { get { return GetValue(RefusedBreedersExistProperty); } }
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<ImportDeliveryBreederView> RefusedBreedersOthers { get { return GetValue(RefusedBreedersOthersProperty); } }
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Boolean? IsCanceled
		{
			get { return GetValue(IsCanceledProperty); }
			set {  SetValue(IsCanceledProperty, value); }
		}
	}

	#endregion ImportDeliveryReportView
}

#endregion Generated Code
