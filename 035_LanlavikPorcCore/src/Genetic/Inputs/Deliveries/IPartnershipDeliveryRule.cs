using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Reports.Deliveries;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Reports;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
	/// <summary>Interface de règle métier de bon de livraison pour les conventions (toolkit)</summary>
	public interface IPartnershipDeliveryRule
	{
		/// <summary>Algorithme métier permettant de déclencher le remplissage des données pour les rapports nécessitant des valeurs uniques</summary>
		/// <param name="e"> NeedUniqueFieldsDataEventArgs</param>
		/// <param name="delivery">Bon de livraison</param>
		/// <param name="productionUnit">Unité de production</param>
		/// <param name="carrierThird">Tiers éleveur destinataire</param>
		/// <param name="registrationNo">Numéro d'enregistrement</param>
		/// <param name="userParameter">Paramétre utilisateur</param>
		void DeliveryReportNeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e,  Delivery delivery, ProductionUnit productionUnit, Third carrierThird,
			String registrationNo, PartnershipUserParameter userParameter);

		/// <summary>Chargement des libellés des chaque copie d'impression du bon de livraison</summary>
		/// <param name="preferenceDelivery">Préférence bon de livraison</param>
		/// <returns>Libellés</returns>
		List<ReportDeliveryCopyKindName> LoadReportDeliveryCopyKindNames(PreferenceDelivery preferenceDelivery);
		
		/// <summary>Algorithme métier permettant de déclencher le remplissage des données des rapports de bon de livraison</summary>
		/// <param name="e">NeedDataEventArgs[Iteration]</param>
		/// <param name="tattooings">Tatouages</param>
		/// <param name="breeds">Races</param>
		/// <param name="identificationKind">Moyen d'identification principal de l'unité de production</param>
		/// <param name="preferenceDelivery">Paramètres des bons de livraison</param>
		/// <param name="nbLinesPerPage">Nombre de lignes par page</param>
		void DeliveryReportNeedIterationData(NeedDataEventArgs<Iteration> e, IEnumerable<DeliveryTattooing> tattooings,
			IEnumerable<Breed> breeds, IdentificationKind identificationKind, PreferenceDelivery preferenceDelivery, Int32 nbLinesPerPage);
		
		/// <summary>
		/// Returns the resource identifier of the message asking the user to confirm printing of
		/// the given delivery note.
		/// </summary>
		String GetDeliveryReportConfirmPrintingRessourceId(Delivery delivery);
	}
}
