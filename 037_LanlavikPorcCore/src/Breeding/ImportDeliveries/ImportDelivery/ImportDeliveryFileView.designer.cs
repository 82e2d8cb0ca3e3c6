#region Generated Code

using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery
{
	#region ImportDeliveryFileView

	/// <summary>
	/// Vue automatique de l'entité NSP.NH.ImportDeliveries.BusinessEntities.ImportDelivery.ImportDeliveryFile.
	/// </summary>
	public partial class ImportDeliveryFileView
	{
		/// <summary>Permet d'accéder directement à l'instance de la classe ImportDeliveryFile.</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ImportDeliveryFile, ImportDeliveryFileView> ImportDeliveryFileViewInstance =
			new EntityInstanceProperty<ImportDeliveryFile, ImportDeliveryFileView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryFile, ImportDeliveryFileView, Guid> ProductionUnitIdProperty =
			new EntityValueProperty<ImportDeliveryFile, ImportDeliveryFileView, Guid>("ProductionUnitId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryFile, ImportDeliveryFileView, String> FileNameProperty =
			new EntityValueProperty<ImportDeliveryFile, ImportDeliveryFileView, String>("FileName");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryFile, ImportDeliveryFileView, DateTime?> FileDateProperty =
			new EntityValueProperty<ImportDeliveryFile, ImportDeliveryFileView, DateTime?>("FileDate");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryFile, ImportDeliveryFileView, Int64?> FileSizeProperty =
			new EntityValueProperty<ImportDeliveryFile, ImportDeliveryFileView, Int64?>("FileSize");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ProductionUnitId
		{
			get { return GetValue(ProductionUnitIdProperty); }
			set {  SetValue(ProductionUnitIdProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String FileName
		{
			get { return GetValue(FileNameProperty); }
			set {  SetValue(FileNameProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? FileDate
		{
			get { return GetValue(FileDateProperty); }
			set {  SetValue(FileDateProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Int64? FileSize
		{
			get { return GetValue(FileSizeProperty); }
			set {  SetValue(FileSizeProperty, value); }
		}
	}

	#endregion ImportDeliveryFileView
}

#endregion Generated Code
