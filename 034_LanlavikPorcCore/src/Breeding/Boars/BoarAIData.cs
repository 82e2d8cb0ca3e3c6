using System;
using System.Security.Cryptography;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Caractérise la provenance des données
    /// </summary>
    public enum BoarAIDataSource
    {
        /// <summary>
        /// Verrat importé depuis un fichier
        /// </summary>
        [EnumValueDescription("","A")]
        Import,

        /// <summary>
        /// Verrat en usage commercial
        /// </summary>
        [EnumValueDescription("", "B")]
        Input,

        /// <summary>
        /// Verrat identifié par un tatouage en attente d'export
        /// </summary>
        [EnumValueDescription("", "C")]
        Tattooing,

        /// <summary>
        /// Verrat identifié par un tatouage déjà exporté
        /// </summary>
        [EnumValueDescription("", "D")]
        TattooingImport,
        Tattooed = Tattooing,
        Imported = Import,
        ImportedAndTattooed = TattooingImport,
        Order = Input,
        ThirdPartyImport = Import,
    }

    /// <summary>
    /// Énumère les données d'un verrat à charger
    /// </summary>
    [Flags]
    public enum BoarAIPart
    {
        /// <summary>
        /// Aucune donnée
        /// </summary>
        Default = 0,

        /// <summary>
        /// Information d'utilisation pas l'insémination artificielle
        /// </summary>
        IsUsed = 1,

        /// <summary>
        /// Charge les parents
        /// </summary>
        Parents = 2,

        /// <summary>
        /// Charge toutes les données
        /// </summary>
        All = IsUsed | Parents,
        Boar = Default,
        Genealogy = Parents,
        Tattooing = Parents,
        Use = IsUsed,
    }
}
