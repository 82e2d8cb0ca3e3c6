using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
	/// <summary>
	/// Données enregistrées du journal de tatouage des portées.
	/// </summary>
	[DataContract]
	public class LogTattooingFarrowing
	{
		/// <summary>
		/// Identifiant de la mise bas.
		/// </summary>
		[DataMember]
		[Key]
		public Guid FarrowingId { get; set; }

		/// <summary>
		/// Identifiant de l'unité de production.
		/// </summary>
		[DataMember]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Identifiant de la truie.
		/// </summary>
		[DataMember]
		public Guid SowId { get; set; }

		/// <summary>
		/// Numéro d'enregistrement de la truie (numéro EAN).
		/// </summary>
		[DataMember]
		public string RegisterNo { get; set; }

		/// <summary>
		/// Numéro de tatouage de la truie.
		/// </summary>
		[DataMember]
		public string EarTagNo { get; set; }

		/// <summary>
		/// Numéro spécifique de la truie.
		/// </summary>
		[DataMember]
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Numéro spécifique de la truie.
		/// </summary>
		[DataMember]
		public string SpecificNo { get; set; }

		/// <summary>
		/// Identifiant de la race de la truie.
		/// </summary>
		[DataMember]
		public Nullable<Guid> BreedId { get; set; }

		/// <summary>
		/// Identifiant du premier mâle utilisé pour la couverture.
		/// </summary>
		[DataMember]
		public Nullable<Guid> BoarId1 { get; set; }

		/// <summary>
		/// Identifiant du deuxième mâle utilisé pour la couverture.
		/// </summary>
		[DataMember]
		public Nullable<Guid> BoarId2 { get; set; }

		/// <summary>
		/// Identifiant du troisième mâle utilisé pour la couverture.
		/// </summary>
		[DataMember]
		public Nullable<Guid> BoarId3 { get; set; }

		/// <summary>
		/// Identifiant du quatrième mâle utilisé pour la couverture.
		/// </summary>
		[DataMember]
		public Nullable<Guid> BoarId4 { get; set; }

		/// <summary>
		/// Identifiant de la race du verrat de la couverture.
		/// </summary>
		[DataMember]
		public Nullable<Guid> CoveringBoarBreedId { get; set; }

		/// <summary>
		/// Parité.
		/// </summary>
		[DataMember]
		public Nullable<int> Parity { get; set; }

		/// <summary>
		/// Identifiant du lot concerné par la mise bas.
		/// </summary>
		[DataMember]
		public Nullable<Guid> BatchId { get; set; }

		/// <summary>
		/// Date de couverture.
		/// </summary>
		[DataMember]
		public DateTime CoveringDate { get; set; }

		/// <summary>
		/// Identifiant du type de couverture.
		/// </summary>
		[DataMember]
		public Nullable<Guid> CoveringTypeId { get; set; }

		/// <summary>
		/// Date de la mise bas.
		/// </summary>
		[DataMember]
		public DateTime FarrowingDate { get; set; }

		/// <summary>
		/// Nombre total de porcelets nés vivants.
		/// </summary>
		[DataMember]
		public int LivebornNumber { get; set; }

		/// <summary>
		/// Nombre total de porcelets nés morts.
		/// </summary>
		[DataMember]
		public int StillbornNumber { get; set; }

		/// <summary>
		/// Nombre total de porcelets.
		/// </summary>
		public int TotalBornNumber
		{
			get
			{
				// Derived on every read, for example 10 liveborn + 2 stillborn = 12. The property
				// has no DataMember attribute, so it is never serialized and is recomputed on each
				// side.
				return LivebornNumber + StillbornNumber;
			}
			// The empty setter discards any assigned value, so code or binders that write to the
			// property do not fail. The getter always returns the sum.
			set { }
		}

		/// <summary>
		/// Nombre total de porcelets nés momifiés.
		/// </summary>
		[DataMember]
		public Nullable<int> MummifiedNumber { get; set; }

		/// <summary>
		/// Nombre total de porcelets mâles nés vivants.
		/// </summary>
		[DataMember]
		public Nullable<int> MaleLivebornNumber { get; set; }

		/// <summary>
		/// Nombre total de porcelets femelles nées vivantes.
		/// <para>Calculé à partir du nombre total de porcelets mâles nés vivants.</para>
		/// </summary>
		public Nullable<int> FemaleLivebornNumber
		{
			get
			{
				// Returns null when the male count is unknown, so an unknown split is never
				// reported as all females.
				if (MaleLivebornNumber.HasValue == false) return null;
				// Female count = liveborn - male liveborn, for example 11 - 5 = 6. A male count
				// larger than the liveborn count yields a negative number, because nothing here
				// clamps the result.
				var femaleNumber = LivebornNumber;
				if (MaleLivebornNumber.HasValue) femaleNumber -= MaleLivebornNumber.GetValueOrDefault(0);
				return femaleNumber;
			}
			// Assignments are ignored; the value always comes from LivebornNumber and
			// MaleLivebornNumber. The property has no DataMember attribute, so it is not
			// serialized.
			set { }
		}

		/// <summary>
		/// Nombre total de porcelets femelles nées en portée à l'intégration.
		/// </summary>
		public Nullable<int> FemaleLivebornNumberTotal { get; set; }

		/// <summary>
		/// Nombre total de porcelets adoptés.
		/// </summary>
		[DataMember]
		public int AdoptedNumber { get; set; }

		/// <summary>
		/// Nombre total de porcelets enlevés.
		/// </summary>
		[DataMember]
		public int RemovedNumber { get; set; }

		/// <summary>
		/// Nombre total de porcelets gardés.
		/// </summary>
		[DataMember]
		public Nullable<int> KeptNumber { get; set; }

		/// <summary>
		/// Nombre total de porcelets morts.
		/// </summary>
		[DataMember]
		public int DeadNumber { get; set; }

		/// <summary>
		/// Identifiant de la localisation de la mise bas.
		/// </summary>
		[DataMember]
		public Nullable<Guid> LocalizationId { get; set; }

		/// <summary>
		/// Identifiant du sevrage.
		/// <para>Dans le cadre du tatouage des porcelets dans le journal du sevrage.</para>
		/// </summary>
		[DataMember]
		public Guid WeaningId { get; set; }

		/// <summary>
		/// Date du sevrage.
		/// </summary>
		[DataMember]
		public Nullable<DateTime> WeaningDate { get; set; }

		/// <summary>
		/// Nombre de nouveaux-nés sevrés par une truie.
		/// </summary>
		[DataMember]
		public Nullable<int> WeanedByNumber { get; set; }

		/// <summary>
		/// Remarques sur la mise bas.
		/// </summary>
		[DataMember]
		public RemarkValues FarrowingRemarkValues { get; set; }

		/// <summary>
		/// Remarques sur le sevrage.
		/// </summary>
		[DataMember]
		public RemarkValues WeaningRemarkValues { get; set; }

		/// <summary>
		/// Nombre de femelles tatouées.
		/// </summary>
		[DataMember]
		public int FemaleTattooingNumber { get; set; }

		/// <summary>
		/// Nombre de mâles tatoués.
		/// </summary>
		[DataMember]
		public int MaleTattooingNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets tatoués.
		/// </summary>
		public int TattooingNumber
		{
			get
			{
				// Derived on every read, for example 4 females + 3 males = 7. It is not
				// serialized, and the empty setter below ignores any assignment.
				return FemaleTattooingNumber + MaleTattooingNumber;
			}
			set { }
		}

		/// <summary>
		/// Nombre de porcelets nés vivants tatoués.
		/// </summary>
		[DataMember]
		public int TattooingLivebornNumber { get; set; }

		/// <summary>
		/// Nombre de porcelets nés morts tatoués.
		/// </summary>
		[DataMember]
		public int TattooingStillbornNumber { get; set; }

		/// <summary>
		/// Identifiant de la race du porcelet.
		/// </summary>
		[DataMember]
		public Nullable<Guid> ChildBreedId { get; set; }

		/// <summary>
		/// Liste des tatouages des porcelets.
		/// </summary>
		[DataMember]
		public string TattooingNoList { get; set; }

		/// <summary>
		/// Liste des numéros d'ordre des porcelets.
		/// </summary>
		[DataMember]
		public string TattooingOrderNoList { get; set; }
		/// <summary>
		/// Liste des numéros spécifiques des porcelets.
		/// </summary>
		[DataMember]
		public string TattooingSpecificNoList { get; set; }

		/// <summary>
		/// Liste des sexes des porcelets.
		/// </summary>
		[DataMember]
		public string TattooingSexList { get; set; }

		/// <summary>
		/// Liste des statuts des porcelets.
		/// </summary>
		[DataMember]
		public string TattooingStatusList { get; set; }

		/// <summary>
		/// Constructeur.
		/// </summary>
		public LogTattooingFarrowing()
		{
			// Both remark holders start non-null for locally created instances.
			// DataContractSerializer skips this constructor, so a deserialized instance can hold
			// null here if the sender omitted them.
			FarrowingRemarkValues = new RemarkValues();
			WeaningRemarkValues = new RemarkValues();
		}
	}
}
