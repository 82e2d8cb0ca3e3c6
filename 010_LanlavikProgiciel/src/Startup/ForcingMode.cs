namespace Lanlavik.Progiciel.Startup
{
	/// <summary>
	/// Enumérates mode of forcing process.
	/// </summary>
	public enum ForcingMode
	{
        /// <summary>
        /// Refuse forcing and does nothing
        /// </summary>
        None,
        /// <summary>
        /// Domain creation (code domaine is free).
        /// </summary>
        DomainCreation,
        /// <summary>
        /// Domain restoration (code domaine is already used).
        /// </summary>
        DomainRestoration,
        /// <summary>
        /// Datas conversion is specified and possible.
        /// </summary>
        Conversion
	}
}
