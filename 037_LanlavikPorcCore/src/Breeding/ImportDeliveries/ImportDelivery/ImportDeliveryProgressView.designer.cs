#region Generated Code

using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery
{
	#region ImportDeliveryProgressView

	/// <summary>
	/// Vue automatique de l'entité NSP.PO.ImportDeliveries.BusinessEntities.ImportDelivery.ImportDeliveryProgress.
	/// </summary>
	public partial class ImportDeliveryProgressView : EntityViewBase<ImportDeliveryProgress>
	{
		/// <summary>Permet d'accéder directement à l'instance de la classe ImportDeliveryProgress.</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ImportDeliveryProgress, ImportDeliveryProgressView> ImportDeliveryProgressViewInstance =
			new EntityInstanceProperty<ImportDeliveryProgress, ImportDeliveryProgressView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryProgress, ImportDeliveryProgressView, Int32?> PercentValueProperty =
			new EntityValueProperty<ImportDeliveryProgress, ImportDeliveryProgressView, Int32?>("PercentValue");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportDeliveryProgress, ImportDeliveryProgressView, String> LabelProperty =
			new EntityValueProperty<ImportDeliveryProgress, ImportDeliveryProgressView, String>("Label");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Int32? PercentValue
		{
			get { return GetValue(PercentValueProperty); }
			set {  SetValue(PercentValueProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String Label
		{
			get { return GetValue(LabelProperty); }
			set {  SetValue(LabelProperty, value); }
		}
	}

	#endregion ImportDeliveryProgressView
}

#endregion Generated Code
