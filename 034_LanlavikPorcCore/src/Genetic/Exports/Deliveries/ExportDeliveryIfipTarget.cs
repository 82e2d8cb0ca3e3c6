using Lanlavik.Porc.Core.Common.ExportDatas;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries
{
	/// <summary>
	/// Where the export goes: a file path and file name, or an e-mail address, chosen by
	/// TargetKind.
	/// </summary>
	public class ExportDeliveryIfipTarget : ExportDataTarget
	{
		public ExportDataTargetKind TargetKind { get; set; }
		public string Path { get; set; }
		public string FileName { get; set; }
		public string Email { get; set; }
		/// <summary>
		/// Indique si le fichier à envoyer doit être compressé <br/>
		/// Le fichier aura alors l'extension *.ZIP
		/// </summary>
		public bool IsCompress { get; set; }

		public ExportDeliveryIfipTarget()
		{
			// Compression is on by default, so the file gets the .ZIP extension unless this is
			// turned off.
			IsCompress = true;
		}
	}
}
