using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common
{
	/// <summary>
	/// Contexte de préférences, utilisé par le PO Desktop et par les services métiers du PO Web
	/// </summary>
	[DataContract]
	public sealed class POContext 
	{
		/// <summary>
		/// Identifiant de la FarmGroup de la production utilisé seulement dans le cas où les préférences métier doivent être considérées au niveau de la FarmGroup
		/// </summary>
		[DataMember]
		public Guid? FarmGroupId { get; set; }


		/// <summary>
		/// Identifiant de l'élevage. Permet d'accéder aux préférences définies au niveau de l'élevage, seulement dans le cas où les préférences métier sont considérées au niveau de l'élevage
		/// </summary>
		[DataMember]
		public Guid? FarmId { get; set; }

		/// <summary>
		/// Identifiant de la production utilisée pour la lecture des préférences définies au niveau de la production
		/// </summary>
		[DataMember]
		public Guid? ProductionUnitId { get; set; }

		/// <summary>
		/// Identifiant de l'utilisateur courant
		/// </summary>
		[DataMember]
		public Guid UserId { get; set; }

		/// <summary>
		/// Identifiant de la FarmGroup dont l'utilisateur courant est membre. Donnée inscrite sur la fiche users
		/// </summary>
		[DataMember]
		public Guid? UserFarmGroupId { get; set; }

		/// <summary>
		/// Identifiant du profil utilisateur courant, permet de récupérer la préférences en fonction du profil
		/// </summary>
		[DataMember]
		public Guid ProfileId { get; set; } 
	}
}
