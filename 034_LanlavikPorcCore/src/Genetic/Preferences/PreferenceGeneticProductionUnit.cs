using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Genetic.Preferences
{
	/// <summary>
	/// Préférences de la genetic d'une unité de production.
	/// </summary>
	[DataContract]
	public class PreferenceGeneticProductionUnit
	{
		/// <summary>
		/// Indique si la saisie des tatouages suit le masque dans l'ordre croissant.
		/// </summary>
		[DataMember]
		[Preference(Preference.IsInputTattooingMaskIncrementOrder)]
		public bool IsInputTattooingMaskIncrementOrder { get; set; }
	}
}
