using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Classe de confirmation de gestation.
	/// </summary>
	[Serializable]
  [EnumDescription("Core.Breeding.Results.GestationFlows.GestationFlowKind")]
	public enum GestationFlowKind
	{
	  /// <summary>
	  /// Suivi des gestatons
	  /// </summary>
		[EnumValueDescription("GestationFlow", "G")]
		GestationFlow,
    /// <summary>
    /// Non fécondées à la première saillie
    /// </summary>
		[EnumValueDescription("NotFertilizingCovering", "N")]
		NotFertilizingCovering,
    /// <summary>
    /// Avortement
    /// </summary>
		[EnumValueDescription("Abortions", "A")]
		Abortion,
    /// <summary>
    /// Mortalité
    /// </summary>
		[EnumValueDescription("Mortalities", "M")]
		Mortality,
    /// <summary>
    /// Prévision
    /// </summary>
		[EnumValueDescription("Prevision", "P")]
		Prevision,
		Mixed,
		AllExits,
		Closing,
		Closing_MPT,
		Opening_Oestrus
	}
}
