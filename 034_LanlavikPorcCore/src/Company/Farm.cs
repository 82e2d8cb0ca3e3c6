/*
 * Serializable farm record, linked to its group through FarmGroupId and carrying its production
 * units. The data contract maps the type and each member to short names ("F" for the type), so
 * those names, not the property names, must match data that is already serialized. The member
 * letters skip F and I.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Company
{
	[DataContract(Name = "F")]
	public class Farm
	{
		[DataMember(Name = "A")]
		[Key]
		public Guid Id { get; set; }

		[DataMember(Name = "B")]
		public Guid FarmGroupId { get; set; }

		[DataMember(Name = "C")]
		public string CompanyNumber { get; set; }

		[DataMember(Name = "D")]
		public string PersonInCharge { get; set; }

		[DataMember(Name = "E")]
		public string Name { get; set; }

		[DataMember(Name = "G")]
		public string MemberNumber { get; set; }

		[DataMember(Name = "H")]
		public FarmActivity? Activity { get; set; }

		[DataMember(Name = "J")]
		public bool IsActive { get; set; }

		[DataMember(Name = "K")]
		public PostalAddress Address { get; set; }

		[DataMember(Name = "L")]
		public string Tel { get; set; }

		[DataMember(Name = "M")]
		public string Mobile { get; set; }

		[DataMember(Name = "N")]
		public string Fax { get; set; }

		[DataMember(Name = "O")]
		public string EMail { get; set; }

		[DataMember(Name = "P")]
		public string WebSite { get; set; }

		[DataMember(Name = "Q")]
		public string Comment { get; set; }

		/// <summary>
		/// Unlike ProductionUnit and Site, no constructor here creates this list, so it stays null
		/// until assigned or deserialized.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember(Name = "R")]
		public List<ProductionUnit> ProductionUnits { get; set; }
	}
}
