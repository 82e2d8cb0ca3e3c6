using System;

namespace Lanlavik.Porc.Common.Administration
{
    /// <summary>
    /// Module of the pig-farming software that a licence opens. A licence module's code is the
    /// data value of the member (its name, as no other data code is given).
    /// </summary>
    [Serializable]
    public enum LicenseModule
    {
        /// <summary>Reproduction (breeding herd).</summary>
        Reproduction,

        /// <summary>Pig breeding.</summary>
        ReproductionPorc,

        /// <summary>Breeding-herd health.</summary>
        ReproductionSanitaire,

        /// <summary>Breeding for a group of associated farms.</summary>
        ReproductionAssociationGroupe,

        /// <summary>Breeding.</summary>
        Breeding,

        /// <summary>Catalogue.</summary>
        Catalog,

        /// <summary>Genetics.</summary>
        Genetic,

        /// <summary>Genetic management.</summary>
        GestionGenetique,

        /// <summary>Integrated genetic management.</summary>
        GestionGenetiqueIntegree,

        /// <summary>Individual management.</summary>
        GestionIndividuelle,

        /// <summary>Individual animal management.</summary>
        IndividualAnimalManagement,

        /// <summary>Global accounting.</summary>
        GlobalAccounting,

        /// <summary>Several farms.</summary>
        MultiExploitation,

        /// <summary>Partners.</summary>
        Partenaire,

        /// <summary>Preferences.</summary>
        Preference,

        /// <summary>Animal house.</summary>
        Animalerie,

        /// <summary>Summary.</summary>
        Synthese,

        /// <summary>Web service.</summary>
        WebService,
        /// <summary>Cockpit (tableau de bord).</summary>
        Cockpit = 18,
        /// <summary>Technical results.</summary>
        Technique = 19,
        /// <summary>Mobility.</summary>
        Mobility = 20,
        /// <summary>Production verification.</summary>
        ProductionVerification = 21,
        /// <summary>Tattooing management.</summary>
        TattooingManagement = 22,
        /// <summary>Farm name on the J230 form.</summary>
        PodJ230NomFerme = 23,
        /// <summary>Common health register.</summary>
        CommonHealthRegister = 24,
        /// <summary>Core tattooing.</summary>
        CoreTattooing = 25,
        /// <summary>Electronic identification management.</summary>
        ElectronicIdentificationManagement = 26,
        /// <summary>Health.</summary>
        Health = 27,
        /// <summary>Health treatment monitoring (withdrawal periods of the treated animals).</summary>
        HealthTreatmentMonitoring = 39,
        /// <summary>Piglet listing (the life-history sow card's health history: no licence names it yet).</summary>
        PigletListing = 43,
        /// <summary>Collective herd results (an administrator's choice of any production unit: no licence names it yet).</summary>
        HerdCollective = 44,
        /// <summary>Health (sanitary) module.</summary>
        SAN = 28,
        /// <summary>Lewisens module (slaughter dates of the treated sows).</summary>
        Lewisens = 29,
        /// <summary>Genetics, first level.</summary>
        Genetic1 = 30,
        /// <summary>Several users.</summary>
        MultiUsers = 31,
        DevGestion = 32,
        CHTEAU = 33,
        EP = 34,
        Export = 35,
        FarmType = 36,
        Pharmacovigilance = 37,
        Management = 38,
        Strategy = 40,
        /// <summary>Radiofréquence (no licence names it yet: the check stays closed).</summary>
        RadioFrequency = 41,
        /// <summary>Portefeuille de propriétés (no licence names it yet: the check stays closed).</summary>
        PropertyPortfolio = 42,
    }
}
