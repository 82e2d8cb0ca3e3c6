/*
 * Holds two types: PartnershipActivation, which gives a partnership's activation level and the
 * production units it covers, and PartnershipCompanyLookupParams, a list of ids for a lookup. Both
 * constructors start their lists empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
	[DataContract]
	public class PartnershipActivation
	{
		[DataMember]
		public Guid PartnershipId { get; set; }
		[DataMember]
		public PartnershipLevel ActivationLevel { get; set; }

		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
		public List<Guid> ProductionUnitIds { get; set; }

		public PartnershipActivation()
		{
			ProductionUnitIds = new List<Guid>();
		}
	}

	/// <summary>
	/// Carries no DataContract attribute, unlike the class above.
	/// </summary>
	public class PartnershipCompanyLookupParams
	{
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
		public List<Guid> Ids { get; set; }

		public PartnershipCompanyLookupParams()
		{
			Ids = new List<Guid>();
		}
	}
}
