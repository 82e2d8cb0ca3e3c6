/*
 * Collects the criteria of a sow search, grouped into general, presence, last event, parity, age,
 * batch, sows group, localization and culling sections, plus display options. Every property is a
 * DataMember under its own name, so renaming one changes the serialized form. Criteria take three
 * forms: id lists, single nullable values, and operator, value and max triples for parity and age.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class SowFilter
	{
		#region Propriétés
		#region Général
		[DataMember]
		public Guid? ProductionUnitId { get; set; }
		[DataMember]
		public SowFilterPresence Presence { get; set; }

		/// <summary>
		/// The CA2227 suppressions keep these list setters public so a whole list can be assigned;
		/// the constructor fills each one with an empty list.
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> BreedIds { get; set; }
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> BirthThirdIds { get; set; }
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> OriginThirdIds { get; set; }

		[DataMember]
		public string MotherAdditionalNo { get; set; }
		[DataMember]
		public string FatherAdditionalNo { get; set; }
		#endregion

		#region Présence
		[DataMember]
		public DateTime? EntryMin { get; set; }
		[DataMember]
		public DateTime? EntryMax { get; set; }
		#endregion

		#region Dernier événement
		[DataMember]
		public BreedingEventKind LastEventKind { get; set; }
		[DataMember]
		public BreedingEventNature LastEventNature { get; set; }
		[DataMember]
		public DateTime? LastEventMin { get; set; }
		[DataMember]
		public DateTime? LastEventMax { get; set; }
		[DataMember]
		public int? LastEventDays { get; set; }
		#endregion

		#region Parité
		/// <summary>
		/// OperatorParity goes with Parity and ParityMax; OperatorAge below follows the same
		/// pattern with Age and AgeMax.
		/// </summary>
		[DataMember]
		public CompareOperator? OperatorParity { get; set; }
		[DataMember]
		public int? Parity { get; set; }
		[DataMember]
		public int? ParityMax { get; set; }
		#endregion

		#region Age
		[DataMember]
		public CompareOperator? OperatorAge { get; set; }
		[DataMember]
		public int? Age { get; set; }
		[DataMember]
		public int? AgeMax { get; set; }
		#endregion

		#region Lot
		[DataMember]
		public Guid? BatchId { get; set; }
		[DataMember]
		public CompareOperator? OperatorGroup { get; set; }
		#endregion

		#region Groupe de truies
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> SowsGroupIds { get; set; }
		#endregion

		#region Localisation
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
		public List<Guid> LocalizationIds { get; set; }

		/// <summary>Pour forcer le non use du LocalizationId</summary>
		[DataMember]
		public bool NoLocalization { get; set; }
		#endregion

		#region A réformer
		/// <summary>
		/// Nullable, unlike the plain bool ToCull of SowToUpdate, so this criterion can take three
		/// states.
		/// </summary>
		[DataMember]
		public bool? ToCull { get; set; }
		#endregion

		#region Affichage option
		[DataMember]
		public bool ShowBirthDate { get; set; }
		[DataMember]
		public bool ShowEntryDate { get; set; }
		[DataMember]
		public bool ShowAge { get; set; }
		[DataMember]
		public bool ShowPresence { get; set; }
		[DataMember]
		public bool ShowNoLocalization { get; set; }
		#endregion
		#endregion

		#region Constructeur
		/// <summary>
		/// Data contract deserialization does not run this constructor, so these defaults apply
		/// only to filters built in code; a deserialized filter takes its values and lists from the
		/// payload.
		/// </summary>
		public SowFilter()
		{
			Presence = SowFilterPresence.Present;
			// OperatorGroup is the only operator given a value here; OperatorParity and
			// OperatorAge stay null.
			OperatorGroup = CompareOperator.Equal;

			ShowBirthDate = false;
			ShowEntryDate = false;
			ShowAge = false;
			ShowNoLocalization = false;

			BreedIds = new List<Guid>();
			BirthThirdIds = new List<Guid>();
			OriginThirdIds = new List<Guid>();
			SowsGroupIds = new List<Guid>();
			LocalizationIds = new List<Guid>();

			// ShowPresence is the only display option the constructor turns on.
			ShowPresence = true;
		}
		#endregion
	}
}
