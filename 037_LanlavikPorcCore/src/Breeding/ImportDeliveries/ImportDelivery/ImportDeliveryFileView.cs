using System;
using Lanlavik.Porc.Core.Breeding.ImportDeliveries.Readers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery
{
	#region ImportDeliveryFileView

	/// <summary>
	/// Vue automatique de l'entité NSP.NH.ImportDeliveries.BusinessEntities.ImportDelivery.ImportDeliveryFile.
	/// </summary>
	public partial class ImportDeliveryFileView : EntityViewBase<ImportDeliveryFile>
	{
		/// <summary>
		/// Declared by hand as a view-level property, unlike the generated entity properties; the
		/// reader and validity flags beside it are plain properties.
		/// </summary>
		public static readonly ViewValueProperty<ImportDeliveryFileView, String> FormatVersionProperty =
			new ViewValueProperty<ImportDeliveryFileView, String>("FormatVersion");

		/// <summary>Lecteur du fichier d'import actuel</summary>
		public IImportDeliveryReader Reader { get; set; }

		/// <summary>Le fichier sélectionné est considéré comme valide</summary>
		public Boolean IsFileValid { get; set; }

		/// <summary>Version du fichier d'import</summary>
		public String FormatVersion
		{
			// Goes through the view property store rather than a backing field, so changes flow
			// like the generated properties.
			get { return GetValue(FormatVersionProperty); }
			set { SetValue(FormatVersionProperty, value); }
		}
	}

	#endregion ImportDeliveryFileView
}
