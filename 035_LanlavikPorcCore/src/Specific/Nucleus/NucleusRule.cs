/*
 * Supplies the Nucleus delivery report's content. It gives a resource id for the print
 * confirmation, the list of enabled copy kinds, row data for the copy-kind and tattooed-item
 * iterations, and values for the title, number and sanitary clause fields. Each report callback
 * receives event args, switches on the iteration or field name, and sets a data source or value.
 * Names it does not handle are left untouched. All labels are resolved through one resource key
 * prefix.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries;
using Lanlavik.Porc.Core.Genetic.Reports.Deliveries;
using Lanlavik.Porc.Core.Specific.Topigs;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Specific.Nucleus
{
	/// <summary>
	/// Delivery report rules for the Nucleus partnership: its labels come from the
	/// ReportDeliveryNucleus resources; variants (SDRP) override the unique fields.
	/// </summary>
	public class NucleusRule : IPartnershipDeliveryRule
	{
		/// <summary>
		/// Every resource key is this prefix plus a suffix, so "Title" resolves
		/// "Core.Genetic.Reports.Deliveries.ReportDeliveryNucleus.Title".
		/// </summary>
		private const string ResourcePrefix = "Core.Genetic.Reports.Deliveries.ReportDeliveryNucleus.";

		public string GetDeliveryReportConfirmPrintingRessourceId(Delivery delivery)
		{
			// Returns the key itself, not the resolved text, and the delivery argument does not
			// change it.
			return ResourcePrefix + "ConfirmBeforePrinting";
		}

		/// <summary>
		/// One copy entry for each copy kind enabled in the preferences, in the kinds' order.
		/// </summary>
		public List<ReportDeliveryCopyKindName> LoadReportDeliveryCopyKindNames(PreferenceDelivery preferenceDelivery)
		{
			// Item1 is the enabled flag, Item2 the kind, Item3 the resource suffix; the list order
			// is the output order, and the driver copy uses the carrier label.
			var kinds = new List<Tuple<bool, ReportDeliveryCopyKind, string>>
			{
				Tuple.Create(preferenceDelivery.DeliveryCopyBreeding, ReportDeliveryCopyKind.Breeding, "DeliveryCopyKindBreeding"),
				Tuple.Create(preferenceDelivery.DeliveryCopySeller, ReportDeliveryCopyKind.Seller, "DeliveryCopyKindSeller"),
				Tuple.Create(preferenceDelivery.DeliveryCopyPurchaser, ReportDeliveryCopyKind.Purchaser, "DeliveryCopyKindPurchaser"),
				Tuple.Create(preferenceDelivery.DeliveryCopyDriver, ReportDeliveryCopyKind.Driver, "DeliveryCopyKindCarrier")
			};
			// With only Seller and Driver enabled, this yields two entries, Seller then Driver,
			// each with the enum value as KindId.
			return kinds.Where(kind => kind.Item1)
						.Select(kind => new ReportDeliveryCopyKindName { KindId = (int)kind.Item2, KindName = ApplicationResources.Instance.GetString(ResourcePrefix + kind.Item3) })
						.ToList();
		}

		public void DeliveryReportNeedIterationData(NeedDataEventArgs<Iteration> e, IEnumerable<DeliveryTattooing> tattooings, IEnumerable<Breed> breeds, IdentificationKind identificationKind, PreferenceDelivery preferenceDelivery, int nbLinesPerPage)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// Any other iteration name leaves DataSource as it was.
			switch (e.Iteration.Name)
			{
				case "DELIVERYCOPYKIND":
					e.DataSource = new ListDataReader<ReportDeliveryCopyKindName>(LoadReportDeliveryCopyKindNames(preferenceDelivery));
					break;
				case "DELIVERYTATTOOEDITEM":
					// The lambda captures this counter, so LineNo runs 1, 2, 3… in tattooing
					// order; the ToList call enumerates once right away, so the numbers are fixed
					// before the reader uses them.
					int nbLine = 0;
					e.DataSource = new ListDataReader<ReportDeliveryTattooing>(tattooings.Select(tattooing =>
					{
						// A tattooing whose breed is not found gets an empty breed name and code,
						// and one without a sex gets a null SexName.
						Breed breed = breeds.FirstOrDefault(item => item.Id.IsEqual(tattooing.BreedId));
						return new ReportDeliveryTattooing
						{
							LineNo = ++nbLine,
							TattooingNo = TopigsRule.GetFmtAdditionnalNoWithSeparators(tattooing.TattooingNo, '.', '.', identificationKind),
							RegisterNo = tattooing.RegisterNo,
							SexName = tattooing.Sex.HasValue ? tattooing.Sex.Value.GetResourceString() : null,
							BirthDate = tattooing.BirthDate,
							BreedName = breed == null ? string.Empty : breed.Name,
							BreedCode = breed == null ? string.Empty : breed.Code
						};
					}).ToList());
					break;
			}
		}

		/// <summary>
		/// Fills the delivery's title, number and sanitary clause.
		/// </summary>
		public virtual void DeliveryReportNeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e, Delivery delivery, Company.ProductionUnit productionUnit, Thirds.Third carrierThird, string registrationNo, PartnershipUserParameter userParameter)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// Delivery is checked up front even though only the number field reads it.
			if (delivery == null)
			{
				throw new ArgumentNullException("delivery");
			}

			// Fields with other names keep their existing value; subclasses may override this
			// virtual method to fill more fields.
			foreach (FieldData fieldData in e.FieldsData)
			{
				switch (fieldData.Field.Name)
				{
					case "UF_DELIVERY_Nucleus_Title":
						fieldData.Value = ApplicationResources.Instance.GetString(ResourcePrefix + "Title");
						break;
					case "UF_DELIVERY_Nucleus_DeliveryNo":
						fieldData.Value = delivery.DeliveryNo;
						break;
					case "UF_DELIVERY_Nucleus_SanitaryClause":
						fieldData.Value = ApplicationResources.Instance.GetString(ResourcePrefix + "SanitaryClause");
						break;
				}
			}
		}
	}
}
