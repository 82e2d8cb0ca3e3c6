using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Reports;

namespace Lanlavik.Porc.Core.Common.Views
{
	/// <summary>
	/// Vue PO représentant une liste filtrée et triée (donnée utilisateur)
	/// Correspond à une ligne dans la table "Views" en BDD
	/// </summary>
	[DataContract]
  // ReSharper disable once InconsistentNaming
	public class View
	{
		/// <summary>
		/// Identifiant de la vue
		/// </summary>
		[DataMember, Key]
		public Guid Id { get; set; }

		/// <summary>
		/// Nom de la vue. Nom 'technique', différent du libellé affiché au client
		/// </summary>
		[DataMember]
		public string Name { get; set; }

		/// <summary>
		/// Identifiant du formulaire PO associé à la vue (p.e. "Lanlavik.Porc.UI.Control.Views.Breeding.AnimalFarm") 
		/// </summary>
		[DataMember]
		public string FormId { get; set; }

		/// <summary>
		/// Version du formulaire PO associé à la vue 
		/// </summary>
		[DataMember]
		public Version FormVersion { get; set; }

		/// <summary>
		/// Etat des menus défilants (filtre, tri, ...) et valeur minimale (et max, le cas échéant) du scroller de pages de la vue
		/// </summary>
		[DataMember]
		public ViewData Data { get; set; }

		/// <summary>
		/// Identifie s'il s'agit de la dernière vue utilisée par un utilisateur (quel que soit le FormId) 
		/// </summary>
		[DataMember]
		public bool IsLastUsed { get; set; }

        /// <summary>
        /// Type de vue : Usine ou Utilisateur
        /// </summary>
        [DataMember]
        public ViewKind Kind { get; set; }

        /// <summary>
        /// Identifiant de la vue usine (si Kind = Factory)
        ///   Peut être laissé à null (la vue sera créée en BD sans ce lien)
        /// </summary>
        [DataMember]
        public Guid? FactoryViewId { get; set; }

        /// <summary>
        /// Indique si la vue usine associée (si Kind = Factory et FactoryViewId renseigné) doit être remplacée par cette vue
        /// </summary>
        [DataMember]
        public bool ReplaceFactoryView { get; set; }

        /// <summary>
        /// Paramètres d'impression
        /// </summary>
        [DataMember]
        public ReportSetting PrinterOrientation { get; set; }
    }
}
