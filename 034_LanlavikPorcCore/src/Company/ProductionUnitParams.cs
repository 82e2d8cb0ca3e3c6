/*
 * Filter options for production unit queries: boolean restrictions that default to false, one
 * activity, and a list of ids to exclude.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Company
{
	public class ProductionUnitParams
	{
		public bool OnlyActive { get; set; }
		/// <summary>
		/// This is a non-nullable enum, so it always carries a value; when it is not set, that
		/// value is the enum's zero value.
		/// </summary>
		public ProductionUnitActivity Activity { get; set; }
		public bool OnlyInPortFolio { get; set; }
		public bool OnlyDelegationAccess { get; set; }

		/// <summary>
		/// Ne retourne que les enregistrements ayant un SIRET<br/>
		/// Opération SQL : IS NOT NULL
		/// </summary>
		public bool OnlySiteNumber { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> OnlyNotInList { get; set; }

		public bool OnlyBatchManagement { get; set; }
		
		public bool OnlyInputCovering { get; set; }

		public bool OnlyInputLocalization { get; set; }

		/// <summary>
		/// OnlyNotInList starts empty, so an exclusion list that is never set is empty rather than
		/// null.
		/// </summary>
		public ProductionUnitParams()
		{
			OnlyNotInList = new List<Guid>();
		}
	}
}
