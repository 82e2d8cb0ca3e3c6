/*
 * Serializable production unit tied to a farm through FarmId and to a site through SiteId. It
 * holds its numbers, contact details, activities and status flags. Contract names are single
 * letters assigned independently of declaration order, so SiteId uses "Q" even though it is
 * declared second.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Company
{
	[DataContract(Name = "PU")]
	public class ProductionUnit
	{
		[DataMember(Name = "A")]
		[Key]
		public Guid Id { get; set; }

		[DataMember(Name = "Q")]
		public Guid SiteId { get; set; }

		[DataMember(Name = "B")]
		public Guid FarmId { get; set; }

		[DataMember(Name = "C")]
		public string Name { get; set; }

		[DataMember(Name = "D")]
		public string SiteNumber { get; set; }

		[DataMember(Name = "E")]
		public string CompanyNumber { get; set; }

		[DataMember(Name = "F")]
		public string LivestockNumber { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember(Name = "G")]
		public List<ProductionUnitActivity> Activities { get; set; }

		[DataMember(Name = "H")]
		public ProductionUnitType ProductionUnitType { get; set; }

		[DataMember(Name = "I")]
		public PostalAddress Address { get; set; }

		[DataMember(Name = "J")]
		public string Tel { get; set; }

		[DataMember(Name = "K")]
		public string Mobile { get; set; }

		[DataMember(Name = "L")]
		public string Fax { get; set; }

		[DataMember(Name = "M")]
		public string EMail { get; set; }

		[DataMember(Name = "N")]
		public bool IsMain { get; set; }

		[DataMember(Name = "O")]
		public bool IsActive { get; set; }

		[DataMember(Name = "P")]
		public ProductionUnitSpecialization? Specialization { get; set; }

		/// <summary>
		/// Unlike the other members, these two dates have no explicit Name, so they serialize under
		/// their property names. The same pair makes up ProductionUnitLastEventDates.
		/// </summary>
		[DataMember]
		public DateTime? ObservationDateMax { get; set; }

		[DataMember]
		public DateTime? LastWeaningDate { get; set; }

		/// <summary>
		/// Activities starts empty so callers can add to it directly; Address and the string fields
		/// stay null.
		/// </summary>
		public ProductionUnit()
		{
			Activities = new List<ProductionUnitActivity>();
		}
	}
}
