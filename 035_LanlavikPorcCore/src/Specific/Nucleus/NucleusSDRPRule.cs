/*
 * Adjusts the delivery-report fields that NucleusRule fills. The base method runs first, then one
 * field, UF_DELIVERY_Nucleus_SanitaryClause, is overwritten with a fixed resource string, and
 * every other field keeps whatever the base left in it.
 */
using Lanlavik.Data.Task;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Tasks;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries;
using Lanlavik.Porc.Core.Genetic.Reports.Deliveries;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription;
using System;
using System.Data;

namespace Lanlavik.Porc.Core.Specific.Nucleus
{
	public class NucleusSDRPRule : NucleusRule
	{
		#region Methods

		#region (Inherits from IPartnershipDeliveryRule)
		public override void DeliveryReportNeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e, Delivery delivery, Company.ProductionUnit productionUnit, Thirds.Third carrierThird, string registrationNo, PartnershipUserParameter userParameter)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			if (delivery == null)
			{
				throw new ArgumentNullException("delivery");
			}
			if (productionUnit == null)
			{
				throw new ArgumentNullException("productionUnit");
			}

			// The base call must come before the loop, otherwise a value the base writes to the
			// sanitary clause field would replace the one set here.
			base.DeliveryReportNeedUniqueFieldsData(e, delivery, productionUnit, carrierThird, registrationNo, userParameter);

			foreach (FieldData fieldData in e.FieldsData)
			{
				string fieldConstant = fieldData.Field.Name;

				// Names are matched exactly and case-sensitively, so a field named with different
				// casing keeps the base value.
				switch (fieldConstant)
				{
					case "UF_DELIVERY_Nucleus_SanitaryClause":
						fieldData.Value = ApplicationResources.Instance.GetString("Core.Genetic.Reports.Deliveries.ReportDeliveryNucleus.SanitaryClauseSRDPEQS");
						break;
				}
			}
		}
		#endregion

		#endregion
	}
}
