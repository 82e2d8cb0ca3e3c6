/*
 * Serializable site record with its number, address, contacts, activities and a history of
 * previous numbers. Unlike Farm and ProductionUnit, its contract uses the default member names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Company
{
	[DataContract]
	public class Site
	{
		[DataMember]
		[Key]
		public Guid Id { get; set; }

		[DataMember]
		public string Number { get; set; }

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public PostalAddress Address { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember]
		public List<ProductionUnitActivity> Activities { get; set; }

		[DataMember]
		public string Tel { get; set; }

		[DataMember]
		public string Mobile { get; set; }

		[DataMember]
		public string Fax { get; set; }

		[DataMember]
		public string EMail { get; set; }

		[DataMember]
		public bool IsUsed { get; set; }

		/// <summary>
		/// Past numbers with their end-of-use dates. The constructor does not create this list, so
		/// it is null until assigned.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		[DataMember]
		public List<HistoSiteNumber> HistoNumbers { get; set; } 

		[DataMember]
		public ProductionUnitSpecialization? Specialization { get; set; }
		
		/// <summary>
		/// Only Activities is created here.
		/// </summary>
		public Site()
		{
			Activities = new List<ProductionUnitActivity>();
		}
	}
}
