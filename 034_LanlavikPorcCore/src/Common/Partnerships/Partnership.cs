/*
 * Describes a partnership: its id, name and implementation class, its selectable user parameter
 * levels, static and test static parameters held as strings, its functions and its linked
 * repository ids.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Partnerships
{

	[DataContract]
	public class Partnership
	{
		[DataMember]
		[Key]
		public Guid Id { get; set; }
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public string ImplementationClassName { get; set; }

		/// <summary>Précise les niveaux d'activation "sélectables" de cette fonction</summary>
		[DataMember]
		public PartnershipLevel UserParameterLevels { get; set; }

		/// <summary>
		/// This is a raw string here, whereas PartnershipParameter holds a typed
		/// PartnershipStaticParameter object.
		/// </summary>
		[DataMember]
		public string StaticParameter { get; set; }
		[DataMember]
		public string TestStaticParameter { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
		[DataMember]
		public List<PartnershipFunction> Functions { get; set; }
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
		[DataMember]
		public List<Guid> RepositoryIds { get; set; }

		/// <summary>
		/// Both lists start empty for objects built in code; the data contract serializer skips
		/// constructors, so deserialized lists come from the payload.
		/// </summary>
		public Partnership()
		{
			Functions = new List<PartnershipFunction>();
			RepositoryIds = new List<Guid>();
		}
	}
}
