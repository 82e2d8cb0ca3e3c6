using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Results;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
	/// <summary>
	/// Classe représentant les détails d'une analyse des retours en chaleur
	/// </summary>
	[DataContract]
	public class CoveringAnalysisDetail
	{
		/// <summary>
		/// Identifiant de l'éleveur
		/// </summary>
		[DataMember]
		public Guid BreederId { get; set; }

		/// <summary>
		/// Identifiant de l'unité de production
		/// </summary>
		[DataMember]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Numéro interne
		/// </summary>
		[DataMember]
		public string RegisterNo { get; set; }

		/// <summary>
		/// Numéro d'identification
		/// </summary>
		[DataMember]
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Identifiant de la race
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? BreedId { get; set; }

		/// <summary>
		/// Parité à la saillie
		/// </summary>
		[DataMember]
		public int CoveringParity { get; set; }

		/// <summary>
		/// Date de première saillie
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? FirstCoveringDate { get; set; }

		/// <summary>
		/// Intervalle entre le sevrage et la 1ère saillie
		/// </summary>
		[DataMember]
		[Nullable]
		public int? IntervalWeaningFirstCovering { get; set; }

		/// <summary>
		/// Identifiant de la saillie précédente
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? PreviousCoveringId { get; set; }

		/// <summary>
		/// Date de la saillie précédente
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? PreviousCoveringDate { get; set; }

		/// <summary>
		/// Moment de la saillie précédente
		/// </summary>
		[DataMember]
		public DayMoment? PreviousCoveringMoment { get; set; }

        /// <summary>
        /// Moment de la saillie
        /// </summary>
        public DayMoment? DayMoment { get; set; }

		/// <summary>
		/// Numéro de la saillie précédente
		/// </summary>
		[DataMember]
		[Nullable]
		public int ? PreviousCoveringNo { get; set; }

		/// <summary>
		/// Identifiant du type de saillie
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? PreviousCoveringTypeId { get; set; }

		/// <summary>
		/// Identifiant du lot
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? PreviousCoveringBatchId { get; set; }

		/// <summary>
		/// Identifiant du verrat 1
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? PreviousCoveringBoarId1 { get; set; }

		/// <summary>
		/// Identifiant du verrat 2
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? PreviousCoveringBoarId2 { get; set; }

		/// <summary>
		/// Identifiant du verrat 3
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? PreviousCoveringBoarId3 { get; set; }

		/// <summary>
		/// Identifiant du verrat 4
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? PreviousCoveringBoarId4 { get; set; }

		/// <summary>
		/// Identifiant de la localisation
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? PreviousCoveringLocalizationId { get; set; }

		/// <summary>
		/// Identifiant du tiers opérateur
		/// </summary>
		[DataMember]
		[Nullable]
		public Guid? PreviousCoveringOperatorThirdId { get; set; }

        /// <summary>
        /// Numéro de saillie
        /// </summary>
        public int CoveringNo { get; set; }

		/// <summary>
		/// Identifiant de la saillie courante
		/// </summary>
		[DataMember]
		public Guid CoveringId { get; set; }

		/// <summary>
		/// Date de la saillie courante
		/// </summary>
		[DataMember]
		public DateTime CoveringDate { get; set; }

        /// <summary>
        /// Identifiant du type de saillie
        /// </summary>
        public Guid? CoveringTypeId { get; set; }

        /// <summary>
        /// Identifiant du lot
        /// </summary>
        public Guid? CoveringBatchId { get; set; }

        /// <summary>
        /// Identifiant du verrat 1
        /// </summary>
        public Guid? CoveringBoarId1 { get; set; }

        /// <summary>
        /// Identifiant du verrat 2
        /// </summary>
        public Guid? CoveringBoarId2 { get; set; }

        /// <summary>
        /// Identifiant du verrat 3
        /// </summary>
        public Guid? CoveringBoarId3 { get; set; }

        /// <summary>
        /// Identifiant du verrat 4
        /// </summary>
        public Guid? CoveringBoarId4 { get; set; }

        /// <summary>
        /// Identifiant de la localisation
        /// </summary>
        public Guid? CoveringLocalizationId { get; set; }

        /// <summary>
        /// Identifiant du tiers opérateur
        /// </summary>
        public Guid? CoveringOperatorThirdId { get; set; }

		/// <summary>
		/// Intervalle des saillies précédentes
		/// </summary>
		[DataMember]
		public string PreviousCoveringIntervalList { get; set; }

		/// <summary>
		/// Valeur des Remarques techniques
		/// </summary>
		[DataMember]
		public RemarkValues RemarkValues { get; set; }

		/// <summary>
		/// Saillie sur saillie
		/// </summary>
		[DataMember]
		public bool IsCoveringOnCovering { get; set; }

		/// <summary>
		/// Saillie dans la période
		/// </summary>
		[DataMember]
		public bool IsCoveringInPeriod { get; set; }

		/// <summary>
		/// Saillie qualifiée
		/// </summary>
		[DataMember]
		public int QualifiedCovering { get; set; }

        /// <summary>
        /// Saillie(s) de fertilisation
        /// </summary>
        [DataMember]
        [Nullable]
        public int? FertilizingCovering { get; set; }

		/// <summary>
		/// Date de la saillie suivante
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? NextCoveringDate { get; set; }

		/// <summary>
		/// Type d'Evénement suivant
		/// </summary>
		[DataMember]
		[Nullable]
		public BreedingEventKind? NextEventKind { get; set; }

		/// <summary>
		/// Nature de l'événement suivant
		/// </summary>
		[DataMember]
		[Nullable]
		public BreedingEventNature? NextEventNature { get; set; }

		/// <summary>
		/// Date de l'Evénement suivant
		/// </summary>
		[DataMember]
		[Nullable]
		public DateTime? NextEventDate { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public CoveringAnalysisDetail()
			: base()
		{
			// The remarks container is created already tagged as covering-event remarks, so a
			// detail row never carries a null RemarkValues and callers can read or fill it without
			// a check. If a deserialized message sends RemarkValues as null, the property is
			// overwritten with null, because DataContractSerializer does not run this constructor;
			// only objects built in code get the default.
			RemarkValues = new RemarkValues()
				{
					ConceptKind = RemarkConceptKind.Event,
					SubConceptKind = RemarkSubConceptKind.Covering
				};
		}
	}

	/// <summary>
	/// Résultat d'analyse des retours en chaleur déterminé sur les parités
	/// </summary>
	[DataContract]
	public class CoveringAnalysisParityResult
	{
		/// <summary>
		/// Type de critère d'analyse
		/// </summary>
		[DataMember]
		public ResultAnalysisCriteriaType CriteriaType { get; set; }

		/// <summary>
		/// Identifiant du critère
		/// </summary>
		[DataMember]
		public Result CriteriaId { get; set; }

		/// <summary>
		/// Identifiant du sous-critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? SubCriterionIndex { get; set; }

		/// <summary>
		/// Identifiant du groupe de parité
		/// </summary>
		[DataMember]
		public int ParityId { get; set; }

		/// <summary>
		/// Nombre
		/// </summary>
		[DataMember]
		[Nullable]
		public decimal? Number { get; set; }

		/// <summary>
		/// Taux
		/// </summary>
		[DataMember]
		[Nullable]
		public decimal? Rate { get; set; }

	}

	/// <summary>
	/// Résultat d'analyse des retours en chaleur
	/// </summary>
	[DataContract]
	public class CoveringAnalysisResult
	{
		/// <summary>
		/// Type de critère d'analyse
		/// </summary>
		[DataMember]
		public ResultAnalysisCriteriaType CriteriaType { get; set; }

		/// <summary>
		/// Identifiant du groupe des résultats
		/// </summary>
		[DataMember]
		public int SortNo { get; set; }

		/// <summary>
		/// Identifiant du critère
		/// </summary>
		[DataMember]
		public Result CriteriaId { get; set; }

		/// <summary>
		/// Identifiant du sous-critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? SubCriterionIndex { get; set; }

		/// <summary>
		/// Résultats par parité
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<CoveringAnalysisParityResult> CoveringAnalysisParityResults { get; set; }

		/// <summary>
		/// Nombre
		/// </summary>
		[DataMember]
		[Nullable]
		public decimal? Number { get; set; }

		/// <summary>
		/// Taux
		/// </summary>
		[DataMember]
		[Nullable]
		public decimal? Rate { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public CoveringAnalysisResult()
			: base()
		{
			// Starting with an empty list lets callers add parity results directly.
			// DataContractSerializer skips constructors, so after a WCF round trip this list is
			// whatever the message held, which can be null if the sender set it to null. An empty
			// list sent over the wire comes back empty, not null.
			CoveringAnalysisParityResults = new List<CoveringAnalysisParityResult>();
		}
	}

    /// <summary>
	/// Classe représentant l'analyse des retours en chaleur utilisé pour tracer le graphique
	/// </summary>
	public class ReturnAnalysisGraph
	{
		/// <summary>
		/// Nom du critère
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Nombre
		/// </summary>
		[Nullable]
		public decimal? Number { get; set; }

		/// <summary>
		/// Taux
		/// </summary>
		[Nullable]
		public decimal? Rate { get; set; }

		/// <summary>
		/// Texte de la bulle d'aide
		/// </summary>
		public string ToolTipText { get; set; }
	}

	/// <summary>
	/// Classe primaire du filtre d'analyse des retours en chaleur
	/// </summary>
	[DataContract]
	[KnownType(typeof(RemarkBooleanListValue))]
	public class FilterReturnAnalysis
	{
		///<summary>
		///Liste des identifiants des unités de production
		///</summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> ProductionUnitIds { get; set; }

		///<summary>
		/// Type de période
		///</summary>
		[DataMember]
		public ReturnAnalysisPeriodKind PeriodKind { get; set; }

		///<summary>
		/// Date de début
		///</summary>
		[DataMember]
		[Nullable]
		public DateTime? DateFrom { get; set; }

		///<summary>
		/// Date de fin
		///</summary>
		[DataMember]
		[Nullable]
		public DateTime? DateTo { get; set; }

		///<summary>
		/// Liste des identifiants des groupes de truies
		///</summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> SowsGroupIds { get; set; }

		/// <summary>
		/// Liste des identifiants des races reproductrices
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> BreedIds { get; set; }

		/// <summary>
		/// Liste d'identifiants des types de saillies
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> CoveringTypeIds { get; set; }

		/// <summary>
		/// Liste des identifiants des éléveurs
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> BirthThirdIds { get; set; }

		/// <summary>
		/// Liste des identifiants des localisations
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> LocalizationIds { get; set; }

		/// <summary>
		/// Liste des identifiants des tiers opérateurs
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> OperatorThirdIds { get; set; }

		/// <summary>
		/// Liste des identifiants des tiers origines
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> OriginThirdIds { get; set; }

		///<summary>
		///Identifiant du verrat
		///</summary>
		[DataMember]
		[Nullable]
		public Guid? CoveringBoarId { get; set; }

		///<summary>
		///Liste des filtres remarques
		///</summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<FilterElement> Remarks { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public FilterReturnAnalysis()
		{
			// Every list in the filter starts empty rather than null, so filter-building code can
			// call Add straight away. An empty list here is just an empty collection; what an
			// empty list means to the query that reads this filter is decided by that code. Like
			// the other contracts here, these defaults only apply to instances created with new,
			// not to ones rebuilt by the serializer.
			this.ProductionUnitIds = new List<Guid>();
			this.SowsGroupIds = new List<Guid>();
			this.BreedIds = new List<Guid>();
			this.BirthThirdIds = new List<Guid>();
			this.OriginThirdIds = new List<Guid>();
			this.OperatorThirdIds = new List<Guid>();
			this.CoveringTypeIds = new List<Guid>();
			this.LocalizationIds = new List<Guid>();
			this.Remarks = new List<FilterElement>();
		}
	}

    /// <summary>
    /// Classe primaire des préférences d'un profil client d'analyses du retour en chaleur
    /// </summary>
    [DataContract]
	public class PreferenceReturnAnalysis
	{
		/// <summary>
		/// Identifiant des préférences
		/// </summary>
		[DataMember]
		[Key]
		public ClassPreferenceReturnAnalysis Class { get; set; }

		/// <summary>
		/// Valeur maximale du premier critère
		/// </summary>
		[DataMember]
		public int MaxGroup1 { get; set; }

		/// <summary>
		/// Valeur maximale du deuxième critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? MaxGroup2 { get; set; }

		/// <summary>
		/// Valeur maximale du troisième critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? MaxGroup3 { get; set; }

		/// <summary>
		/// Valeur maximale du quatrième critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? MaxGroup4 { get; set; }

		/// <summary>
		/// Valeur maximale du cinquième critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? MaxGroup5 { get; set; }
	
		/// <summary>
		/// Valeur maximale du sixième critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? MaxGroup6 { get; set; }

		/// <summary>
		/// Valeur maximale du septième critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? MaxGroup7 { get; set; }

		/// <summary>
		/// Valeur maximale du huitième critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? MaxGroup8 { get; set; }

		/// <summary>
		/// Valeur maximale du neuvième critère
		/// </summary>
		[DataMember]
		[Nullable]
		public int? MaxGroup9 { get; set; }
	}

	/// <summary>
	/// Classe primaire des résultats de l'analyse des retours en chaleur
	/// </summary>
	[DataContract]
	public class ReturnAnalysisLoaded
	{
		/// <summary>
		/// Filtre d'analyse des retours en chaleur
		/// </summary>
		[DataMember]
		public FilterReturnAnalysis Filter { get; set; }

		/// <summary>
		/// Préférences via la parité
		/// </summary>
		[DataMember]
		public PreferenceReturnAnalysis PreferenceParity { get; set; }

		/// <summary>
		/// Préférences via l'intervalle saillie sur saillie
		/// </summary>
		[DataMember]
		public PreferenceReturnAnalysis PreferenceIntervalCoveringOnCovering { get; set; }

		/// <summary>
		/// Préférences via l'intervalle sevrage - première saillie
		/// </summary>
		[DataMember]
		public PreferenceReturnAnalysis PreferenceIntervalWeaningFirstCovering { get; set; }

		/// <summary>
		/// Liste de détail d'une analyse des retours en chaleur
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<CoveringAnalysisDetail> CoveringAnalysisDetails { get; set; }

		/// <summary>
		/// Liste des challenges verrats
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<BoarResult> CoveringAnalysisBoars { get; set; }

		/// <summary>
		/// Liste des résultats d'analyse des retours en chaleur
		/// </summary>
		[DataMember]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<CoveringAnalysisResult> CoveringAnalysisResults { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public ReturnAnalysisLoaded()
		{
			// All three collections of a loaded analysis start empty, so a result with no
			// coverings, boars or criteria still exposes enumerable lists instead of nulls. The
			// filter and the three preference objects are not created here and stay null until
			// assigned, so code reading PreferenceParity or the other preferences must expect null
			// on a freshly constructed instance.
			CoveringAnalysisResults = new List<CoveringAnalysisResult>();
			CoveringAnalysisDetails = new List<CoveringAnalysisDetail>();
			CoveringAnalysisBoars = new List<BoarResult>();
		}
	}

	/// <summary>
	/// Truie d'une analyse des retours en chaleur
	/// </summary>
	public class ReturnAnalysisSow
	{
		/// <summary>
		/// Identifiant
		/// </summary>
		public Guid SowId { get; set; }

		/// <summary>
		/// Numéro d'identification
		/// </summary>
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Identifiant de la race
		/// </summary>
		[Nullable]
		public Guid? BreedId { get; set; }
	}
}
