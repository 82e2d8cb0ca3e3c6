using Lanlavik.Data;
using Lanlavik.Data.Internal;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Mode d'agrégation d'un résultat metier	
	/// </summary>
    public enum AggregateBusinessResultMode
	{
		/// <summary>
		/// Pas d'agrégation des résultats métiers à la fin
		/// </summary>
		NotIncludeEndCall,
		/// <summary>
		/// Agrégation à la fin uniquement des résultats métiers asynchrones
		/// </summary>
		IncludeAsynchroneEndCall
	}
}
