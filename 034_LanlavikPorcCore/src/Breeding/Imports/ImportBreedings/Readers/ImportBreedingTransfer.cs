using System;
using System.Xml.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
	#region ImportBreedingTransfer
	//-------------------------------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Classe ImportBreedingTransfer
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	//-------------------------------------------------------------------------------------------------------------------------------------------------------
	public class ImportBreedingTransfer
	{
		#region Accesseurs

		/// <summary>
		/// Identifiant de l'événement de sortie
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public Guid BreedingEventOutPutId { get; set; }

		/// <summary>
		/// Identifiant de l'événement d'entrée
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public Guid BreedingEventEntryId { get; set; }
		#endregion
	}
	#endregion
}
