#region Generated Code

using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery
{
	#region ImportDeliveryGenealogyView

	/// <summary>
	/// Vue automatique de l'entité NSP.NH.ImportDeliveries.BusinessEntities.ImportDelivery.ImportDeliveryGenealogy.
	/// </summary>
	public partial class ImportDeliveryGenealogyView : EntityViewBase<ImportDeliveryGenealogy>
	{
		/// <summary>Permet d'accéder directement à l'instance de la classe ImportDeliveryGenealogy.</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView> ImportDeliveryGenealogyViewInstance =
			new EntityInstanceProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, Guid> IdProperty =
			new EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, Guid>("Id");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, Guid> ProductionUnitIdProperty =
			new EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, Guid>("ProductionUnitId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, String> AdditionalNoProperty =
			new EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, String>("AdditionalNo");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, String> OriginSiteNumberProperty =
			new EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, String>("OriginSiteNumber");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, Sex?> SexProperty =
			new EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, Sex?>("Sex");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, String> BreedCodeProperty =
			new EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, String>("BreedCode");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, DateTime?> BirthDateProperty =
			new EntityValueProperty<ImportDeliveryGenealogy, ImportDeliveryGenealogyView, DateTime?>("BirthDate");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid Id
		{
			get { return GetValue(IdProperty); }
			set {  SetValue(IdProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ProductionUnitId
		{
			get { return GetValue(ProductionUnitIdProperty); }
			set {  SetValue(ProductionUnitIdProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String AdditionalNo
		{
			get { return GetValue(AdditionalNoProperty); }
			set {  SetValue(AdditionalNoProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String OriginSiteNumber
		{
			get { return GetValue(OriginSiteNumberProperty); }
			set {  SetValue(OriginSiteNumberProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Sex? Sex
		{
			get { return GetValue(SexProperty); }
			set {  SetValue(SexProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String BreedCode
		{
			get { return GetValue(BreedCodeProperty); }
			set {  SetValue(BreedCodeProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? BirthDate
		{
			get { return GetValue(BirthDateProperty); }
			set {  SetValue(BirthDateProperty, value); }
		}
	}

	#endregion ImportDeliveryGenealogyView
}

#endregion Generated Code
