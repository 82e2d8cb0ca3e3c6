namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Proxy capable de router un appel vers un autre gestionnaire du résultat metier
	/// </summary>
    internal interface IBusinessResultContextProxy : IBusinessResultContext
	{
		/// <summary>
		/// Gestionnaire du résultat métier
		/// </summary>
		IBusinessResultContext Context { get; }
	}
}
