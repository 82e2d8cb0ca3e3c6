using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Motif de sortie lors d'une annulation de gestation.
	/// </summary>
	[Serializable]
  [EnumDescription("Core.Breeding.Results.GestationFlows.BatchExitKind")]
	public enum BatchExitKind
	{
	  /// <summary>
    /// Aucun.
    /// </summary>
    [EnumValueDescription("None", "0", VisibleInLookup = false)]
    None,
    /// <summary>
    /// Recouvrée.
    /// </summary>
    [EnumValueDescription("CoveringOnCovering", "R")]
    CoveringOnCovering,
    /// <summary>
    /// Rétour en chaleurs.
    /// </summary>
    [EnumValueDescription("Heat", "H")]
    Heat,
    /// <summary>
    /// Vide plus tard.
    /// </summary>
    [EnumValueDescription("EmptyUltrasonographie", "U")]
    EmptyUltrasonographie,
    /// <summary>
    /// Avortée.
    /// </summary>
    [EnumValueDescription("Abortion", "A")]
    Abortion,
    /// <summary>
    /// Vide reformée.
    /// </summary>
    [EnumValueDescription("EmptyReformedFemale", "O")]
    EmptyReformedFemale,
    /// <summary>
    /// Reformée autre
    /// </summary>
    [EnumValueDescription("ReformedOtherFemale", "S")]
    ReformedOtherFemale,
    /// <summary>
    /// Morte.
    /// </summary>
    [EnumValueDescription("DeadFemale", "D")]
    DeadFemale,
    /// <summary>
    /// Euthanasiée.
    /// </summary>
    [EnumValueDescription("EuthanizedFemale", "E")]
    EuthanizedFemale,
    Preg_Mort,
    Preg_Reformee,
    Preg_Vendue,
    Preg_Abattue,
    Preg_AutresNaisseurs,
    Ovocyte_ChaleuresConstatees,
    Ovocyte_Saillie
	}
}
