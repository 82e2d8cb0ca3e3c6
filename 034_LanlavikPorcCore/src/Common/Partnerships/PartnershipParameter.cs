/*
 * Defines three classes: an empty static parameter base, a user parameter base with optional farm
 * group, farm and production unit ids, and PartnershipParameter. PartnershipParameter ties one
 * partnership and those three optional ids to a static parameter and a list of user parameters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
	/// <summary>
	/// KnownType lets the data contract serializer write and read the listed subclasses wherever
	/// this base type is declared, such as PartnershipParameter.StaticParameter.
	/// </summary>
	[DataContract]
	[KnownType(typeof(Specific.Lorratro.LorratroPartnershipStaticParameter))]
	[KnownType(typeof(Specific.Topigs.TopigsPartnershipStaticParameter))]
	[KnownType(typeof(Specific.TopigsInternational.TopigsInternationalPartnershipStaticParameter))]
	public class PartnershipStaticParameter
	{ }

	[DataContract]
	[KnownType(typeof(Specific.Topigs.TopigsPartnershipUserParameter))]
	[KnownType(typeof(Specific.TopigsInternational.TopigsInternationalPartnershipUserParameter))]
	public class PartnershipUserParameter
	{ 
		// Niveaux de paramétrabilité des paramètres
		[DataMember]
		public Guid? FarmGroupId { get; set; }
		[DataMember]
		public Guid? FarmId { get; set; }
		[DataMember]
		public Guid? ProductionUnitId { get; set; }
	}

	[DataContract]
	public class PartnershipParameter
	{
		/// <summary>
		/// PartnershipId and the three nullable level ids all carry Key, so a parameter row is
		/// identified by all four together.
		/// </summary>
		[DataMember]
		[Key]
		// Partenariat associé
		public Guid PartnershipId { get; set; }

		// Niveaux de paramétrabilité des paramètres
		[DataMember]
		[Key]
		public Guid? FarmGroupId { get; set; }
		[DataMember]
		[Key]
		public Guid? FarmId { get; set; }
		[DataMember]
		[Key]
		public Guid? ProductionUnitId { get; set; }

		[DataMember]
		public PartnershipStaticParameter StaticParameter { get; set; }

		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
		public List<PartnershipUserParameter> UserParameters { get; set; }

		public PartnershipParameter()
		{
			UserParameters = new List<PartnershipUserParameter>();
		}
	}
}
