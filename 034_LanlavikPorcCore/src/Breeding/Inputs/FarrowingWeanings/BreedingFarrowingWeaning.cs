using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    #region BreedingFarrowingWeaningSaved
    /// <summary>
    /// Both lists start empty on a new instance. A deserialized instance skips the constructor and
    /// keeps what the message carried.
    /// </summary>
    [DataContract]
    public class BreedingFarrowingWeaningSaved
    {
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> NotDeletedIds { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FarrowingWeaningSow> Sows { get; set; }

        public BreedingFarrowingWeaningSaved()
        {
            NotDeletedIds = new List<Guid>();
            Sows = new List<FarrowingWeaningSow>();
        }
    }
    #endregion

    #region FarrowingWeaningPigletHealthTreatment
    /// <summary>
    /// This has the same fields as FarrowingPigletHealthTreatment, but the contract name comes from
    /// the class name, so the two are not interchangeable in a message.
    /// </summary>
    [DataContract]
    public class FarrowingWeaningPigletHealthTreatment
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }
        [DataMember]
        public int PigletNumber { get; set; }
        [DataMember]
        public DateTime TreatmentDate { get; set; }
        /// <summary>
        /// The date the health side recorded the treatment under; the services leave it empty, so the
        /// farrowing-weaning checks take every treatment of the litter.
        /// </summary>
        [DataMember]
        public DateTime? HealthTreatmentDate { get; set; }
    }
    #endregion

    #region BreedingFarrowingWeaningLoaded
    /// <summary>
    /// There is no constructor, so both lists are null until set.
    /// </summary>
    [DataContract]
    public class BreedingFarrowingWeaningLoaded
    {
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BreedingFarrowingWeaning> FarrowingWeanings { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FarrowingWeaningSow> Sows { get; set; }
    }
    #endregion

    #region BreedingFarrowingWeaning
    /// <summary>
    /// Every member has EmitDefaultValue false. Zero counts, false flags, Guid.Empty and null lists
    /// are left out of the message and come back as those same defaults. Lists the constructor
    /// creates still come back null when absent, since deserialization does not run it.
    /// </summary>
    [DataContract]
    public class BreedingFarrowingWeaning
    {
        /// <summary>
        /// Backing fields exist only for the four counts whose setters clamp negatives to zero. The
        /// other counts are auto-properties and store negatives as given.
        /// </summary>
        private int _stillbornNumber;
        private int _totalBornNumber;
        private int? _maleLivebornNumber;
        private int? _femaleLivebornNumber;

        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key]
        public Guid FarrowingId { get; set; }

        [DataMember(Name = "B", EmitDefaultValue = false)]
        public Guid SowId { get; set; }

        /* d1.code_dos */

        [DataMember(Name = "C", EmitDefaultValue = false)]
        public Guid? BatchId { get; set; }

        [DataMember(Name = "D", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }


        /* e1.e_numero_portee */

        [DataMember(Name = "E", EmitDefaultValue = false)]
        public int Parity { get; set; }


        /* 01102010 - e1.b_date */

        [DataMember(Name = "F", EmitDefaultValue = false)]
        public DateTime? FarrowingDate { get; set; }


        /* 0305xxxx Mise bas en cours - 0399xxxx Mise en avorton - 04xxxxxx Sortie - 03xxxxxx le reste */
        /* post MISE en AVORTON PERTE nb_Mh + nb_Mm + nb_Mul + nb_Mf + nb_Morm + nb_Momf */
        /* d1.type_trans - 7 mise en avorton */
        /* Lors de la mise bas, on peut ne prendre que les VN et Mort, les Avortons sont saisis apres */
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public int LivebornNumber { get; set; }

        /* post MISE en AVORTON VN nb_Ah + nb_Am + nb_Aul + nb_Af + nb_Anrm + nb_Anmf */
        /* d1.type_trans - 7 mise en avorton */
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public int StillbornNumber
        {
            get
            {
                return _stillbornNumber;
            }
            set
            {
                // A negative stillborn count is stored as 0; for example, setting -2 gives 0. The
                // setter also runs during deserialization, so a negative value on the wire reads
                // as 0.
                if (value < 0)
                    _stillbornNumber = 0;
                else
                    _stillbornNumber = value;
            }
        }

        /* Lors de la mise bas, on peut ne prendre que les VN et Mort, les Avortons sont saisis apres */
        /* StillbornNumber + LivebornNumber */
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public int TotalBornNumber
        {
            get
            {
                return _totalBornNumber;
            }
            set
            {
                // TotalBornNumber is stored, not computed. Changing LivebornNumber or
                // StillbornNumber leaves it unchanged, so whoever sets them keeps the sum: 12
                // liveborn and 2 stillborn give 14. Negatives become 0.
                if (value < 0)
                    _totalBornNumber = 0;
                else
                    _totalBornNumber = value;
            }
        }

        /* post MISE en AVORTON MM nb_Rh + nb_Rm + nb_Rf + nb_Ful */
        /* d1.type_trans - 7 mise en avorton */
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public int? MummifiedNumber { get; set; }

        [DataMember(Name = "K", EmitDefaultValue = false)]
        /* Nombre total de mâles VN */
        /* nb_Rh + nb_Ah + nb_Mh + nb_Nh */
        /* Avorton : a_saisie */
        /* Lors de la mise bas, on peut ne prendre que les VN et Mort, les Avortons sont saisis apres */
        public int? MaleLivebornNumber
        {
            get
            {
                return _maleLivebornNumber;
            }
            set
            {
                // For a nullable count, null < 0 is false, so null stays null; only a real
                // negative becomes 0.
                if (value < 0)
                    _maleLivebornNumber = 0;
                else
                    _maleLivebornNumber = value;
            }
        }

        [DataMember(Name = "L", EmitDefaultValue = false)]
        /* Nombre total de femelles VN */
        /* nb_Rf + nb_Af + nb_Mf + nb_Nf */
        /* Avorton : a_saisie */
        /* Lors de la mise bas, on peut ne prendre que les VN et Mort, les Avortons sont saisis apres */
        public int? FemaleLivebornNumber
        {
            get
            {
                return _femaleLivebornNumber;
            }
            set
            {
                // This follows the same rule as the male count: null is kept and negatives are
                // stored as 0.
                if (value < 0)
                    _femaleLivebornNumber = 0;
                else
                    _femaleLivebornNumber = value;
            }
        }

        /* Lors de la mise bas, on peut ne prendre que les VN et Mort, les Avortons sont saisis apres */
        /* (nb_Rh + nb_Mh + nb_Ah + nb_Nh) - (nb_Mort_né_m + nb_Mort_né_f + nb_Avo_m + nb_Avo_f) */
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public int AdoptedNumber { get; set; }


        /* (nb_x_m + nb_x_f) post MISE en AVORTON sauf Legendaire -> en plus des x qui sont saisis en peri lorsque modifie une mb normalle */
        /* nb_Rh + nb_Ah + nb_Mh + nb_Nh + nb_Rf + nb_Af + nb_Mf + nb_Nf ) - (b_nb_tat_terr_m + b_nb_tat_terr_f + nb_Mm + nb_Mf + nb_Afnm + nb_Amnm + nb_Mum + nb_Muf + nb_Moarm + nb_Moamf ) */
        /* d1.type_trans - 7 mise en avorton */
        [DataMember(Name = "N", EmitDefaultValue = false)]
        public int RemovedNumber { get; set; }

        /* (nb_x_m + nb_x_f) */
        /* b_nb_tat_terr_m + b_nb_tat_terr_f + nb_Mm + nb_Mf + nb_Afnm + nb_Amnm + nb_Mum + nb_Muf + nb_Moarm + nb_Moamf */
        [DataMember(Name = "O", EmitDefaultValue = false)]
        public int DeadNumber { get; set; }

        /* (nb_x_m + nb_x_f) post MISE en AVORTON sauf Legendaire -> en plus des x qui sont saisis en peri lorsque modifie une mb normalle */
        /* d1.type_trans - 7 mise en avorton */
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public int? KeptNumber { get; set; }

        /* post MISE en AVORTON PDS b_pds_naissance_total */
        /* d1.type_trans - 7 mise en avorton */
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public decimal? LivebornTotalWeight { get; set; }


        [DataMember(Name = "R", EmitDefaultValue = false)]
        public Guid? FarrowingOperatorId { get; set; }


        /// <summary>
        /// Unlike WeaningRemarkValues, the farrowing and piglet remark sets are not created by the
        /// constructor and start null.
        /// </summary>
        [DataMember(Name = "S", EmitDefaultValue = false)]
        public Common.Remarks.RemarkValues FarrowingRemarkValues { get; set; }


        [DataMember(Name = "T", EmitDefaultValue = false)]
        public Common.Remarks.RemarkValues PigletsRemarkValues { get; set; }


        /* 03 05 xxxxxx Mise bas en cours - 0305 et 03
        * 033x Mise bas en cours - 0399 Mise en Avorton - 0399 et 7
        * 04xxxxxx Sortie - 0899 Sortie Mort-nés - 0899 et 8
        */


        /* Renseignée lors de la mortalité des porcelets. Utilisé par le métier pour aller chercher les lignes piglet mortality
        * lors de l'enregistrement
        */
        [DataMember(Name = "U", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue> PigletMortalityValues { get; set; }


        /*
         *  03500000 Mort-né (l'utilisateur s'il fait une saisie de mise bas incomplete ou bien en port no 7)
         *  03550100 Mort-né (l'utilisateur s'il fait une saisie de mise bas incomplete)
         *  03550000 Mort-né patho
         * 
         * Utilisé pour forcer la création de vêlage dans des cas bien particulier du genre la saisie de mortalité en post ...
         */
        [DataMember(Name = "V", EmitDefaultValue = false)]
        public bool ForceCoveringCreation { get; set; }


        [DataMember(Name = "W", EmitDefaultValue = false)] //02 12 xxxxxx Cloture du cycle CLO_CYCL
        public bool ExistChild { get; set; }


        [DataMember(Name = "X", EmitDefaultValue = false)]
        public Guid? FarrowingLocalizationId { get; set; }


        /* 05 xxxxxx Soin porcelets */
        [DataMember(Name = "Y", EmitDefaultValue = false)]
        public DateTime? MinPigletHealthTreatmentDate { get; set; }


        /* 05 xxxxxx Soin porcelets */
        [DataMember(Name = "Z", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FarrowingWeaningPigletHealthTreatment> PigletHealthTreatments { get; set; }



        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public Guid? ChildBreedId { get; set; }


        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public bool ExistBreederTattooing { get; set; }

        /// <summary>
        /// Zero tattooing counts are omitted and read back as 0, so 0 and absent cannot be told
        /// apart.
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public int FemalesTattooingNumber { get; set; }

        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public int MalesTattooingNumber { get; set; }

        /// <summary>
        /// StillbornsTattooingNumber has no clamp, unlike StillbornNumber, so a negative value is
        /// stored as given.
        /// </summary>
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public int StillbornsTattooingNumber { get; set; }

        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public DateTime? TattooingsMortalityMinDate { get; set; }

        /// <summary>
        /// yy 01
        /// </summary>
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public Guid WeaningId { get; set; }

        /// <summary>
        /// False is left out of the message, whereas FarrowingWeaningSow.ToCull is always emitted.
        /// </summary>
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        /* d2.type_trans = 06 WEA_TRAN */
        /* d1.type_trans - (1 MBLO_BVIV - 2 MBLO_BVMO) */
        /* d1.type = (8 Sortie Mort-nès) || d1.numero > 1  */
        public bool ToCull { get; set; }

        /// <summary>
        /// WeaningDate and FarrowingDate are both nullable, so either step can be absent while the
        /// other is set.
        /// </summary>
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public DateTime? WeaningDate { get; set; }

        /* 01102100 - d2.b_date */
        /* data is null if age is not specified */
        /* d2.age_sevr */
        /* bdonnees.p_age (PIG_AGE) */
        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public int? PigletsAge { get; set; }

        /// <summary>
        /// WeanedByNumber is non-nullable, so an unset value and 0 are the same. WeanedOfNumber is
        /// nullable and can be absent apart from 0.
        /// </summary>
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public int WeanedByNumber { get; set; }

        [DataMember(Name = "AL", EmitDefaultValue = false)]
        public int? WeanedOfNumber { get; set; }

        [DataMember(Name = "AM", EmitDefaultValue = false)]
        public decimal? WeanedTotalWeight { get; set; }

        [DataMember(Name = "AN", EmitDefaultValue = false)]
        public int PartialWeanedByNumber { get; set; }

        /* d2.ope_date */
        [DataMember(Name = "AO", EmitDefaultValue = false)]
        public Guid? WeaningOperatorId { get; set; }

        [DataMember(Name = "AP", EmitDefaultValue = false)]
        public Common.Remarks.RemarkValues WeaningRemarkValues { get; set; }

        [DataMember(Name = "AQ", EmitDefaultValue = false)]
        public Guid? WeaningLocalizationId { get; set; }


        [DataMember(Name = "AR", EmitDefaultValue = false)]
        public DateTime? MaxPigletHealthTreatmentDate { get; set; }


        /// <summary>
        /// This runs only for new instances, not during deserialization.
        /// </summary>
        public BreedingFarrowingWeaning()
        {
            SowsGroupIds = new List<Guid>();
            // The fully qualified type is needed because, inside this class, the simple name
            // PigletMortalityValues resolves to the property of that name.
            PigletMortalityValues = new List<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue>();
            PigletHealthTreatments = new List<FarrowingWeaningPigletHealthTreatment>();
            WeaningRemarkValues = new Common.Remarks.RemarkValues();
        }
    }
    #endregion


    #region BreedingFarrowingWeaningDefaultValueLoaded
    /// <summary>
    /// There is no constructor, so both members start null.
    /// </summary>
    public class BreedingFarrowingWeaningDefaultValueLoaded
    {
        public DefaultValueBreedingFarrowingWeaning DefaultValueBreedingFarrowingWeaning { get; set; }
        public Farrowings.SowToFarrowParams SowToFarrowParams { get; set; }
    }
    #endregion

    #region DefaultValueBreedingFarrowingWeaning
    public class DefaultValueBreedingFarrowingWeaning
    {
        [DataMember]
        public DateTime? FarrowingDate { get; set; }
        [DataMember]
        public DateTime? WeaningDate { get; set; }
        [DataMember]
        public decimal? LivebornAverageWeight { get; set; }
        [DataMember]
        public decimal? WeanedAverageWeight { get; set; }
        [DataMember]
        public Guid? FarrowingOperatorId { get; set; }
        [DataMember]
        public Guid? WeaningOperatorId { get; set; }
        [DataMember]
        public Guid? FarrowingLocalizationId { get; set; }
        [DataMember]
        public Guid? WeaningLocalizationId { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        public DefaultValueBreedingFarrowingWeaning()
        {
            this.SowsGroupIds = new List<Guid>();
        }
    }
    #endregion

    #region FarrowingWeaningSow
    /// <summary>
    /// Lettered members with EmitDefaultValue false drop default values from the message. ToCull
    /// has neither a Name nor that setting, so it is always sent under its property name.
    /// </summary>
    [DataContract]
    public class FarrowingWeaningSow
    {
        [Key]
        [DataMember(Name = "A", EmitDefaultValue = false)]
        public Guid Id { get; set; }

        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string RegisterNo { get; set; }

        [DataMember(Name = "C", EmitDefaultValue = false)]
        public DateTime? BirthDate { get; set; }

        [DataMember(Name = "D", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        [DataMember]
        public bool ToCull { get; set; }

        [DataMember(Name = "E", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BreedingEvent> Events { get; set; }

        [DataMember(Name = "F", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<BreederRangePresence> Presences { get; set; }

        [DataMember(Name = "G", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// All three lists start empty, on new instances only.
        /// </summary>
        public FarrowingWeaningSow()
        {
            SowsGroupIds = new List<Guid>();
            Events = new List<BreedingEvent>();
            Presences = new List<BreederRangePresence>();
        }
    }
    #endregion
}
