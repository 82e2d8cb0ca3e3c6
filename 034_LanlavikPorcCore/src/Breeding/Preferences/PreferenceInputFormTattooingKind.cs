using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
	/// <summary>
  /// Formulaire d'où on saisit le tatouage.
	/// </summary>
	[Serializable]
  [EnumDescription("Core.Breeding.Preferences.PreferenceInputFormTattooingKind")]
	[Flags]
	public enum PreferenceInputFormTattooingKind 
	{ 		
    /// <summary>
    /// Aucun
    /// </summary>
		[EnumValueDescription("None", VisibleInLookup = false)]
		None = 0,
		
		/// <summary>
    /// Fiche de gestion individuelle
		/// </summary>
		[EnumValueDescription("Farrowing")]
		Farrowing = 1,

		/// <summary>
    /// Fiche mise bas sevrage
		/// </summary>
    [EnumValueDescription("FarrowingWeaning")]
		FarrowingWeaning = 2,
 
		/// <summary>
		/// Fiche de sevrage
		/// </summary>
		[EnumValueDescription("Weaning")]
    Weaning = 4,

    /// <summary>
    /// Fiche truie stock
    /// </summary>
    [EnumValueDescription("SowSheet")]
    SowSheet = 8,
    Breeding = 16,
    Fostering = 32,
    ShowTattooingNumber = 64,

    /// <summary>Nombre</summary>
    Nombre = 128,

    /// <summary>Boucle</summary>
    Boucle = 256,

    /// <summary>AA</summary>
    AA = 512,

    /// <summary>Verre</summary>
    Verre = 1024
	}
}
