/*
 * Turns an import delivery report into localized display strings: each property reads a breeder
 * list count or the cancel flag and passes it with a resource key to ApplicationResources. The
 * lists and IsCanceled come from the generated part of the class.
 */
using System;
using Lanlavik.Windows.Data;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery
{
	#region ImportDeliveryReportView

	/// <summary>
	/// Vue automatique de l'entité NSP.NH.ImportDeliveries.BusinessEntities.ImportDelivery.ImportDeliveryReport.
	/// </summary>
	public partial class ImportDeliveryReportView : EntityViewBase<ImportDeliveryReport>
	{
		#region Propriétés calculées

		public String StatusLabel
		{
			get
			{
				// IsCanceled is nullable, so null and false both show the finished status; only
				// true shows cancelled.
				return IsCanceled == true
					? ApplicationResources.Instance.GetString("Core.Breeding.ImportDeliveries.ImportDeliveryReportControl.CancelledStatus")
					: ApplicationResources.Instance.GetString("Core.Breeding.ImportDeliveries.ImportDeliveryReportControl.FinishedStatus");
			}
		}

		public String ImportedResultLabel
		{
			get
			{
				return ApplicationResources.Instance.GetString(
					"Core.Breeding.ImportDeliveries.ImportDeliveryReportControl.ImportedResult",
					ImportedBreeders.Count);
			}
		}

		public String RefusedResultLabel
		{
			get
			{
				// Sums all four refused lists, including RefusedBreedersOthers, which has no label
				// of its own; e.g. 2 sex, 1 number, 3 existing and 0 others give 6.
				var nbRefusedResult = RefusedBreedersSex.Count + RefusedBreedersAdditionalNo.Count + RefusedBreedersExist.Count + RefusedBreedersOthers.Count;

				return ApplicationResources.Instance.GetString(
					"Core.Breeding.ImportDeliveries.ImportDeliveryReportControl.RefusedResult",
					nbRefusedResult);
			}
		}

		public String RefusedResultSexLabel
		{
			get
			{
				// Each per-reason label shows one list's count, so the shown reasons add up to the
				// total minus the others list.
				return ApplicationResources.Instance.GetString(
					"Core.Breeding.ImportDeliveries.ImportDeliveryReportControl.RefusedResultSex",
					RefusedBreedersSex.Count);
			}
		}

		public String RefusedResultAdditionalNoLabel
		{
			get
			{
				return ApplicationResources.Instance.GetString(
					"Core.Breeding.ImportDeliveries.ImportDeliveryReportControl.RefusedResultAdditionalNo",
					RefusedBreedersAdditionalNo.Count);
			}
		}

		public String RefusedResultExistLabel
		{
			get
			{
				return ApplicationResources.Instance.GetString(
					"Core.Breeding.ImportDeliveries.ImportDeliveryReportControl.RefusedResultExist",
					RefusedBreedersExist.Count);
			}
		}

		#endregion Propriétés calculées
	}

	#endregion ImportDeliveryReportView
}
